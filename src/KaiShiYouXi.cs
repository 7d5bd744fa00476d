/*
 * Starts the level's clock when the start button is clicked. OnClick hides the start panel and
 * sends the ball the current accelerometer x and y through ZhongGangChuShiHua. After that, each
 * Update adds the frame's deltaTime to a running total and sends the total as TimeSpend, first to
 * the ball and then to each object in mapDongTai. Until the click, Update does nothing.
 */
using UnityEngine;

/// <summary>
/// 开始界面上的按钮：隐藏开始界面，记下手机的初始倾斜，然后每帧把关卡用时发给小球和动态地图
/// </summary>
public class KaiShiYouXi : MonoBehaviour {

    [Header("开始游戏界面")]
    public GameObject kaiShiYouXi2;

    [Header("小球")]
    public GameObject sphere;

    [Header("动态地图")]
    public GameObject[] mapDongTai;

    bool kaiShi;
    float timeSpend;

    public void OnClick()
    {
        kaiShiYouXi2.SetActive(false);
        sphere.SendMessage("ZhongGangChuShiHua", new float[] { Input.acceleration.x, Input.acceleration.y });
        kaiShi = true;
    }

    void Update()
    {
        if (!kaiShi)
            return;
        timeSpend += Time.deltaTime;
        sphere.SendMessage("TimeSpend", timeSpend);
        foreach (GameObject item in mapDongTai)
        {
            item.SendMessage("TimeSpend", timeSpend);
        }
    }
}
