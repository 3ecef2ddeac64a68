/*
 * Holds static lookup tables and key strings for the game: eight lists of five floats each, a
 * three-entry list, a step value, PlayerPrefs key prefixes and five description strings. The
 * static constructor fills every list before any static member is first read, so callers never see
 * them null. The lists are mutable and shared by every user of the class.
 */
using System.Collections.Generic;

public class Data
{

    // Data config speed, handling, braking, Max, money mua xe moi

    public static List<float> mPriceList;

    public static List<float> mSpeedList;

    public static List<float> mHandlingList;

    public static List<float> mBrakingList;

    /// <summary>
    /// Each limit entry is at least the base entry at the same index in the matching list. For
    /// speed it is 300 against 100 at index 0, then twice the base at indexes 1 to 4, such as 800
    /// against 400; handling and braking follow the same pattern.
    /// </summary>
    public static List<float> mSpeedListLimit;

    public static List<float> mHandlingListLimit;

    public static List<float> mBrakingListLimit;

    public static List<float> mMoneyUpgrande;

    public static List<float> mMaxValue;




    public static float plus;

    /// <summary>
    /// These are key prefixes. tag_car is joined with a car number, so car 2 reads the PlayerPrefs
    /// string under "Car2" in GameManager.LoadColor.
    /// </summary>
    public static string tag_currentLevel = "currentlevel", tag_handling = "Handling", tag_speed = "Speed",
        tag_braking = "Braking", tag_money = "Money", tag_car = "Car", tag_lock = "Lock";

    static Data()
    {
        mPriceList = new List<float>();
        mPriceList.Add(100f);
        mPriceList.Add(200f);
        mPriceList.Add(300f);
        mPriceList.Add(400f);
        mPriceList.Add(500f);

        mSpeedList = new List<float>();
        mSpeedList.Add(100f);
        mSpeedList.Add(200f);
        mSpeedList.Add(300f);
        mSpeedList.Add(400f);
        mSpeedList.Add(500f);

        mHandlingList = new List<float>();
        mHandlingList.Add(10f);
        mHandlingList.Add(20f);
        mHandlingList.Add(30f);
        mHandlingList.Add(40f);
        mHandlingList.Add(50f);

        mBrakingList = new List<float>();
        mBrakingList.Add(1f);
        mBrakingList.Add(2f);
        mBrakingList.Add(3f);
        mBrakingList.Add(4f);
        mBrakingList.Add(5f);

        mSpeedListLimit = new List<float>();
        mSpeedListLimit.Add(300f);
        mSpeedListLimit.Add(400f);
        mSpeedListLimit.Add(600f);
        mSpeedListLimit.Add(800f);
        mSpeedListLimit.Add(1000f);

        mHandlingListLimit = new List<float>();
        mHandlingListLimit.Add(30f);
        mHandlingListLimit.Add(40f);
        mHandlingListLimit.Add(60f);
        mHandlingListLimit.Add(80f);
        mHandlingListLimit.Add(100f);

        mBrakingListLimit = new List<float>();
        mBrakingListLimit.Add(3f);
        mBrakingListLimit.Add(4f);
        mBrakingListLimit.Add(6f);
        mBrakingListLimit.Add(8f);
        mBrakingListLimit.Add(10f);

        mMoneyUpgrande = new List<float>();
        mMoneyUpgrande.Add(500f);
        mMoneyUpgrande.Add(600f);
        mMoneyUpgrande.Add(700f);
        mMoneyUpgrande.Add(800f);
        mMoneyUpgrande.Add(1000f);

        // Its three entries, 1000, 100 and 10, equal the last entries of the speed, handling and
        // braking limit lists.
        mMaxValue = new List<float>();
        mMaxValue.Add(1000f);
        mMaxValue.Add(100f);
        mMaxValue.Add(10f);

        plus = 0.25f;
    }

    /// <summary>
    /// These are five text lines, the same count as the five-entry lists above.
    /// </summary>
    public static string[] txtMost = { "Endless Race Against The Traffic on lush white snow road."
                                       ,"Time is against you reach home before Christmas is over."
                                       ,"Double Rush Traffic challenge."
                                       ,"Endless Race against traffic & collect maximum gold coins."
                                       ,"Extreme Speed up, below 100KM can’t survive."};
}
