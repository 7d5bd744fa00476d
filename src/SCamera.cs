/*
 * Makes the camera follow the ball at the offset it had at Start, in LateUpdate so it moves after
 * the ball has. On Android, the Back key opens the pause UI, freezes time and stops the music.
 */
using UnityEngine;

public class SCamera : MonoBehaviour
{
    //小球对象
    public GameObject sphere;
    //摄像机相对于小球的偏移量
    private Vector3 pianYiLiang;
    public GameObject UIJieMian;
    void Start()
    {
        //初始化偏移量
        pianYiLiang = transform.position - sphere.transform.position;

        main.Removebanner();




    }
    void Update()
    {
    }
    private void LateUpdate()
    {
        transform.position = sphere.transform.position + pianYiLiang;
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            UIJieMian.SetActive(true);
            Time.timeScale = 0;
            Musice_BaoLiu.audioPlayStop(false);
            main.Showbanner();

        }





    }
}
