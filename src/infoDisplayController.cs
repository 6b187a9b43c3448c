/*
 * Sizes the orthographic camera so that 640 world units fill the screen width, with at least 960
 * units visible in height, and stores static header, ad and web rectangles that other scripts
 * read.
 */
using UnityEngine;

public class infoDisplayController : MonoBehaviour {


	public static Rect adArea;
	public static Rect headerArea;
	public static Rect webArea;
	
	
	
	
	
	public void CreateDisplayStart() {
		Vector2 screenSize = new Vector2(Screen.width, Screen.height);
		// Example: a 640x1136 screen gives 1136, an orthographic size of 568 and a camera y of 2,
		// so the top edge stays at 570. The header then spans 470 to 570 and the ad spans -566 to
		// -466, leaving the web area 936 high.
		float cameraSize = screenSize.y / screenSize.x * 640;
		if (cameraSize < 960) {
			cameraSize = 960f;
		}
		Camera.main.orthographicSize = cameraSize / 2;
		Camera.main.transform.position = new Vector3(0,570-cameraSize/2,-10);
		
		headerArea = new Rect(-640/2, Camera.main.transform.position.y+cameraSize/2-100, 640, 100);
		
		float showAdBannerHeight = 100f;
		adArea = new Rect(-screenSize.x / 2, Camera.main.transform.position.y - cameraSize/2, screenSize.x, showAdBannerHeight);
		
		
		webArea = new Rect(-640 / 2, adArea.yMax,
		                   640, headerArea.yMin - adArea.yMax);
	}
}
