/*
 * Computes the world-space layout of a 640-unit-wide portrait screen and stores it in static rects
 * that other components read to place themselves. Areas stack bottom-up: ad bar, arrow row, item
 * frame, then the room area filling what remains below the top-right return button.
 * gamesceneController calls CreateDisplayStart first thing in its Awake.
 */
using UnityEngine;

public class gamesceneDisplayController : MonoBehaviour
{
    public static Rect returnArea;
    public static Rect adArea;
    public static Rect arrowLeftArea;
    public static Rect arrowCenterArea;
    public static Rect arrowRightArea;
    public static Rect itemFrameArea;
    public static Rect placeAllArea;

    public void CreateDisplayStart()
    {

        //デバイスの解像度を取得
        Vector2 _deviceResolution = new Vector2(Screen.width, Screen.height);
        // The view height follows the aspect ratio; a 1080x1920 screen gives 1920 / 1080 * 640 ≈
        // 1137.8.
        float viewHeight = _deviceResolution.y / _deviceResolution.x * 640.0f;
        //Yが960未満な場合(2:3など)は、960固定にする
        if (viewHeight < 960.0f)
        {
            // Screens wider than 2:3 would give less than 960, so 960 is the minimum view height.
            viewHeight = 960.0f;
        }
        // An orthographic size of half the view height makes exactly viewHeight units visible
        // vertically.
        Camera.main.orthographicSize = (viewHeight) / 2.0f;

        //画面内に配置したオブジエクトのデフォルト値は320,480以上は考えちゃいけない
        returnArea = new Rect(220.0f, Camera.main.transform.position.y + (viewHeight / 2.0f) - 100.0f, 100.0f, 100.0f);
        float adHeight = 100.0f;

        //注意　何も置かないときはheight2に
        adArea = new Rect(-_deviceResolution.x / 2.0f, Camera.main.transform.position.y - (viewHeight / 2.0f), _deviceResolution.x, adHeight);

        // All three arrows sit on top of the ad bar and are each 100 wide.
        arrowLeftArea = new Rect(-220.0f, adArea.yMax, 100.0f, 100.0f);
        arrowCenterArea = new Rect(-50.0f, adArea.yMax, 100.0f, 100.0f);
        arrowRightArea = new Rect(120.0f, adArea.yMax, 100.0f, 100.0f);

        itemFrameArea = new Rect(-320.0f, arrowCenterArea.yMax, 640.0f, 100.0f);
        // Room height is whatever is left, e.g. viewHeight 960 and camera y 0: return yMin 280, bar
        // top -180, so 460.
        placeAllArea = new Rect(-320.0f, itemFrameArea.yMax, 640.0f, returnArea.yMin - itemFrameArea.yMax);
    }
}
