/*
 * Drives the level select and start scenes and checks locking, scene loading, the music that
 * outlives scenes, and the icon preview. Each test starts from a fresh run and data folder, so the
 * table begins with only level 1 open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : EngineTest
{
    [Fact]
    public void LockedLevelsFollowTheTable()
    {
        var levels = Scenes.LevelSelect(3);
        // An open level keeps its own sprite; a locked level shows the shared "locked" sprite.
        Assert.True(levels[0].GetComponent<Button>().interactable);
        Assert.Equal("level1", levels[0].GetComponent<Image>().sprite.name);
        Assert.False(levels[1].GetComponent<Button>().interactable);
        Assert.Equal("locked", levels[1].GetComponent<Image>().sprite.name);

        // Finishing level 1 unlocks level 2 but not level 3. The buttons show this only once the
        // scene is loaded again.
        new DataService("GuanQiaXingXiSQL.db").Update(1, "5");
        SceneManager.LoadScene(1);
        levels = Scenes.LevelSelect(3);
        Assert.True(levels[1].GetComponent<Button>().interactable);
        Assert.False(levels[2].GetComponent<Button>().interactable);
    }

    [Fact]
    public void ChoosingALevelLoadsItsScene()
    {
        var level1 = Scenes.LevelSelect(3)[0];
        level1.OnClick();
        // Clicking a level plays its click sound and shows the panel.
        Assert.True(level1.GetComponent<AudioSource>().isPlaying);
        Assert.True(level1.obj1.activeSelf);

        level1.butten.GetComponent<GuanqiaXuanZhe_KaiShi>().OnClick();
        // Level 1's start button loads build index 2, the level's number plus one.
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void MusicLivesAcrossScenesAndPlaysEachCode()
    {
        var first = Scenes.StartScene();
        var clips = first.Musice_zu1;
        // A second start scene's music component compares equal to null, so only the first one
        // lives on as Instance.
        Assert.True(Scenes.StartScene() == null);
        SceneManager.LoadScene(1);
        Assert.Same(first, Musice_BaoLiu.Instance);
        Assert.Same(clips[0], Musice_BaoLiu.audio.clip);

        EngineHost.Frame();
        Musice_BaoLiu.PlaySting(1);
        Musice_BaoLiu.audioPlayStop(true);
        Assert.True(Musice_BaoLiu.audio.time > 0);

        // Code 10 plays the last of the eleven clips; code 11 leaves it unchanged.
        Musice_BaoLiu.PlaySting(10);
        Assert.Same(clips[10], Musice_BaoLiu.audio.clip);
        Musice_BaoLiu.PlaySting(11);
        Assert.Same(clips[10], Musice_BaoLiu.audio.clip);

        // Code 100 plays clip 1. After audioPlayStop(false), the music is still playing.
        Musice_BaoLiu.PlaySting(100);
        Assert.Same(clips[1], Musice_BaoLiu.audio.clip);
        Musice_BaoLiu.audioPlayStop(false);
        Musice_BaoLiu.PlaySting(100);
        Assert.True(Musice_BaoLiu.audio.isPlaying);
    }

    [Fact]
    public void IconPreviewMakesAnImageASprite()
    {
        var preview = EngineHost.SceneObject("Preview");
        var sprites = new[] { new Sprite(), new Sprite() };
        preview.AddComponent<IconPreview>().icons = sprites;
        preview.SetActive(true);

        // The icons are the objects parented to the preview, named icon0 and icon1, each with an
        // Image holding the matching sprite.
        var icons = GameObject.all.FindAll(g => g.transform.parent == preview.transform);
        Assert.Equal(new[] { "icon0", "icon1" }, icons.ConvertAll(g => g.name));
        Assert.Equal(sprites, icons.ConvertAll(g => g.GetComponent<Image>().sprite));
    }
}
