/*
 * Drives the example through its commands and checks the results through Program.game, objects
 * found by name, the PlayerPrefs file and the console output captured for each test. Begin gives
 * every test its own PlayerPrefs file in the temp folder and loads a scene, and Run then types
 * commands, each of which runs its own frames. The engine keeps its state in statics, so tests run
 * one at a time and each starts over through Program.Begin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example as a player does, with fresh PlayerPrefs, and types its commands.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for every test, so each test counts only the lines written while
    /// it ran.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
    }

    // Starts with the given saved level (0: none) in the given scene, before that scene's first frame.
    static OrtaDonen Begin(int saved, string scene)
    {
        // A unique file name keeps one test's saved level out of another. The file exists only
        // once something is saved.
        string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
        // The path is set first so that SetInt writes seviyeAdi into the new file. Program.Begin
        // then sets the same path again and rereads it, so the saved value is there when the menu
        // starts.
        PlayerPrefs.path = prefs;
        // With saved 0, no line is written and GetInt gives 0.
        if (saved > 0)
        {
            PlayerPrefs.SetInt("seviyeAdi", saved);
        }
        Program.Begin(prefs);
        if (scene != "MainMenu")
        {
            // The load runs at the end of the next frame, so the level is built but none of its
            // scripts has started yet.
            Application.LoadLevel(scene);
            PlayerLoop.Frame();
        }
        // This disc belongs to the scene just built. After a later load Program.game points to a
        // new one, so tests that load again read Program.game.
        return Program.game;
    }

    static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    int Count(string line)
    {
        // Matches whole lines only. Trim also drops a trailing carriage return.
        return Array.FindAll(output.ToString().Split('\n'), l => l.Trim() == line).Length;
    }

    static Transform Find(string name)
    {
        return Program.Find(name).transform;
    }

    static float Angle(Transform t)
    {
        // The world turn, normalised into 0 to 360 degrees.
        return t.rotation.eulerAngles.z;
    }

    [Fact]
    public void MenuShowsSavedLevel()
    {
        OrtaDonen game = Begin(0, "MainMenu");
        // With no saved level the label still reads level 1.
        Assert.Equal("Seviye 1", game.ensonLevelİsmi.text);
        // A second Begin in the same test reloads the menu with level 7 saved.
        game = Begin(7, "MainMenu");
        Run("wait 10");
        Assert.Equal("Seviye 7", game.ensonLevelİsmi.text);
        // A turn of -33 degrees reads back as 327, because rotation is normalised.
        Assert.Equal(360 - 33, Angle(game.transform), 3);
        Assert.False(game.ToplarDiziYukariTasi.active);
        Assert.False(game.Tamamlandi.active);
        Assert.False(game.Basarisiz.active);
        Assert.False(game.MultiSingleTouch.active);
    }

    [Fact]
    public void StartSavedLevel()
    {
        Begin(4, "MainMenu");
        // The point (400, 100) lies inside mainTouch's area of 0 to 800 by 0 to 300, which is live
        // only in the menu.
        Run("touch 400 100");
        Assert.Equal("4", Application.loadedLevelName);
        Assert.Equal(1, Count("sound butonClick"));
        Application.LoadLevel("MainMenu");
        // The first frame of "wait 2" loads the menu, and the second starts its scripts before the
        // button is pressed.
        Run("wait 2", "click play");
        // Scene 4 is loaded once by the touch and once by the play button.
        Assert.Equal(2, Count("scene 4 loaded"));
    }

    [Fact]
    public void LevelSpeed()
    {
        OrtaDonen game = Begin(0, "6");
        Run("wait 10");
        Assert.Equal(13, Angle(game.transform), 3);
    }

    [Fact]
    public void FireByTouchAndButton()
    {
        OrtaDonen game = Begin(0, "1");
        Run("touch 400 100", "wait 30", "click fire", "wait 1");
        // Two fires raise the row from -2.65 by one unit each, to -0.65.
        Assert.Equal(-0.65, game.ToplarDiziYukariTasi.position.y, 3);
        Assert.Equal(2, Count("sound TopClick"));
    }

    [Fact]
    public void BallSticks()
    {
        OrtaDonen game = Begin(0, "1");
        Run("key UpArrow", "wait 1");
        Transform ball = Find("ball1");
        // One fire brings ball1 to y -1.65. That is 1.65 from the centre, inside the 1.7 trigger
        // distance, and the test expects it to be moved under ortamerkez.
        Assert.Same(game.ortamerkez, ball.parent);
        Assert.Equal(-1.65, ball.position.y, 2);
        Run("wait 50");
        // Fifty frames later it is still 1.65 from the centre but has swung left, so it turns with
        // the disc.
        Assert.Equal(1.65, Vector3.Distance(ball.position, new Vector3(0, 0, 0)), 3);
        Assert.True(ball.position.x < -1);
        LineRenderer line = ball.GetComponent<LineRenderer>();
        Assert.Equal(new Vector3(0, 0, 0), line.positions[0]);
        Assert.Equal(ball.position, line.positions[1]);
        Assert.Equal(0.05f, line.startWidth);
    }

    [Fact]
    public void CollisionFailsLevel()
    {
        OrtaDonen game = Begin(3, "3");
        // The two fires are one frame apart, so ball2 reaches the spot that ball1 has barely left,
        // well within the 0.4 at which two balls touch.
        Run("key UpArrow", "wait 1", "key UpArrow", "wait 1");
        float angle = Angle(game.transform);
        Assert.Equal(255, game.AnaKamera.backgroundColor.r);
        Assert.Equal(1, Count("sound FailSes"));
        Assert.False(game.GetComponent<CircleCollider2D>().enabled);
        Assert.False(game.ToplarDiziYukariTasi.active);
        Assert.False(game.Basarisiz.enabled);
        Run("wait 30");
        Assert.True(game.Basarisiz.enabled);
        Assert.True(game.transform.localScale.x > 1);
        // An unchanged angle over 30 frames shows the disc has stopped.
        Assert.Equal(angle, Angle(game.transform));
        Run("wait 60");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // Only one fail sound, even though the disc and its children keep running until the menu
        // loads.
        Assert.Equal(1, Count("sound FailSes"));
        // Failing leaves the saved level as it was.
        Assert.Equal(3, PlayerPrefs.GetInt("seviyeAdi"));
    }

    [Fact]
    public void ClearingLevel()
    {
        OrtaDonen game = Begin(0, "1");
        for (int i = 0; i < 5; i++)
        {
            // Five fires, 20 frames apart, place all five balls.
            Run("key UpArrow", "wait 20");
        }
        Assert.Equal(255, game.AnaKamera.backgroundColor.g);
        // The saved level rises to 2 as soon as the level is cleared, before the message shows.
        Assert.Equal(2, PlayerPrefs.GetInt("seviyeAdi"));
        Assert.False(game.Tamamlandi.enabled);
        Run("wait 15");
        Assert.True(game.Tamamlandi.enabled);
        Run("wait 80");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // The menu is built anew, so its label is read from the new disc.
        Assert.Equal("Seviye 2", Program.game.ensonLevelİsmi.text);
        Assert.Equal(2, PlayerPrefs.GetInt("seviyeAdi"));
        Assert.Equal(1, Count("sound LevelUpses"));
    }

    [Fact]
    public void Restart()
    {
        Begin(0, "3");
        Run("key UpArrow", "wait 5", "click restart");
        Assert.Equal(2, Count("scene 3 loaded"));
        Assert.Equal(1, Count("sound butonClick"));
        // The reloaded scene's row is back at its starting height.
        Assert.Equal(-2.65, Program.game.ToplarDiziYukariTasi.position.y, 3);
    }

    [Fact]
    public void ResetProgress()
    {
        Begin(5, "MainMenu");
        // The reload happens at the end of the click's frame, and "wait 1" lets the new menu's
        // scripts start.
        Run("click reset", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("seviyeAdi"));
        Assert.Equal(1, Count("sound butonClick"));
        // The menu is loaded once by Begin and once by the reset.
        Assert.Equal(2, Count("scene MainMenu loaded"));
        Assert.Equal("Seviye 1", Program.game.ensonLevelİsmi.text);
    }

    [Fact]
    public void Rate()
    {
        Begin(0, "MainMenu");
        Run("click rate");
        Assert.Equal(1, Count("sound butonClick"));
        // Only the start of the address is checked.
        Assert.Contains("open https://play.google.com/store/apps/details?id=", output.ToString());
    }

    [Fact]
    public void Escape()
    {
        Begin(0, "2");
        // Begin ends with the level built but not started, so "wait 1" starts its scripts before
        // Escape is read.
        Run("wait 1", "key Escape");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        // The same "wait 1" is needed in the menu before the second Escape quits.
        Run("wait 1", "key Escape");
        Assert.True(PlayerLoop.quit);
        Assert.Equal(1, Count("quit"));
    }

    [Fact]
    public void SKey()
    {
        Begin(0, "MainMenu");
        Run("key S");
        Assert.Equal(20, PlayerPrefs.GetInt("sifirlaulen"));
    }

    [Fact]
    public void PreplacedBallLine()
    {
        Begin(0, "1");
        Run("wait 30");
        Transform placed = Find("placed1");
        LineRenderer line = placed.GetComponent<LineRenderer>();
        Assert.Equal(new Vector3(0, 0, 0), line.positions[0]);
        Assert.Equal(placed.position, line.positions[1]);
        // placed1 starts straight above the centre at x 0, so x above 0.5 shows it has turned with
        // the disc.
        Assert.True(placed.position.x > 0.5);
        Assert.Equal(0.05f, line.startWidth);
    }

    [Fact]
    public void UprightChild()
    {
        OrtaDonen game = Begin(0, "1");
        Run("wait 30");
        Assert.Equal(336, Angle(game.transform), 3);
        // The disc is at 336 while its child upright reads 0, so the test expects its world turn
        // to be held level.
        Assert.Equal(0, Angle(Find("upright")));
    }

    [Fact]
    public void WideLine()
    {
        Begin(0, "1");
        Run("key UpArrow", "wait 1");
        LineRenderer line = Find("rayDeneme").GetComponent<LineRenderer>();
        Assert.Equal(new Vector3(0, 0, 0), line.positions[0]);
        // After one fire the row is at -1.65, the far end of the line.
        Assert.Equal(-1.65, line.positions[1].y, 3);
        Assert.Equal(0.45f, line.startWidth);
    }

    [Fact]
    public void ShootIntoPool()
    {
        Begin(0, "1");
        // Right after one fire, ball3 sits at y -3.65 on the shooter's circle when the mouse press
        // comes.
        Run("key UpArrow", "mouse");
        Transform ball = Find("ball3");
        Assert.Same(Find("Havuz"), ball.parent);
        Assert.Equal(-2.65, ball.position.y, 3);
    }

    [Fact]
    public void HeldUpArrowFiresOnceUntilReleased()
    {
        OrtaDonen game = Begin(0, "1");
        // The key is held for ten frames, but GetKeyDown is true only on the first, so the row
        // rises once.
        Run("key UpArrow 10");
        Assert.Equal(-1.65, game.ToplarDiziYukariTasi.position.y, 3);
        // "wait 1" releases the key, so the next press is a new key-down.
        Run("wait 1", "key UpArrow");
        Assert.Equal(-0.65, game.ToplarDiziYukariTasi.position.y, 3);
        Assert.Equal(2, Count("sound TopClick"));
    }

    [Fact]
    public void BallOnPreplacedBallFailsLevel()
    {
        OrtaDonen game = Begin(0, "1");
        Run("wait 215", "key UpArrow", "wait 1");
        Assert.True(OrtaDonen.kirmiziArkaplan);
        Assert.Equal(255, game.AnaKamera.backgroundColor.r);
    }

    // Levels 35, 37, 42 and 46: each change at the time the pattern sets, from the scene's start.
    [Fact]
    public void SpeedPatternChangesOnTime()
    {
        OrtaDonen game = Begin(0, "35");
        float[] speeds = { 0.2f, 0.4f, 0.8f, 1.2f, 1.5f, 1.8f, 1.5f, 1.2f, 0.8f, 0.4f, 0.2f, 0.08f, -0.2f, -0.4f, -0.8f, -1.2f, -1.5f, -1.8f };
        double[] times = { 0.3, 1.6, 1.9, 2.2, 2.5, 2.8, 6.1, 7.4, 7.7, 8.0, 8.3, 8.6, 8.9, 10.2, 10.5, 10.8, 11.1, 11.4 };
        List<float> seen = new List<float>();
        float speed = game.OrtaHiz;
        // Each pass runs one frame and records every change of OrtaHiz. frame / 60 turns the frame
        // index into seconds, e.g. frame 18 gives 0.3. The loop stops after 18 changes.
        for (int frame = 0; seen.Count < speeds.Length; frame++)
        {
            Run("wait 1");
            if (game.OrtaHiz != speed)
            {
                speed = game.OrtaHiz;
                // A tolerance of three decimals pins each change to an exact frame.
                Assert.Equal(times[seen.Count], frame / 60.0, 3);
                seen.Add(speed);
            }
        }
        Assert.Equal(speeds, seen);
    }

    [Fact]
    public void SceneNotInBuildListLoadsNothing()
    {
        // The scene list ends at "50", so the play button's request for "51" is refused and the
        // menu stays.
        Begin(51, "MainMenu");
        Run("click play", "wait 1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Contains("error: scene '51' is not in the build list", output.ToString());
    }
}
