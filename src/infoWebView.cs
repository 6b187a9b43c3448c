/*
 * Opens a native web view on the info screen, loads a page chosen by platform, and sets pixel
 * margins that keep it inside the 640-unit column and clear of 100-unit bands at top and bottom.
 * It repeats the camera-size rule from infoDisplayController to convert world units to pixels. It
 * also injects script so that clicks on the page send a message back through the Init callback.
 * GuiScaler maps rectangles laid out for a fixed base resolution onto the real screen, adding
 * letterbox or pillarbox offsets.
 */
using UnityEngine;

public class infoWebView : MonoBehaviour {

	WebViewObject webViewObject;


	public string ios = "http://apps.example/app/applistios.html";
	public string android = "http://apps.example/app/applist.html";
	public string url = "http://google.com/";

	// Use this for initialization
	void Start () {
		// All setup runs only when no object named WebViewObject exists yet.
		if (!GameObject.Find("WebViewObject")) {
			webViewObject = (new GameObject("WebViewObject")).AddComponent<WebViewObject>();
			// Every message from the page is logged and then passed to Application.OpenURL.
			webViewObject.Init((msg) =>
			                   {
				Debug.Log(msg);
				Application.OpenURL(msg);
			});

			// Any platform other than iPhone gets the android page.
			url = Application.platform == RuntimePlatform.IPhonePlayer ? ios : android;

			webViewObject.LoadURL(url);

			Vector2 screenSize = new Vector2(Screen.width, Screen.height);
			// This is the same rule as CreateDisplayStart: the visible height in world units,
			// never below 960.
			float cameraSize = screenSize.y / screenSize.x * 640;
			if (cameraSize < 960) {
				cameraSize = 960f;
			}

			// Pixels per world unit, and on the next line its inverse. Example: 768x1024 gives a
			// cameraSize of 960, 1.0667 pixels per unit and 0.9375 units per pixel.
			float pixelsPerUnit = Screen.height / cameraSize;

			float scaleCameraSize = cameraSize / Screen.height;
			// The scaler is built from the current screen size, so its aspect ratio is 1, its
			// offset is zero and its scale is 1; GetRect then returns its inputs unchanged.
			GuiScaler scaler = new GuiScaler( Screen.width, Screen.height);

			// The world width left over on each side of the 640-unit column: 0 for a 640x1136
			// screen and 40 for 768x1024.
			float sideWidth = ( (Screen.width*scaleCameraSize - 640)/2 );
			Rect marginRect = scaler.GetRect((Screen.width*scaleCameraSize / 2 - 160 + 10) * pixelsPerUnit, 
			                     (Screen.height*scaleCameraSize / 2 + 322 + 26 - 90) * pixelsPerUnit, 
			                     sideWidth * pixelsPerUnit, 100f * pixelsPerUnit);

			
			// The first and third arguments get the side width in pixels, and the second and
			// fourth get 100 units in pixels. For 768x1024 these floor to 42 and 106.
			webViewObject.SetMargins((int)System.Math.Floor(marginRect.width), 
			                         (int)System.Math.Floor(marginRect.height), 
			                         (int)System.Math.Floor(marginRect.width), 
			                         (int)System.Math.Floor(marginRect.height));


			switch (Application.platform) {
				case RuntimePlatform.OSXEditor:
				case RuntimePlatform.OSXPlayer:
				case RuntimePlatform.IPhonePlayer:
			            // The first script defines window.Unity.call, which sends a message out by
			            // briefly adding an iframe whose src uses the unity: scheme. The second
			            // script calls it with 'clicked' on every click; it looks up Unity only at
			            // click time, after the load listener has defined it.
			            webViewObject.EvaluateJS(
			                @"window.addEventListener('load', function() {"
			                    + @"	window.Unity = {"
			                    + @"		call:function(msg) {"
			                    + @"			var iframe = document.createElement('IFRAME');"
			                    + @"			iframe.setAttribute('src', 'unity:' + msg);"
			                    + @"			document.documentElement.appendChild(iframe);"
			                    + @"			iframe.parentNode.removeChild(iframe);"
			                    + @"			iframe = null;"
			                    + @"		}"
			                    + @"	}}, false);");

			            webViewObject.EvaluateJS(
			                    @"window.addEventListener('load', function() {"
			                    + @"	window.addEventListener('click', function() {"
			                    + @"		Unity.call('clicked');"
			                    + @"	}, false);}, false);"
			                );
			        break;
				case RuntimePlatform.OSXWebPlayer:
				case RuntimePlatform.WindowsWebPlayer:
					// In the web players the script relies on jQuery and a unityWebView object in
					// the parent page, and it sends messages to the WebViewObject game object.
					webViewObject.EvaluateJS(
						@"parent.$(function() {"
							+ @"	window.Unity = {"
							+ @"		call:function(msg) {"
							+ @"			parent.unityWebView.sendMessage('WebViewObject', msg)"
							+ @"		}"
							+ @"	};"
							+ @"	parent.$(window).click(function() {"
							+ @"		window.Unity.call('clicked');"
							+ @"	});});"
					);
					break;
			}
		}
		
		webViewObject.SetVisibility(true);
	}



