using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;

public class RaceTests : Play
{
    [Fact]
    public void DrivingSpeedsUpCoastsBrakesSteersAndScores()
    {
        // Red is picked before the race, so the car body's green channel must be 0.
        Do("tap MainMenu btnPlay", "tap ColorTab btnChooseColor", "tap Red RedClick");
        Race(1);
        Assert.Null(Find("Loading"));
        Assert.Null(Find("Car1"));
        Assert.Equal(0f, Find("Body0").GetComponent<Renderer>().sharedMaterial.color.g);
        Do("tap GameManager Forward", "wait 5");
        // Throttle adds about 10 per second. After 11 s it would pass 110, but the speed sits at
        // 100, so it levels off there.
        Assert.InRange(Manager.getSpeed(), 50, 52);
        Do("wait 6");
        Assert.InRange(Manager.getSpeed(), 100, 100.2f);
        Do("tap GameManager UnForward", "wait 2");
        // Coasting loses about 5 per second, from 100 to 90 over 2 s.
        Assert.InRange(Manager.getSpeed(), 89.9f, 90.2f);
        Do("tap GameManager Brake", "wait 1");
        // Braking is far steeper: about 90 to 54.5 in 1 s.
        Assert.InRange(Manager.getSpeed(), 54, 55);
        // The label shows twice the speed, rounded. For example, 54.5 shows as "109".
        Assert.Equal(Mathf.Round(Manager.getSpeed() * 2).ToString(), Text("Speed"));
        Do("wait 2");
        Assert.InRange(Manager.getSpeed(), 19, 20);
        Assert.True(float.Parse(Text("Score")) > 500);

        Do("tap GameManager UnBrake", "tap GameManager Left", "wait 1");
        // Steering moves the car sideways at 5 per second, from 0 to -5 in 1 s and then to +5 in 2
        // s. The mesh tilts 10 degrees toward the turn.
        Assert.InRange(Find("Car0").transform.position.x, -5.1f, -4.9f);
        Assert.InRange(Find("Mesh0").transform.eulerAngles.z, 349.5f, 350.5f);
        Do("tap GameManager unLeft", "tap GameManager right", "wait 2");
        Assert.InRange(Find("Car0").transform.position.x, 4.9f, 5.1f);
        Assert.InRange(Find("Mesh0").transform.eulerAngles.z, 9.5f, 10.5f);
    }

    [Fact]
    public void TrafficKeepsThreeCarsAheadOrSixInModeThreeAndCountsPassedOnes()
    {
        Race(1);
        GameObject[] cars = Spawned.ToArray();
        Assert.Equal(3, cars.Length);
        // Traffic spawns only in the four lanes at x ±2.5 and ±7, at least 80 ahead.
        Assert.All(cars, c => Assert.Contains(c.transform.position.x, new[] { 2.5f, -2.5f, 7f, -7f }));
        Assert.All(cars, c => Assert.True(c.transform.position.z > 80));
        float z = cars[0].transform.position.z;
        Do("wait 1");
        // Traffic drives forward at more than 9 units per second.
        Assert.True(cars[0].transform.position.z > z + 9);
        Do($"touch {cars[0].name} Traffic");
        // A destroyed Unity object converts to false.
        Assert.False(cars[0]);
        Assert.Equal(1, Find("Traffic").GetComponent<AIControl>().GetCountCar());
        // Each car that reaches the Traffic trigger is counted and replaced, so three stay ahead.
        // The replacement's name continues the numbering.
        Assert.Equal(3, Spawned.Count());
        Assert.Contains(Spawned, c => c.name == "carRandom3");

        Restart();
        Race(3);
        Assert.Equal(6, Spawned.Count());
    }

