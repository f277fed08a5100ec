/*
 * Camera image effect that blends each new frame into an accumulation texture kept across frames
 * and shows the blend, which leaves trails behind moving objects. Start computes three shader
 * coefficients from range, tenPercentValue and minBlur once, so later changes to those fields take
 * effect only after a restart.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu ("Image Effects/Motion Blur 2 (Color Accumulation)")]
[ExecuteInEditMode]
public class MotionBlur2 : ImageEffectBase
{
	public float range = 0.5f;
	public float tenPercentValue = 0.95f;
	public float minBlur = 0.98f;
	
	RenderTexture accumTexture;
	
	protected override void Start ()
	{
		// Disable if we don't support image effects
		if (!SystemInfo.supportsRenderTextures)
		{
			enabled = false;
			return;
		}
		
		base.Start();

		float fa = (10*minBlur - 11.111f*tenPercentValue)/(range*range);
		float fb = (-1*minBlur/range) - fa*range;
		material.SetFloat("_FA", fa);
		material.SetFloat("_FB", fb);
		material.SetFloat("_FC", minBlur);
		
	}
	
	// Clean up render texture on disable
	protected override void OnDisable ()
	{
		base.OnDisable();		
		DestroyImmediate (accumTexture);
	}
	
	// Main work function for this effect
	void OnRenderImage (RenderTexture source, RenderTexture destination)
	{
		// The texture is created on first use or recreated when the screen size changes. It is
		// seeded with the current frame so the first blend does not mix with empty content.
		if (accumTexture == null || accumTexture.width != source.width || accumTexture.height != source.height)
		{
			DestroyImmediate (accumTexture);
			accumTexture = new RenderTexture(source.width, source.height, 0); 
			accumTexture.hideFlags = HideFlags.HideAndDontSave;
			Graphics.Blit(source,accumTexture);
		}
		
		material.SetTexture("_MainTex", accumTexture);
		Graphics.Blit (source,accumTexture, material);
		Graphics.Blit (accumTexture,destination);
	}
}