	void EndWebView() {
		webViewObject.SetVisibility(false);
	}

	
}

public class GuiScaler {
	float _scale;
	Vector2 _offset;
 
	/// <summary>
	/// The defaults describe a 640x960 base, and isPortrait swaps the base width and height.
	/// </summary>
	public GuiScaler(int fixWidth = 640, int fixHeight = 960, bool isPortrait = false) {
		Calc(fixWidth, fixHeight, isPortrait);
	}
 
	private void Calc(int w, int h, bool portrait) {
		float width = portrait ? h : w; 
		float height = portrait ? w : h;
		float baseAspect = width / height;
		float deviceAspect = (float)Screen.width / Screen.height;
		// Example: a 640x960 base on a 768x1024 device gives a ratio of 1.125. The else branch
		// runs, the ratio becomes 0.889, the x offset is about 42.7 pixels and the scale is
		// 1024/960.
		var aspectRatio = deviceAspect / baseAspect; 
		Rect r = new Rect (0f, 0f, 1f, 1f);
		// When the device is narrower than the base, content keeps full width with bars above and
		// below, and the width sets the scale.
		if (1.0f > aspectRatio) {
			r.x = 0;
			r.width = 1;
			r.y = (1.0f - aspectRatio) / 2;
			r.height = aspectRatio;
			_scale = Screen.width / width;
		} else {
			// aspectRatioが1を超える場合、左右の表示を入力させる場合
			aspectRatio = 1.0f / aspectRatio;
			r.x = (1.0f - aspectRatio) / 2;
			r.width = aspectRatio;
			r.y = 0;
			r.height = 1;
			_scale = Screen.height / height;
		}
		// These lines turn the centred fraction into a pixel offset.
		_offset.x = r.x * Screen.width;
		_offset.y = r.y * Screen.height;
	}
 
	public Rect GetRect(float x, float y, float width, float height) {
		Rect r = new Rect(
			(_offset.x + x * _scale) ,
			(_offset.y + y * _scale),
			width * _scale,
			height * _scale
			);
		return r;
	}
	public Rect GetRect(Rect rect) {
		return GetRect (rect.x, rect.y, rect.width, rect.height);
	}

	
	
	/// <summary>
	/// Same mapping as GetRect, with every component halved.
	/// </summary>
	public Rect GetRectHalf(float x, float y, float width, float height) {
		Rect r = new Rect(
			(_offset.x + x * _scale) / 2,
			(_offset.y + y * _scale) / 2,
			width * _scale / 2,
			height * _scale /2
			);
		return r;
	}
	public Rect GetRectHalf(Rect rect) {
		return GetRectHalf (rect.x, rect.y, rect.width, rect.height);
	}
}
