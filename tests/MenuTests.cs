using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives scenes through Do commands and checks the scene index, the found objects and
/// the log lines they leave.
/// </summary>
public class MenuTests : Play
{
    [Fact]
    public void MenuLinksScenesAndMusicCarriesOverOnce()
    {
        Do("tap MainMenu btnMoreGame", "tap MainMenu btnWebsite", "tap UIAudio buttonClickSound");
        // Both the more-games and website buttons open the same developer page, so the prefix is
        // logged twice.
        Assert.Equal(2, log.Count(l => l.StartsWith("open https://play.google.com/store/apps/developer")));
        Assert.Contains("sound: New Game Object plays click", log);
        // The click sound's object lasts about one second: it still exists at 0.9 s and is gone by
        // 1.0 s.
        Do("wait 0.9");
        Assert.NotNull(Find("New Game Object"));
        Do("wait 0.1");
        Assert.Null(Find("New Game Object"));

        Do("tap MainMenu btnPlay");
        Assert.Equal(1, Application.loadedLevel);
        Do("tap Garage btnPlay", "tap Mode1 LoadTxtMode", "tap ChooseMode btnNext");
        Assert.Equal(3, Application.loadedLevel);
        // Music started in the menu must survive every scene change here, and returning to the
        // menu must not start a second copy.
        Do("tap Track1 btnback", "tap ChooseMode btnBack", "tap Garage btnBack", "tap MainMenu btnHowToPlay");
        Assert.Equal(6, Application.loadedLevel);
        Assert.NotNull(Find("bgSound"));
        Assert.Single(log, "sound: bgSound plays music");
    }

    [Fact]
    public void FlyCamGoesRoundTheWaypointsOnA1280x800Screen()
    {
        // A 0x0 request followed by a restart must still come up at 1280x800.
        Screen.SetResolution(0, 0, false);
        Restart();
        Assert.Equal((1280, 800), (Screen.width, Screen.height));
        Transform camera = Find("Camera").transform;
        var reached = new List<int>();
        for (int frame = 0; frame < 2000; frame++)
        {
            Engine.Frame();
            for (int i = 0; i < WaypointCam.waypoints.Length; i++)
                if ((camera.position - WaypointCam.waypoints[i].position).magnitude < 10 && (reached.Count == 0 || reached[^1] != i)) reached.Add(i);
        }
        Assert.Equal(new[] { 0, 1, 2, 3, 0 }, reached.Take(5));
    }

    [Fact]
    public void PressStopsTheAnimatorsUntilFiveSecondsAfterTheReleaseButNotOnAreaColor()
    {
        Animator[] animators = new[] { "Snowman", "Tree", "Sleigh" }.Select(n => Find(n).GetComponent<Animator>()).ToArray();
        Do("press 100 100");
        Assert.All(animators, a => Assert.False(a.enabled));
        // The animators stay off until about 5 s after release, checked at 4.9 s and again at 5.1
        // s.
        Do("release", "wait 4.9");
        Assert.All(animators, a => Assert.False(a.enabled));
        Do("wait 0.2");
        Assert.All(animators, a => Assert.True(a.enabled));
        // A press at 640,400 must leave the animators running.
        Do("press 640 400");
        Assert.All(animators, a => Assert.True(a.enabled));
    }

    [Fact]
    public void LoadingFillsTheBarStopsTheMusicAndAsksForTheRace()
    {
        Do("tap MainMenu btnPlay", "tap Garage btnPlay", "tap Mode1 LoadTxtMode", "tap ChooseMode btnNext", "tap Track1 btnNext");
        Assert.Equal(4, Application.loadedLevel);
        Assert.Null(Find("bgSound"));
        Do("wait 0.1");
        // The bar is full after 0.1 s, but the race scene loads only at about 1.0 s.
        Assert.Equal(1f, Fill("Bar"));
        Do("wait 0.8");
        Assert.Equal(4, Application.loadedLevel);
        Do("wait 0.1");
        Assert.Equal(5, Application.loadedLevel);
    }

    [Fact]
    public void TutorialShowsEachHintThenFinishesAndGoesBackToTheMenu()
    {
        Do("tap MainMenu btnHowToPlay");
        Assert.NotNull(Find("Hint1"));
        string[] texts = { "FOLLOW BELOW INSTRUCTION TO SPEED UP.", "FOLLOW BELOW INSTRUCTION TO BREAK.", "FOLLOW BELOW INSTRUCTION TO MOVE LEFT AND RIGHT. " };
        for (int i = 0; i < 3; i++)
        {
            Do("tap HowToPlay next");
            Assert.Equal(texts[i], Text("Tutorial"));
            // Single also checks that only one Hint object exists at a time.
            Assert.Equal("Hint" + (i + 1), Engine.Objects.Single(o => o.name.StartsWith("Hint")).name);
        }
        Do("tap HowToPlay next");
        Assert.Equal("FINISH !", Text("Tutorial"));
        // The first tap after the last hint shows FINISH and stays in scene 6. The next tap
        // returns to the menu.
        Assert.Equal(6, Application.loadedLevel);
        Do("tap HowToPlay next");
        Assert.Equal(0, Application.loadedLevel);
    }
}
