/*
 * Drives the ball in a level: while the start screen is hidden it pushes the ball each physics
 * step from tilt or keyboard axes, applies push and jump zones on contact, and counts coins. When
 * the count reaches zongGeShu the level ends and timeSpend is saved under ID. Sound slots 0 and 1
 * on this object are the coin and jump sounds.
 */
using UnityEngine;
using UnityEngine.UI;

public class sphereScript : MonoBehaviour
{

    //获取小球的刚体
    private Rigidbody rigidbody1;
    //力的倍数，控制作用力的大小
    public float beishu;
    //收集币的个数
    private float shouJiGeShu;
    //关卡中币的总数
    public float zongGeShu;
    //币的数量文本
    public Text text1;
    //币收集的进度条
    public Image image1;
    //UI界面
    public GameObject UIJieMian;
    //开始游戏界面
    public GameObject kaiShiYouXi2;
    public int ID;
    /// <summary>手机陀螺仪变量</summary>
    private Gyroscope m_Gyro;

    private bool gyroBool;
    /// <summary>方向向量</summary>
    private Vector3 WeiYiXiangLiang;
    private float horizontal;
    private float vertical;
    private float horizontal1;
    private float vertical1;
    float timeSpend;
    public Text kaiShiYouXi_Text;
    private void Awake()
    {
        if (text1 != null && image1 != null)
        {
            text1.text = shouJiGeShu.ToString();
            image1.fillAmount = 0;
        }

        //初始化陀螺仪设置

        gyroBool = SystemInfo.supportsGyroscope;
        if (gyroBool)
        {
            m_Gyro = Input.gyro;
            m_Gyro.enabled = true;
        }
        audio = GetComponents<AudioSource>();

    }
    void Start()
    {
        rigidbody1 = GetComponent<Rigidbody>();
        // Level music codes start at 2, so ID 1 plays code 2.
        Musice_BaoLiu.PlaySting(ID + 1);

    }

    void FixedUpdate()
    {
        // No force is applied while the start screen is shown.
        if (kaiShiYouXi2.activeSelf == false)
        {
            if (gyroBool)
            {
                // Tilt is measured against the stored neutral pose; for example, acceleration x
                // 0.3 with neutral 0.1 gives a sideways push of 0.2 times beishu.
                horizontal1 = Input.acceleration.x;
                vertical1 = Input.acceleration.y;
                WeiYiXiangLiang = new Vector3((horizontal1 - horizontal), 0, (vertical1 - vertical));
            }
            else
            {
                // Without a gyroscope, the keyboard axes give the direction; these overwrite
                // horizontal and vertical, which hold the neutral pose only in the gyro case.
                horizontal = Input.GetAxis("Horizontal");
                vertical = Input.GetAxis("Vertical");
                WeiYiXiangLiang = new Vector3(horizontal, 0, vertical);
            }
            //给刚体增加一个力
            rigidbody1.AddForce(WeiYiXiangLiang * beishu);
        }
    }

    public AudioClip[] Musice_zu;

    private AudioSource[] audio;
    //有效碰撞回调函数
    private void OnCollisionStay(Collision other)
    {
        //加力区
        if (other.gameObject.CompareTag("JiaLi"))
        {
            // Rounded to whole degrees, as the rotation reads back with float error: only rotations of
            // 0, 90, 180 or 270 push; this runs every physics step while touching.
            float JiaLiDi = Mathf.Round(other.gameObject.transform.eulerAngles.y) % 360;
            if (JiaLiDi == 0)
            {
                rigidbody1.AddForce(new Vector3(0, 0, -50));
            }
            else if (JiaLiDi == 90)
            {
                rigidbody1.AddForce(new Vector3(-50, 0, 0));
            }
            else if (JiaLiDi == 180)
            {
                rigidbody1.AddForce(new Vector3(0, 0, 50));
            }
            else if (JiaLiDi == 270)
            {
                rigidbody1.AddForce(new Vector3(50, 0, 0));
            }
        }
        else if (other.gameObject.CompareTag("TiaoYue"))
        {//跳跃
            // Stopping first restarts the jump sound on every contact step, and velocity is
            // replaced, not added, so each step sets a straight upward speed of 10.
            audio[1].Stop();
            audio[1].Play();
            rigidbody1.velocity = new Vector3(0, 10, 0);
        }
    }

    //碰触到金币事件回调函数
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Coin"))
        {
            //金币销毁
            Destroy(other.gameObject);
            shouJiGeShu++;
            audio[0].Play();
            if (text1 != null && image1 != null)
            {
                text1.text = shouJiGeShu.ToString();
                // The bar fills by the collected share, so 3 of 12 coins fills a quarter of it.
                image1.fillAmount = shouJiGeShu / zongGeShu;
            }
            //收集金币数量达到关卡的金币的总数就结束
            if (shouJiGeShu >= zongGeShu)
            {
                JieShu();
            }
        }
    }

    private void TimeSpend(float timeSpend)
    {
        this.timeSpend = timeSpend;

    }
    /// <summary>
    /// Stores the tilt to treat as neutral, with HV[0] as x and HV[1] as y; it is kept only with a
    /// gyroscope, where FixedUpdate subtracts it.
    /// </summary>
    private void ZhongGangChuShiHua(float[] HV)
    {
        if (gyroBool)
        {
            horizontal = HV[0];
            vertical = HV[1];
        }

    }
    /// <summary>
    /// 结束的时候，在UI界面上显示时间和币数量
    /// </summary>
    private void JieShu()
    {
        if (UIJieMian != null)
        {
            Time.timeScale = 0;
            UIJieMian.SetActive(true);



            // Saves the time for record ID and marks it 2; for ids below 11 the next record, unless
            // already completed, is set to 1.
            DataService ds = new DataService("GuanQiaXingXiSQL.db");
            // Records completion of level ID with the time as text; the database file is opened
            // and closed again on each finish.
            ds.Update(ID, timeSpend.ToString());
            ds.Close();
            main.Showbanner();

        }
    }
}
