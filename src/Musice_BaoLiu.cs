using UnityEngine;

public class Musice_BaoLiu : MonoBehaviour
{

    public static Musice_BaoLiu Instance
    {
        get
        {
            return Musice_BaoLiu.instance;
        }
    }
    /// <summary>
    /// The first copy survives scene loads; any later copy, such as one in a reloaded scene,
    /// destroys itself so the music is not restarted.
    /// </summary>
    private void Awake()
    {
        //保持唯一
        if (Musice_BaoLiu.instance != null && Musice_BaoLiu.instance != this)
        {
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
        Musice_BaoLiu.instance = this;
        //场景切换不销毁音乐 
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        Musice_BaoLiu.audio = base.GetComponent<AudioSource>();

        // The static clip array is filled from the inspector field before the first PlaySting call
        // reads it.
        Musice_BaoLiu.Musice_zu = this.Musice_zu1;
        Musice_BaoLiu.PlaySting(0);
    }
    //0 第一次进入开始界面播放 1 初始化  100 死亡 保留 2-10 
    public static void PlaySting(int ChangJing)
    {
        if (Musice_BaoLiu.audio == null)
        {
            return;
        }
        // Codes 0 and 1 share clip 0 and swap only when another clip is set, so returning to the
        // menu keeps the track going.
        if (ChangJing == 0 || ChangJing == 1)
        {
            if (Musice_BaoLiu.audio.clip != Musice_BaoLiu.Musice_zu[0])
            {
                Musice_BaoLiu.audio.Stop();
                Musice_BaoLiu.audio.clip = Musice_BaoLiu.Musice_zu[0];
                Musice_BaoLiu.audio.Play();
            }
        }
        else
        if (ChangJing == 100)
        {
            // Code 100 uses clip 1 and restarts it if it was stopped.
            if (Musice_BaoLiu.audio.clip != Musice_BaoLiu.Musice_zu[1])
            {
                Musice_BaoLiu.audio.Stop();
                Musice_BaoLiu.audio.clip = Musice_BaoLiu.Musice_zu[1];
                Musice_BaoLiu.audio.Play();
            }
            else
            {
                if (!Musice_BaoLiu.audio.isPlaying)
                {
                    Musice_BaoLiu.audio.Play();
                }
            }
        }
        // Codes 2 to 10 index Musice_zu directly, so those codes need at least 11 clips. Other
        // codes change nothing.
        for (int i = 2; i < 11; i++)
        {
            if (ChangJing == i && Musice_BaoLiu.audio.clip != Musice_BaoLiu.Musice_zu[ChangJing])
            {
                Musice_BaoLiu.audio.Stop();
                Musice_BaoLiu.audio.clip = Musice_BaoLiu.Musice_zu[ChangJing];
                Musice_BaoLiu.audio.Play();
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
        // Play() would restart from the beginning, so a request to play is ignored while already
        // playing.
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
