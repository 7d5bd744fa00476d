/*
 * A level-select button. Awake caches its Image and adds a silent-on-start AudioSource holding the
 * click sound. GuanQiaXingXiSQL receives one database row by SendMessage and locks the button when
 * that row's Age is 0. OnClick plays the sound, shows obj1 and passes the next level number to
 * butten.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuanqiaXuanZhe_main : MonoBehaviour {

    [Header("是第几个关卡")]
    public int diJiGe;

    [Header("后面一个框")]
    public GameObject obj1;

    [Header("后面一个按钮")]
    public GameObject butten;
    int Age;//等级  用来判断是否解锁

    [Header("未解锁等级图片")]
    public Sprite imag;

    Image m_Image;//用来修改图片
    AudioSource sc;//按键音

    void Awake()
    {
        m_Image = GetComponent<Image>();

        sc = gameObject.AddComponent<AudioSource>();
        sc.playOnAwake = false;
        sc.clip = Resources.Load<AudioClip>("GameMusic/anJianYin");
    }
    /// <summary>
    /// 移动到下一个关卡选择界面
    /// </summary>
    public void OnClick()
    {
        sc.Play();
        obj1.SetActive(true);
        // For example, diJiGe 2 sends 3 to every GuanqiaXuanZhe method on butten's components.
        butten.SendMessage("GuanqiaXuanZhe", diJiGe + 1);
    }
    
    /// <summary>
    /// 判断是否解锁
    /// </summary>
    /// <param name="guanqianPerson"></param>
    private void GuanQiaXingXiSQL(GuanqianPerson guanqianPerson)
    {
        Age = guanqianPerson.Age;
        if(Age==0)//未解锁
        {
            // A locked button keeps this state; nothing here re-enables it.
            GetComponent<Button>().interactable = false;
            m_Image.sprite = imag;
        }
    }
}
