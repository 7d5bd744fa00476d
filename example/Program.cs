// The start: runs the game's scripts through the engine stand-in, as a player would, one line a step.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// A new temp folder for each run, so it plays as a new player with its own data folder.
Application.persistentDataPath = Directory.CreateTempSubdirectory("gunqiu").FullName;

string Open(GuanqiaXuanZhe_main[] levels) =>
    string.Join(" ", levels.Select(l => $"level {l.diJiGe} {(l.GetComponent<Button>().interactable ? "open" : "locked")}"));

Scenes.StartScene();
EngineHost.Frame();
Console.WriteLine($"1. start scene {SceneManager.GetActiveScene().buildIndex}: music {Musice_BaoLiu.audio.clip.name} playing {Musice_BaoLiu.audio.isPlaying}");

// LoadScene destroys the previous scene's objects first; Scenes then builds the new scene's
// objects.
SceneManager.LoadScene(1);
var levels = Scenes.LevelSelect(3);
Console.WriteLine($"2. level select: {Open(levels)}; music {Musice_BaoLiu.audio.clip.name}");

levels[0].OnClick();
Console.WriteLine($"3. clicked level 1: click sound playing {levels[0].GetComponent<AudioSource>().isPlaying}, panel shown {levels[0].obj1.activeSelf}");
levels[0].butten.GetComponent<GuanqiaXuanZhe_KaiShi>().OnClick();
Console.WriteLine($"   then its start button: active scene {SceneManager.GetActiveScene().buildIndex}");

// The start button has loaded build index 2, which is level 1; here its objects are built.
var level = Scenes.LevelScene(1, 3);
level.start.OnClick();
Input.axes["Horizontal"] = 1;
for (int i = 0; i < 50; i++)
    EngineHost.Frame();
// Axes are cleared so that the key no longer pushes the ball while the pads and coins are touched.
Input.axes.Clear();
Scenes.Touch(level, level.boost);
Scenes.Touch(level, level.jump);
EngineHost.Frame();
// The last coin ends the level and saves its time.
foreach (var coin in level.coins)
{
    Scenes.Touch(level, coin);
    EngineHost.Frame();
}
// Level 1's row, read after the save.
var row = new DataService("GuanQiaXingXiSQL.db").GetQuanShuJu().First(p => p.Id == 1);
Console.WriteLine($"4. level 1: ball {level.ball.transform.position}, camera {level.camera.transform.position}, platform {level.platform.transform.position}, music {Musice_BaoLiu.audio.clip.name}, coins {level.ball.GetComponent<sphereScript>().text1.text}, end panel shown {level.endPanel.activeSelf}, saved {row}");

SceneManager.LoadScene(1);
Console.WriteLine($"5. level select again: {Open(Scenes.LevelSelect(3))}");
