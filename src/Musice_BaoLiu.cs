/*
 * Keeps one music player alive across scene loads and switches its clip by scene code through
 * static methods, so any script can call them without a reference. The first instance copies its
 * inspector clips into the static array and starts clip 0, and later instances destroy themselves.
 * Until that first Awake runs, audio is null and both methods return at once.
 */
using UnityEngine;

public class Musice_BaoLiu : MonoBehaviour
{

    public static Musice_BaoLiu Instance
    {
        get
        {
            return instance;
        }
    }
    private void Awake()
    {
        //保持唯一
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        //场景切换不销毁音乐 
        DontDestroyOnLoad(gameObject);
        audio = GetComponent<AudioSource>();

        Musice_zu = Musice_zu1;
        PlaySting(0);
    }
    //0 第一次进入开始界面播放 1 初始化  100 死亡 保留 2-10 
    public static void PlaySting(int ChangJing)
    {
        if (audio == null)
        {
            return;
        }
        // Codes 0 and 1 share clip 0 and code 100 uses clip 1, while codes 2 to 10 index the array
        // directly, so it needs at least 11 clips.
        if (ChangJing == 0 || ChangJing == 1)
        {
            if (audio.clip != Musice_zu[0])
            {
                audio.Stop();
                audio.clip = Musice_zu[0];
                audio.Play();
            }
        }
        else if (ChangJing == 100)
        {
            if (audio.clip != Musice_zu[1])
            {
                audio.Stop();
                audio.clip = Musice_zu[1];
                audio.Play();
            }
            else
            {
                if (!audio.isPlaying)
                {
                    audio.Play();
                }
            }
        }
        for (int i = 2; i < 11; i++)
        {
            if (ChangJing == i && audio.clip != Musice_zu[ChangJing])
            {
                audio.Stop();
                audio.clip = Musice_zu[ChangJing];
                audio.Play();
                return;
            }
        }
    }
    public static void audioPlayStop(bool b)
    {
        if (audio == null)
        {
            return;
        }
        // Calling Play while the clip is already playing would restart it, so this returns early
        // instead.
        if (b && audio.isPlaying)
        {
            return;
        }
        if (b)
        {
            audio.Play();
        }
        else
        {
            audio.Stop();
        }
    }
    public AudioClip[] Musice_zu1;

    private static Musice_BaoLiu instance;

    public static AudioSource audio;

    private static AudioClip[] Musice_zu = null;
}
