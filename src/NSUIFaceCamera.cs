/*
 * Before each render, turns this object to look at the camera drawing it. It does nothing if Start
 * found no Renderer in its children.
 */
using UnityEngine;

/// <summary>
/// 通用组件，无需定制，使UI面对主摄像机，必须挂载对象有Renderer组件
/// </summary>
public class NSUIFaceCamera : MonoBehaviour {
	private Transform	theTransform;
	private Renderer	mRender;
	
	void Start () {
		theTransform	= transform;
		mRender			= GetComponentInChildren<Renderer>();
	}
	void OnWillRenderObject(){
		if (null == mRender)
			return;
		
		theTransform.LookAt(Camera.current.transform.position);
	}
}
