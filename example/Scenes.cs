// The engine's part, as the scene files would do it: each scene's objects built inactive, their fields
// set as the scene sets them, then activated. No game logic lives here.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the objects of one built level, so that a caller can drive the level and inspect it.
/// </summary>
public class Level
{
    public GameObject ball, camera, startPanel, endPanel, deathPanel, countdown, menu, platform, boost, jump;
    public GameObject[] coins;
    public KaiShiYouXi start;
}

public static class Scenes
{
    /// <summary>
    /// Activates every live object except those given. Activation runs Awake on each component that
    /// has not run it yet. Objects kept from earlier scenes are activated again, but Awake runs at
    /// most once per component, so they are not woken a second time.
    /// </summary>
    static void ActivateAllBut(params GameObject[] hidden) =>
        GameObject.all.Except(hidden).ToList().ForEach(g => g.SetActive(true));

    /// <summary>The start scene (build index 0): the music that lives on across scenes.</summary>
    public static Musice_BaoLiu StartScene()
    {
        var music = EngineHost.SceneObject("Music");
        music.AddComponent<AudioSource>();
        var baoLiu = music.AddComponent<Musice_BaoLiu>();
        // Eleven clips, music0 to music10, at indices 0 to 10.
        baoLiu.Musice_zu1 = Enumerable.Range(0, 11).Select(i => new AudioClip { name = "music" + i }).ToArray();
        ActivateAllBut();
        return baoLiu;
    }

    /// <summary>Level select (build index 1): one button a level, the panel obj1 and its start button.</summary>
    public static GuanqiaXuanZhe_main[] LevelSelect(int count)
    {
        // One panel and one start button are shared by every level button.
        var panel = EngineHost.SceneObject("Panel");
        var start = EngineHost.SceneObject("Button");
        start.AddComponent<GuanqiaXuanZhe_KaiShi>();
        var locked = new Sprite { name = "locked" };
        var levels = Enumerable.Range(0, count).Select(i =>
        {
            var button = EngineHost.SceneObject("Image" + i, "GuanQiaXuanZhe");
            button.AddComponent<Image>().sprite = new Sprite { name = "level" + (i + 1) };
            button.AddComponent<Button>();
            var xuanZhe = button.AddComponent<GuanqiaXuanZhe_main>();
            // Levels are numbered from 1: a count of 3 gives levels 1, 2 and 3.
            xuanZhe.diJiGe = i + 1;
            xuanZhe.obj1 = panel;
            xuanZhe.butten = start;
            xuanZhe.imag = locked;
            return xuanZhe;
        }).ToArray();
        EngineHost.SceneObject("ShuJu").AddComponent<GuanQiaXuanZhe_ShuJU>();
        // The panel stays hidden until a level button is clicked.
        ActivateAllBut(panel);
        // One frame runs Start on the new components before the buttons are returned.
        EngineHost.Frame();
        return levels;
    }

    /// <summary>A level's scene (build index id + 1): ball, camera, start panel and button, a platform, two pads, coins.</summary>
    public static Level LevelScene(int id, int coinCount)
    {
        var l = new Level();
        l.startPanel = EngineHost.SceneObject("kaiShiYouXi2");
        l.endPanel = EngineHost.SceneObject("JieShu");
        l.deathPanel = EngineHost.SceneObject("SiWang");
        l.menu = EngineHost.SceneObject("CaiDan");
        l.countdown = EngineHost.SceneObject("DaoJiShi");
        // The countdown button starts disabled; the tests expect it to be enabled once the ball
        // dies.
        l.countdown.AddComponent<Button>().interactable = false;

        l.ball = EngineHost.SceneObject("Sphere");
        l.ball.AddComponent<Rigidbody>();
        // The ball has two AudioSources, coin first and jump second. Code that reads them by index
        // depends on this order.
        l.ball.AddComponent<AudioSource>().clip = new AudioClip { name = "coin" };
        l.ball.AddComponent<AudioSource>().clip = new AudioClip { name = "jump" };
        var sphere = l.ball.AddComponent<sphereScript>();
        sphere.ID = id;
        // The tests' expected ball velocities carry this factor of 10.
        sphere.beishu = 10;
        sphere.zongGeShu = coinCount;
        sphere.text1 = EngineHost.SceneObject("text1").AddComponent<Text>();
        sphere.image1 = EngineHost.SceneObject("image1").AddComponent<Image>();
        sphere.UIJieMian = l.endPanel;
        sphere.kaiShiYouXi2 = l.startPanel;
        var youXiZhong = l.ball.AddComponent<YouXiZhong>();
        youXiZhong.UIJieMian = l.deathPanel;
        youXiZhong.Image_kaiSiYouXiDaoJiShi = l.countdown;

        l.camera = EngineHost.SceneObject("Camera");
        // This starting offset is the offset the camera keeps from the ball: a ball at (3, 1, 2)
        // puts the camera at (3, 6, -8).
        l.camera.transform.position = new Vector3(0, 5, -10);
        var camera = l.camera.AddComponent<SCamera>();
        camera.sphere = l.ball;
        camera.UIJieMian = l.menu;

        l.platform = EngineHost.SceneObject("Map");
        l.platform.transform.position = new Vector3(0, 0, 20);
        var map = l.platform.AddComponent<MapDongTai>();
        // The platform swings along z by 2 around its start: z = 20 + 2·sin(t).
        map.weiZhiZong = new Vector3(0, 0, 2);
        map.YunDongSuDuBeiSu = 1;

        l.boost = EngineHost.SceneObject("JiaLi", "JiaLi");
        // A boost pad at 270° pushes the ball along +x.
        l.boost.transform.rotation = Quaternion.Euler(new Vector3(0, 270, 0));
        l.jump = EngineHost.SceneObject("TiaoYue", "TiaoYue");
        l.coins = Enumerable.Range(0, coinCount).Select(i => EngineHost.SceneObject("Coin" + i, "Coin")).ToArray();
        foreach (var coin in l.coins)
            coin.AddComponent<Collider>();

        l.start = EngineHost.SceneObject("KaiShi").AddComponent<KaiShiYouXi>();
        l.start.kaiShiYouXi2 = l.startPanel;
        l.start.sphere = l.ball;
        // The start button drives the clock of this platform only.
        l.start.mapDongTai = new[] { l.platform };
        // The end, death and menu panels stay hidden until play shows them.
        ActivateAllBut(l.endPanel, l.deathPanel, l.menu);
        EngineHost.Frame();
        return l;
    }

    /// <summary>The physics engine's part: the ball touches a pad, or enters a coin's trigger.</summary>
    public static void Touch(Level l, GameObject other)
    {
        // A coin goes to OnTriggerEnter; any other object goes to OnCollisionStay, wrapped in a
        // Collision. SendMessage throws if no component on the ball has the method.
        if (other.CompareTag("Coin"))
            l.ball.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        else
            l.ball.SendMessage("OnCollisionStay", new Collision(other));
    }
}
