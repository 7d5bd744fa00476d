/*
 * Ends the run when this object falls below SiWangGao: time stops, the death UI opens, its
 * countdown button becomes clickable and the death music plays.
 */
using UnityEngine;
using UnityEngine.UI;

public class YouXiZhong : MonoBehaviour
{
    public float SiWangGao = -10;

    public GameObject UIJieMian;
    public GameObject Image_kaiSiYouXiDaoJiShi;

    void Awake()
    {

    }
    private void LateUpdate()
    {
        // The timeScale check keeps death from firing again every frame once the game is frozen.
        if (transform.position.y < SiWangGao && Time.timeScale != 0)
        {
            SiWan();
        }
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


    }
    void FixedUpdate()
    {

    }

    //死亡 UI 界面
    void SiWan()
    {
        if (UIJieMian != null)
        {
            Time.timeScale = 0;
            UIJieMian.SetActive(true);
            Image_kaiSiYouXiDaoJiShi.GetComponent<Button>().interactable = true;
            Musice_BaoLiu.PlaySting(100);
            main.Showbanner();



        }
    }
}
