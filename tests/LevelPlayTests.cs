/*
 * Plays one level scene at a time through the engine loop and checks tilt, keyboard, pads, coins,
 * death, camera and platforms. Each frame lasts 0.02 s, so 50 frames make one second. The expected
 * values trace the scene's settings: ball multiplier 10, camera offset (0, 5, -10), and the
 * platform at z 20 swinging by 2.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelPlayTests : EngineTest
{
    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            EngineHost.Frame();
    }

    static Vector3 Velocity(Level l) => l.ball.GetComponent<Rigidbody>().velocity;

    [Fact]
    public void StartButtonStartsTheClockAndTakesTheTiltBaseline()
    {
        SystemInfo.supportsGyroscope = true;
        var l = Scenes.LevelScene(1, 3);
        Input.acceleration = new Vector3(0.3f, 0.2f, 0);
        Frames(5);
        // Before the start button is clicked, tilt does not move the ball and the platform stays
        // at z 20.
        Assert.Equal(0, Velocity(l).x);
        Assert.Equal(20, l.platform.transform.position.z);

        Input.acceleration = new Vector3(0.1f, 0.2f, 0);
        l.start.OnClick();
        Assert.False(l.startPanel.activeSelf);
        Input.acceleration = new Vector3(0.3f, 0.2f, 0);
        Frames(50);
        // The baseline x is 0.1 and the tilt x is 0.3, so the difference is 0.2. Multiplied by 10
        // and by 0.02 s for each of 50 frames, that gives 2.
        Assert.Equal(0.2f * 10 * 0.02f * 50, Velocity(l).x, 3);
        Assert.Equal(0, Velocity(l).z, 3);
        // The platform's Update runs before the button's, so it moves by the previous frame's time.
        Assert.Equal(20 + 2 * Mathf.Sin(0.98f), l.platform.transform.position.z, 3);
    }

    [Fact]
    public void KeyboardRollsTheBall()
    {
        var l = Scenes.LevelScene(1, 3);
        l.start.OnClick();
        Input.axes["Horizontal"] = 1;
        Frames(10);
        // An axis of 1, times 10, times 0.02 s, over 10 frames gives an x velocity of 2.
        Assert.Equal(10 * 0.02f * 10, Velocity(l).x, 3);
        Assert.True(l.ball.transform.position.x > 0);
    }

    [Fact]
    public void PadsPushAndJump()
    {
        var l = Scenes.LevelScene(1, 3);
        EngineHost.Frame();
        // Pad angle to push: 0 gives -z, 90 gives -x, 180 gives +z, 270 gives +x, and 45 gives no
        // push.
        foreach (var (angle, push) in new[] { (0, new Vector3(0, 0, -1)), (90, new Vector3(-1, 0, 0)), (180, new Vector3(0, 0, 1)), (270, new Vector3(1, 0, 0)), (45, new Vector3()) })
        {
            l.ball.GetComponent<Rigidbody>().velocity = new Vector3();
            l.boost.transform.rotation = Quaternion.Euler(new Vector3(0, angle, 0));
            Scenes.Touch(l, l.boost);
            Assert.Equal(push, Velocity(l));
        }

        Scenes.Touch(l, l.jump);
        // The ball's second AudioSource is the jump sound.
        Assert.True(l.ball.GetComponents<AudioSource>()[1].isPlaying);
        Assert.Equal(new Vector3(0, 10, 0), Velocity(l));
    }

    [Fact]
    public void LastCoinFinishesTheLevelAndSavesItsTime()
    {
        var l = Scenes.LevelScene(2, 3);
        l.start.OnClick();
        // 25 frames make 0.5 s, the time checked in the saved row below.
        Frames(25);
        var sphere = l.ball.GetComponent<sphereScript>();
        Scenes.Touch(l, l.coins[0]);
        Scenes.Touch(l, l.coins[1]);
        // A destroyed coin compares equal to null.
        Assert.True(l.coins[0] == null);
        Assert.Equal("2", sphere.text1.text);
        // Two coins of three: the text reads "2" and the fill is 2/3.
        Assert.Equal(2f / 3, sphere.image1.fillAmount);
        Assert.False(l.endPanel.activeSelf);

        Scenes.Touch(l, l.coins[2]);
        Assert.Equal(0, Time.timeScale);
        Assert.True(l.endPanel.activeSelf);
        Assert.True(main.bannerShown);
        var rows = new DataService("GuanQiaXingXiSQL.db").GetQuanShuJu().ToArray();
        Assert.Equal(0.5f, float.Parse(rows[1].ShiJian), 3);
        // Level 2 is row index 1. Finishing it gives that row Age 2 and unlocks row index 2 with
        // Age 1.
        Assert.Equal(2, rows[1].Age);
        Assert.Equal(1, rows[2].Age);
    }

    [Fact]
    public void FallingBelowTheDeathHeightEndsTheRun()
    {
        var music = Scenes.StartScene();
        var l = Scenes.LevelScene(1, 3);
        l.ball.transform.position = new Vector3(0, -11, 0);
        // With the time scale at 0, a frame below the death height does not end the run; the next
        // frame at scale 1 does.
        Time.timeScale = 0;
        EngineHost.Frame();
        Assert.False(l.deathPanel.activeSelf);

        Time.timeScale = 1;
        EngineHost.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(l.deathPanel.activeSelf);
        Assert.True(l.countdown.GetComponent<Button>().interactable);
        // Death switches the music to clip 1.
        Assert.Same(music.Musice_zu1[1], Musice_BaoLiu.audio.clip);
        Assert.True(main.bannerShown);
    }

    [Fact]
    public void CameraFollowsAndTheBackKeyPauses()
    {
        main.bannerShown = true;
        Scenes.StartScene();
        var l = Scenes.LevelScene(1, 3);
        // Building a level scene hides a banner that was shown.
        Assert.False(main.bannerShown);
        l.ball.transform.position = new Vector3(3, 1, 2);
        Input.keysDown.Add(KeyCode.Escape);
        EngineHost.Frame();
        // The camera takes the ball's position plus the start offset (0, 5, -10).
        Assert.Equal(new Vector3(3, 6, -8), l.camera.transform.position);
        // Escape does nothing on LinuxPlayer. On Android it opens the menu, pauses time, stops the
        // music and shows the banner.
        Assert.False(l.menu.activeSelf);

        Application.platform = RuntimePlatform.Android;
        Input.keysDown.Add(KeyCode.Escape);
        EngineHost.Frame();
        Assert.True(l.menu.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Musice_BaoLiu.audio.isPlaying);
        Assert.True(main.bannerShown);
    }

    [Fact]
    public void PlatformsSwingOrTurnWithTheClock()
    {
        var l = Scenes.LevelScene(1, 3);
        var x = EngineHost.SceneObject("MapX");
        var map = x.AddComponent<MapDongTai>();
        map.weiZhiZong = new Vector3(3, 0, 0);
        map.YunDongSuDuBeiSu = 2;
        var y = EngineHost.SceneObject("MapY");
        map = y.AddComponent<MapDongTai>();
        map.weiZhiZong = new Vector3(0, 1, 0);
        map.YunDongSuDuBeiSu = 90;
        x.SetActive(true);
        y.SetActive(true);
        l.start.mapDongTai = new[] { x, y };
        l.start.OnClick();
        Frames(50);

        // The start button's clock reaches 1 s before these platforms update, because they were
        // made after the button. At speed 2 that gives 3·sin(2).
        Assert.Equal(3 * Mathf.Sin(2f), x.transform.position.x, 3);
        // At speed 90, one second turns the platform to 90° about y. The angles are compared as
        // strings because of float rounding.
        Assert.Equal(new Vector3(0, 90, 0).ToString(), y.transform.eulerAngles.ToString());
    }
}
