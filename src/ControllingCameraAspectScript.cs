/*
 * Letterboxes or pillarboxes the camera's viewport so that the picture keeps a 16:9 aspect.
 */
using UnityEngine;

public class ControllingCameraAspectScript : MonoBehaviour {

	void Start () {
		float targetaspect = 16.0f / 9.0f;
		
		float windowaspect = (float)Screen.width / (float)Screen.height;
		
		float scaleheight = windowaspect / targetaspect;
		
		Camera camera = GetComponent<Camera>();
		
		// A 4:3 window gives 0.75 here, so the height becomes 0.75 with bars of 0.125 above and
		// below. A 2:1 window gives 1.125, so the width becomes about 0.889, starting at x ≈
		// 0.056.
		if (scaleheight < 1.0f)
		{
			Rect rect = camera.rect;
			
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera.rect = rect;
		} else {
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = camera.rect;
			
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			
			camera.rect = rect;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
