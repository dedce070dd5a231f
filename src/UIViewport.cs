/*
 * Each LateUpdate projects topLeft and bottomRight through sourceCamera to screen pixels. It then
 * makes those corners this camera's normalized viewport rect and scales the orthographic size by
 * the rect's height fraction.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	// Use this for initialization
	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	// Update is called once per frame
	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Screen y grows upward, so the bottom edge comes from br. With a screen 1000 pixels
			// high, tl.y 800 and br.y 300 give y 0.3 and height 0.5.
			Rect rect = new Rect(tl.x / Screen.width, 
			                     br.y / Screen.height,
			                     (br.x - tl.x) / Screen.width,
			                     (tl.y - br.y) / Screen.height);
			
			// With fullSize 1 and height 0.5, the size is 0.5.
			float size = fullSize * rect.height;
			
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
