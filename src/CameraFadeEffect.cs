using UnityEngine;

public class CameraFadeEffect : MonoBehaviour 
{	
	public enum Fd_status
	{
		None, FadeIn, FadeOut, Finish
	}

	public System.Action<Fd_status> evtFadeStateChanged;

	public Color fadeColor = Color.black;
	public float fadeInDuration = 1.0f;
	public float fadeOutDuration = 2.0f;

	private Camera mMainCamera;
	private Rect mCameraRenderRect;
	private Texture2D mFadeTex;
	private Transform mTransform;

	private Fd_status mStatus;
	private float mFadeDelta;

	private void Start()
	{
		mTransform = transform;
		mMainCamera = GetComponent<CameraController>().m_Camera;
		mFadeTex = new Texture2D(1, 1);
		mFadeTex.SetPixel(0, 0, fadeColor);
		mFadeTex.Apply();
	}

	private void Update()
	{
		if (KartGameManager.sGamePause) return;

		// Fade in runs from alpha 0 to 1 over fadeInDuration, then fade out runs from 1 to 0 over
		// fadeOutDuration; Finish holds for one frame before None.
		switch (mStatus)
		{
			case Fd_status.None:
				break;
			case Fd_status.FadeIn:
				mFadeDelta += Time.deltaTime;
				if (mFadeDelta>=fadeInDuration)
				{
					// Listeners get the old FadeIn state, then FadeOut, so they can act at full
					// cover. The delta resets so fade out starts at alpha 1.
					mFadeDelta = 0.0f;
					fadeStatusChanged();
					mStatus = Fd_status.FadeOut;
					fadeStatusChanged();
				}
				setFadeColor(getFadeAlpha());
				break;
			case Fd_status.FadeOut:
				mFadeDelta += Time.deltaTime;
				if (mFadeDelta>=fadeOutDuration)
				{
					// Clamped so the last alpha drawn is exactly 0.
					mFadeDelta = fadeOutDuration;
					mStatus = Fd_status.Finish;
				}
				setFadeColor(getFadeAlpha());
				break;
			case Fd_status.Finish:
				mStatus = Fd_status.None;
				break;
		}
	}

	private void OnGUI()
	{
		if (KartGameManager.sGamePause) return;
		
		switch (mStatus)
		{
		case Fd_status.None:
            break;
		case Fd_status.FadeIn:
                GUI.DrawTexture(mCameraRenderRect, mFadeTex);
                break;
		case Fd_status.FadeOut:
			    GUI.DrawTexture(mCameraRenderRect, mFadeTex);
                break;
		}
	}
	
	/// <summary>
	/// Restarts from zero even during a fade. The rect is read here, so later changes to the camera
	/// viewport are not followed mid-fade.
	/// </summary>
	public void startFadeInOut()
	{
		mFadeDelta = 0.0f;
		setRendererRect();
		mStatus = Fd_status.FadeIn;
	}

	private void setFadeColor(float alpha)
	{
		Color fadeCol = fadeColor;
		fadeCol.a = alpha;
		mFadeTex.SetPixel(0, 0, fadeCol);
		mFadeTex.Apply();
	}
	
	/// <summary>
	/// For example, with fadeOutDuration 2 and 0.5 s elapsed in fade out, alpha is 1 - 0.25 = 0.75.
	/// The Finish frame counts as the end of fade out, so its alpha is 0.
	/// </summary>
	private float getFadeAlpha()
	{
		float alpha = 0.0f;
		float duration = fadeInDuration;
		if (mStatus!=Fd_status.FadeIn)
		{
			duration = fadeOutDuration;
		}

		alpha = mFadeDelta/duration;
		if (mStatus!=Fd_status.FadeIn)
		{
			alpha = 1.0f - alpha;
		}

		return alpha;
	}

	/// <summary>
	/// Converts the camera's normalized viewport rect to pixels, so in split screen only this
	/// player's half is covered. The viewport's y counts from the bottom, the GUI's from the top.
	/// </summary>
	private void setRendererRect()
	{
		mCameraRenderRect.x = mMainCamera.rect.x*Screen.width;
		mCameraRenderRect.width = mMainCamera.rect.width*Screen.width;

		mCameraRenderRect.y = (1.0f - mMainCamera.rect.y - mMainCamera.rect.height)*Screen.height;
		mCameraRenderRect.height = mMainCamera.rect.height*Screen.height;
	}

	private void fadeStatusChanged()
	{
		// Events fire only if someone has subscribed.
		if (evtFadeStateChanged == null) return;
		evtFadeStateChanged(mStatus);
	}
}
