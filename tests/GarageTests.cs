using System.Globalization;
using UnityEngine;
using Xunit;

public class GarageTests : Play
{
    /// <summary>
    /// Expected numbers are formatted in the current culture, so the labels must use it too. Under
    /// a comma-decimal culture 1.5 reads "1,5".
    /// </summary>
    static string Number(float f) => f.ToString(CultureInfo.CurrentCulture);

    [Fact]
    public void FirstRunStoresDefaultsAndResetsModeAndTrack()
    {
        // Nonzero mode and track show that the first run puts both back to 0.
        PlayerPrefs.SetInt("currentMode", 3);
        PlayerPrefs.SetInt("currentTrack", 2);
        Do("tap MainMenu btnPlay");
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(Data.mSpeedList[i], PlayerPrefs.GetFloat("Speed" + i));
            Assert.Equal(Data.mHandlingList[i], PlayerPrefs.GetFloat("Handling" + i));
            Assert.Equal(Data.mBrakingList[i], PlayerPrefs.GetFloat("Braking" + i));
            // An unpainted car stores four 1s, each followed by an underscore. A painted one
            // stores three decimals and no trailing underscore, as in the test below.
            Assert.Equal("1_1_1_1_", PlayerPrefs.GetString("Car" + i));
            Assert.Equal(i == 0 ? 1 : 0, PlayerPrefs.GetInt("Lock" + i));
        }
        Assert.True(PlayerPrefs.HasKey("Money"));
        Assert.Equal(0f, Money);
        Assert.Equal(0, PlayerPrefs.GetInt("currentMode"));
        Assert.Equal(0, PlayerPrefs.GetInt("currentTrack"));
    }

    [Fact]
    public void BrowsingSlidesBetweenCarZeroAndFourShowingStatsLockAndPrice()
    {
        // Going back from car 0 stays at car 0; browsing does not wrap.
        Do("tap MainMenu btnPlay", "tap Garage btnPreviousCar");
        Assert.Equal(0, ChooseCarUIManager.currentCar);
        Assert.Null(Find("Lock"));
        for (int i = 1; i < 5; i++)
        {
            // The wait lets the newly chosen car slide onto the view point.
            Do("tap Garage btnNextCar", "wait 0.5");
            Assert.Equal(i, ChooseCarUIManager.currentCar);
            Assert.Equal(Find("ViewPoint").transform.position, Find("Car" + i).transform.position);
            Assert.Null(Find("Car" + (i - 1)));
            Assert.Equal(Number(Data.mSpeedList[i]), Text("Speed"));
            Assert.Equal(Number(Data.mBrakingList[i]), Text("Braking"));
            Assert.Equal(Data.mHandlingListLimit[i] / 100, Fill("HandlingLimitBar"));
            Assert.Equal(Number(Data.mPriceList[i]), Text("Price"));
        }
        // Going forward from car 4 stays at car 4.
        Do("tap Garage btnNextCar");
        Assert.Equal(4, ChooseCarUIManager.currentCar);
        GameObject car4 = Find("Car4");
        Do("tap Garage btnPreviousCar", "wait 0.52");
        Assert.Equal(3, ChooseCarUIManager.currentCar);
        Assert.Null(Find("Car4"));
        Assert.Equal(Number(Data.mHandlingList[3]), Text("Handling"));
        // The slide ends two seconds after the press.
        Do("wait 1.6");
        Vector3 stopped = car4.transform.position;
        Do("wait 1");
        Assert.Equal(stopped, car4.transform.position);
    }

    [Fact]
    public void BackInTheGarageTheChosenCarShowsItsOwnStats()
    {
        Do("tap MainMenu btnPlay", "tap Garage btnNextCar", "tap Garage btnNextCar", "tap Garage btnBack", "tap MainMenu btnPlay");
        Assert.NotNull(Find("Car2"));
        Assert.Equal(Number(Data.mSpeedList[2]), Text("Speed"));
        // The speed bar fills to speed / 1000, while the handling limit bar above uses limit /
        // 100.
        Assert.Equal(Data.mSpeedList[2] / 1000, Fill("SpeedBar"));
    }

    [Fact]
    public void BuyingChargesThePriceAndUnlocksOrSaysTheMoneyIsShort()
    {
        PlayerPrefs.SetFloat("Money", 250);
        Do("tap MainMenu btnPlay", "tap Garage btnNextCar", "tap Garage btnBuy");
        Assert.NotNull(Find("BuyDialog"));
        Do("tap Yes btnYes");
        Assert.Null(Find("BuyDialog"));
        // 250 less the price of car 1 leaves 50, so that price is 200.
        Assert.Equal(50f, Money);
        Assert.Equal(1, PlayerPrefs.GetInt("Lock1"));
        Assert.Null(Find("Lock"));

        Do("tap Garage btnNextCar", "tap Garage btnBuy", "tap Yes btnYes");
        Assert.NotNull(Find("NoMoneyDialog"));
        Assert.Equal(0, PlayerPrefs.GetInt("Lock2"));
        Do("tap Ok btnOk", "tap Garage btnBuy", "tap No btnNo");
        Assert.Null(Find("NoMoneyDialog"));
        Assert.Null(Find("BuyDialog"));
        Assert.Equal(50f, Money);
    }

    [Fact]
    public void PaintStoresTheColourAndSetsItOnTheCar()
    {
        Do("tap MainMenu btnPlay", "tap ColorTab btnChooseColor", "tap Red RedClick");
        Assert.Equal("1.000_0.000_0.000_1.000", PlayerPrefs.GetString("Car0"));
        Do("tap Green GreenClick");
        Assert.Equal("0.000_1.000_0.000_1.000", PlayerPrefs.GetString("Car0"));
        Do("tap Yellow YellowClick");
        Assert.Equal("1.000_1.000_0.000_1.000", PlayerPrefs.GetString("Car0"));
        Color color = Find("Body0").GetComponent<Renderer>().material.color;
        Assert.Equal((1f, 1f, 0f, 1f), (color.r, color.g, color.b, color.a));
    }

    [Fact]
    public void UpgradesRiseByAQuarterOfTheGapUntilTheLimitOrTheMoneyRunsOut()
    {
        PlayerPrefs.SetFloat("Money", 3100);
        Do("tap MainMenu btnPlay", "tap UpgradeTab btnUpgrade");
        // Five speed steps take speed from the default to 300 and money from 3100 to 1100. The
        // three steps below cost another 1000, leaving 100.
        for (int i = 1; i <= 5; i++) Do("tap PlusSpeed btnPlusSpeed");
        Assert.Equal("300", Text("Speed"));
        Assert.Equal(300f, PlayerPrefs.GetFloat("Speed0"));
        Assert.Equal(0.3f, Fill("SpeedBar"));
        Assert.Equal(1100f, Money);
        Do("tap PlusHandling btnPlusHandling", "tap PlusBraking btnPlusBraking", "tap PlusBraking btnPlusBraking");
        Assert.Equal("15", Text("Handling"));
        Assert.Equal(Number(1.5f), Text("Braking"));
        Assert.Equal(1.5f, PlayerPrefs.GetFloat("Braking0"));
        Assert.Equal(100f, Money);
    }

    [Fact]
    public void PlayNeedsAnOwnedCarAndBackGoesToTheMenu()
    {
        Do("tap MainMenu btnPlay", "tap Garage btnNextCar", "tap Garage btnPlay");
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Find("LockedDialog"));
        // The locked-car dialog closes on btnOK2, the no-money one on btnOk.
        Do("tap Ok btnOK2");
        Assert.Null(Find("LockedDialog"));
        Do("tap Garage btnPreviousCar", "tap Garage btnPlay");
        Assert.Equal(2, Application.loadedLevel);
        // Back from the mode screen goes to the garage, and back from there to the menu.
        Do("tap ChooseMode btnBack", "tap Garage btnBack");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void ModeIsStoredAndDescribedAndNeededBeforeNext()
    {
        // Next with no mode chosen stays on the mode screen and shows the notice.
        Do("tap MainMenu btnPlay", "tap Garage btnPlay", "tap ChooseMode btnNext");
        Assert.Equal("Please select the game mode !", Text("Notice"));
        Assert.Equal(2, Application.loadedLevel);
        Do("tap Mode4 LoadTxtMode");
        Assert.Equal(4, PlayerPrefs.GetInt("currentMode"));
        // Descriptions are indexed by mode minus one.
        Assert.Equal(Data.txtMost[3], Text("Description"));
        Do("tap ChooseMode btnNext");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void TrackIsStoredBeforeLoadingAndBackGoesToModes()
    {
        // Back on the track screen returns to the mode screen, level 2.
        Do("tap MainMenu btnPlay", "tap Garage btnPlay", "tap Mode1 LoadTxtMode", "tap ChooseMode btnNext", "tap Track2 btnback");
        Assert.Equal(2, Application.loadedLevel);
        Do("tap ChooseMode btnNext", "tap Track2 btnNext");
        Assert.Equal(2, PlayerPrefs.GetInt("currentTrack"));
        Assert.Equal(4, Application.loadedLevel);
    }
}
