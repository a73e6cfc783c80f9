/*
 * Positions the camera from the screen width in pixels on Awake.
 */
using UnityEngine;

public class level17_Cam : MonoBehaviour {
    public Canvas can;//存储舞台的宽度和高度，放置摄像机显示在舞台以外

    /// <summary>
    /// The arithmetic is integer: a width of 440 gives y 530 and z -530, and a width of 720 gives y
    /// 480 and z -840.
    /// </summary>
    void Awake () {
        //动态显示摄像机，也就是一条线的宽高，摄像机的x坐标随着舞台的长度变化而变化，不同屏幕分辨率所能显示的摄像机范围
        transform.position = new Vector3(can.transform.position.x,530 - ((Screen.width - 440)*50/(280)), -((Screen.width - 440)*310/(280)+530));
    }
}
