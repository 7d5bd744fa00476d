/*
 * Animates the object each frame from timeSpend, which changes only through the TimeSpend message.
 * The first nonzero component of weiZhiZong, checked in the order z, x, y, picks one mode. z and x
 * swing the position around the start point saved in Start, and y spins the object.
 */
using UnityEngine;

public class MapDongTai :MonoBehaviour {

    private Vector3 weiZhiYuan, weiZhiThis;

    public Vector3 weiZhiZong;
    private float timeSpend;
    public float YunDongSuDuBeiSu;
	// Use this for initialization
	void Start () {
        weiZhiYuan = transform.position;
    }
	
	// Update is called once per frame
	void Update () {
        if(weiZhiZong.z!=0)
            Z_yidong(timeSpend);
        else if (weiZhiZong.x != 0)
            X_yidong(timeSpend);
        else if (weiZhiZong.y != 0)
            Y_XuanZuan(timeSpend);

    }
    void TimeSpend(float timeSpend)
    {
        this.timeSpend = timeSpend;
    }
    void Z_yidong(float timeSpend)
    {
        // Sine keeps the offset within ±weiZhiZong.z. For example, z 2, speed 1 and timeSpend π/2
        // give an offset of +2.
        transform.position = new Vector3(weiZhiYuan.x , weiZhiYuan.y , weiZhiYuan.z + weiZhiZong.z * Mathf.Sin(timeSpend * YunDongSuDuBeiSu));
    }
    void X_yidong(float timeSpend)
    {
        transform.position = new Vector3(weiZhiYuan.x + weiZhiZong.x * Mathf.Sin(timeSpend * YunDongSuDuBeiSu), weiZhiYuan.y, weiZhiYuan.z);
    }
    void Y_XuanZuan(float timeSpend)
    {
        // The angle grows without limit as timeSpend rises. The size of weiZhiZong.y is unused;
        // being nonzero only turns the spin on.
        transform.rotation = Quaternion.Euler(new Vector3(0, timeSpend * YunDongSuDuBeiSu, 0));

    }
}