    [Theory]
    [InlineData(1, "ScreenFailed")]
    [InlineData(2, "ScreenFailedMode2")]
    [InlineData(4, "FailedMode5")]
    public void CrashIntoTrafficStopsTheCarAndOpensTheModesScreen(int mode, string screen)
    {
        Race(mode);
        Do("tap GameManager Forward", "wait 3", $"touch Car0 {SpawnedOne(false).name}");
        Assert.Contains("sound: New Game Object plays crash", log);
        Assert.NotNull(Find("Particles0"));
        // The failed screen opens 1 s after the crash.
        Do("wait 0.9");
        Assert.Null(Find(screen));
        Do("wait 0.1");
        Assert.NotNull(Find(screen));
        Assert.Equal(0f, Manager.getSpeed());
    }

    [Fact]
    public void FenceOnlyPlaysItsSound()
    {
        Race(1);
        Do("tap GameManager Forward", "wait 1", "touch Car0 Fence1", "wait 1.5");
        Assert.Contains("sound: New Game Object plays fence", log);
        Assert.Null(Find("ScreenFailed"));
        Assert.True(Manager.getSpeed() > 20);
    }

    [Fact]
    public void ModeTwoCompletesAtSpeed95BeforeTheClockRunsOut()
    {
        Race(2);
        Assert.Equal("240", Text("Clock"));
        Do("tap GameManager Forward", "wait 9");
        // Speed passes 95 between 9 and 10 s of throttle, so the dialog appears then. Meanwhile
        // the clock has dropped 10, from 240 to 230.
        Assert.Null(Find("DialogCompleteMode2"));
        Do("wait 1");
        Assert.NotNull(Find("DialogCompleteMode2"));
        Assert.Equal("230", Text("Clock"));
        Do("wait 3");
        Assert.Equal(0f, Manager.getSpeed());
        Do("tap ExitMode2 ExitMode2");
        Assert.Equal(1000f, Money);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ModeTwoFailsWhenTheClockRunsOutFirst()
    {
        Race(2);
        // With no throttle, the 240 s clock runs out first.
        Do("wait 239.8");
        Assert.Null(Find("DialogFailedMode2"));
        Do("wait 0.2");
        Assert.NotNull(Find("DialogFailedMode2"));
        Assert.Equal("0", Text("Clock"));
        Do("tap TryAgainMode2 TryAgainMode2");
        Assert.Equal(1000f, Money);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void ModeFiveFailsUnderSpeed50WhenItsTenSecondsRunOut()
    {
        Race(5);
        Assert.Equal("10", Text("Clock"));
        // The car is never throttled, so it stays under 50 when the 10 s clock ends.
        Do("wait 9.8");
        Assert.Null(Find("DialogFailed"));
        Do("wait 0.2");
        Assert.NotNull(Find("DialogFailed"));
        Do("wait 0.2");
        Assert.Equal(0f, Manager.getSpeed());
        Do("tap TryAgain TryAgain");
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void ModeFourCollectsCoinsWorth500Each()
    {
        Race(4);
        Assert.Equal(4, Spawned.Count());
        GameObject coin = SpawnedOne(true);
        Do($"touch Car0 {coin.name}");
        // A collected coin is deactivated rather than destroyed, so the spawned count stays 4.
        Assert.False(coin.activeSelf);
        Assert.Equal(1, Manager.getCoins());
        Assert.Equal(4, Spawned.Count());
        Do("tap GameManager Forward", "wait 4");
        Do($"touch Car0 {SpawnedOne(false).name}", "wait 3");
        Assert.Equal("500", Text("Coin"));
        // The payout is 500 per coin, plus score/100 rounded, plus 10 per passed car. For example,
        // a score of 12345 with 2 passed cars pays 500 + 123 + 20 = 643.
        float sum = 500 + Mathf.Round(float.Parse(Text("TextScore4")) / 100) + float.Parse(Text("textCountCar4")) * 10;
        Assert.Equal(sum.ToString(), Text("money4"));
        Do("tap PlayAgainMode4 PlayAgainMode4");
        Assert.Equal(sum, Money);
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void StreetSegmentsMoveAheadInSteps400OnEachTrack()
    {
        Race(1);
        // Segments and fences move ahead only in steps of 400. Track 2 has no Slide1 and uses its
        // own triggers.
        Do("touch Car0 Slide1", "touch Car0 Slide2", "touch Car0 Slide3", "touch Car0 Slide1");
        Assert.Equal(1200f, Find("Street0").transform.position.z);
        Assert.Equal(1200f, Find("Fence0").transform.position.z);
        Assert.Equal(1600f, Find("Street1").transform.position.z);
        Do("touch Car0 Slide2");
        Assert.Equal(2000f, Find("Street3").transform.position.z);
        Assert.Equal(2400f, Find("Street2").transform.position.z);
        Assert.Equal(2000f, Find("Fence2").transform.position.z);

        Restart();
        Race(1, 2);
        Assert.Null(Find("Slide1"));
        Do("touch Car0 Slide5", "touch Car0 Slide7");
        Assert.Equal(400f, Find("Street5").transform.position.z);
        Assert.Equal(800f, Find("Street4").transform.position.z);
        Assert.Equal(400f, Find("Fence1").transform.position.z);
    }

    [Fact]
    public void RewardsPayScoreAndPassedCarsAndPauseStopsTime()
    {
        Race(1);
        Do("tap GameManager Forward", "wait 6", "tap GameManager Pause");
        float speed = Manager.getSpeed();
        Do("wait 1");
        // Pause sets timeScale to 0, which freezes the speed.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(speed, Manager.getSpeed());
        Do("tap GameManager Pause", $"touch {Spawned.First().name} Traffic");
        Do($"touch Car0 {Spawned.First().name}", "wait 3");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("10", Text("countCarMoney"));
        float score = float.Parse(Text("tScore"));
        Assert.True(score > 100);
        Assert.Equal(Mathf.Round(score / 100).ToString(), Text("scoreMoney"));
        // One passed car pays 10, and the score pays score/100 rounded.
        Assert.Equal((Mathf.Round(score / 100) + 10).ToString(), Text("money"));
        Do("tap Exit Exit");
        Assert.Equal(Mathf.Round(score / 100) + 10, Money);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void AdsShowAfterTheDelayAndTheBackKeyClosesOneOrQuits()
    {
        // Closes any ads still open so the counts below start from this test only.
        while (HeyzapAds.OnBackPressed()) { }
        Race(1);
        Assert.Contains("ads: started for YOUR_HEYZAP_PUBLISHER_ID", log);
        // The first ad appears between 14.8 and 14.9 s.
        Do("wait 14.8");
        Assert.DoesNotContain(log, l => l.EndsWith(" shown"));
        Do("wait 0.1");
        Assert.Single(log, l => l == "ads: interstitial shown" || l == "ads: video shown");
        Do("key Escape");
        Assert.Contains(log, l => l.EndsWith(" closed"));
        Do("tap GameManager ADS");
        Assert.Equal(2, log.Count(l => l.EndsWith(" shown")));
        Do("tap GameManager ShowBanner", "tap GameManager ShowMediation");
        Assert.Contains("ads: banner shown at the top", log);
        Assert.Contains("ads: mediation test suite", log);
        Do("key Escape", "key Escape", "wait 0.02");
        Assert.Equal(3, log.Count(l => l.EndsWith(" shown")));
        // The app quits between about 0.92 and 1.92 s after the last Escape, not at once.
        Do("wait 0.9");
        Assert.False(Engine.Quit);
        Do("wait 1");
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void FollowCameraClosesOnItsPointBehindAndAboveTheFocus()
    {
        Race(1);
        Transform camera = Find("Camera").transform, focus = Find("Focus").transform;
        Do("tap GameManager Forward", "wait 4");
        // The camera trails a point 3 up and 3 behind the focus, staying within 10 of it along z.
        Vector3 behind = focus.TransformPoint(0, 3, -3) - camera.position;
        Assert.InRange(behind.z, 0, 10);
        Assert.InRange(camera.position.y, 3.9f, 4.1f);
        Assert.True(camera.position.z > 40);
    }
}
