/*
 * Runs the car selection screen for five cars, keeping each car's stats, colour and lock state,
 * and the player's money, in PlayerPrefs. Awake first seeds any missing keys through
 * CreateDataBase, then builds a CarInformation for each car from the stored stats. The next and
 * previous buttons change the static currentCar and set condition and isNext. While condition
 * holds, Update calls NextCar or PreCar each frame, and the sleep coroutines hide the old car and
 * end the slide. Update also re-reads the lock and money every frame, so a purchase or an upgrade
 * shows on the next frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChooseCarUIManager : MonoBehaviour
{
    public Text txtPrice;
    public GameObject dialog;
    public GameObject dialog_2;
    public GameObject dialog_3;
    public GameObject mLock;
    public Text txtMoney;
    public GameObject chooseColorGroup;
    public GameObject upgradeGroup;
    public GameObject[] buttonChooseColor;
    public GameObject[] buttonChooseUpgrade;
    public Transform viewPoint;
    public GameObject mCamera;
    public GameObject[] carForm;
    public static int currentMode;
    public GameObject[] carArray;
    public Image proSpeedCentral;
    public Image proHandlingCentral;
    public Image proBrakingCentral;
    public Image proSpeed;
    public Image proHandling;
    public Image proBraking;
    public Text txtSpeed;
    public Text txtHandling;
    public Text txtBraking;
    public Text[] txtMoneyUpgrande;
    float DataMoney;
    public Text TxtMode;
    /// <summary>
    /// One CarInformation per car, indexed like carArray; the five slots match the five cars
    /// CreateDataBase seeds.
    /// </summary>
    private CarInformation[] carInforArr = new CarInformation[5];
    /// <summary>
    /// True while a slide between cars is running; the next and previous buttons set it and sleep
    /// clears it.
    /// </summary>
    bool condition = false;
    /// <summary>
    /// Update writes this from the lock key, and btnPlay reads it.
    /// </summary>
    bool isUnlocked = true;
    /// <summary>
    /// Direction of the last slide: true after next, false after previous.
    /// </summary>
    bool isNext = true;
    float mTime;
    /// <summary>
    /// Selected car index, kept in 0 to 4 by the next and previous buttons; being static, it keeps
    /// its value when this scene is loaded again.
    /// </summary>
    public static int currentCar = 0;

    void Awake()
    {
        CreateDataBase();
        for (int i = 0; i < carArray.Length; i++)
        {
            // Each key is the tag with the car index appended, so car 2's speed is stored under
            // Data.tag_speed followed by "2".
            carInforArr[i] = CreateCarInfor(carArray[i], PlayerPrefs.GetFloat(Data.tag_speed + i), PlayerPrefs.GetFloat(Data.tag_handling + i),
                                            PlayerPrefs.GetFloat(Data.tag_braking + i));
        }
    }

    void Start()
    {
        carArray[currentCar].SetActive(true);
        carArray[currentCar].transform.position = viewPoint.transform.position;

        // This is written only if the key is absent; the value uses the underscore-separated
        // r_g_b_a layout that LoadColor parses, here opaque red.
        if (!PlayerPrefs.HasKey(Data.tag_car + currentCar))
        {

            PlayerPrefs.SetString(Data.tag_car + currentCar, "1.000_0.000_0.000_1.000");
        }

        LoadCarsColor();
        LoadKey();
        setInformation(currentCar);
    }

    void Update()
    {
        if (condition)
        {
            if (isNext)
            {
                NextCar();
                StartCoroutine(sleep());
            }
            if (!isNext)
            {
                PreCar();
                StartCoroutine(sleep());
            }
        }

        // A lock value of 0 means not bought. The price is shown, color and upgrade are hidden,
        // and Play is blocked through isUnlocked.
        if (PlayerPrefs.GetInt(Data.tag_lock + currentCar) == 0)
        {
            mLock.SetActive(true);
            txtPrice.text = Data.mPriceList[currentCar].ToString();
            chooseColorGroup.SetActive(false);
            upgradeGroup.SetActive(false);
            isUnlocked = false;
        }
        else
        {
            mLock.SetActive(false);
            isUnlocked = true;
        }

        // All three upgrade price labels show the same per-car price, because speed, handling and
        // braking cost the same for a given car.
        for (int i = 0; i < 3; i++)
        {
            txtMoneyUpgrande[i].text = Data.mMoneyUpgrande[currentCar].ToString();
        }

        txtMoney.text = PlayerPrefs.GetFloat(Data.tag_money).ToString();
    }

    /// <summary>
    /// Because condition stays true for a while, Update starts a new sleep on every frame of the
    /// slide. Each one waits two seconds, and the first whose wait ends at or after mTime + 2
    /// clears condition, so a later button press, which moves mTime, extends the slide.
    /// </summary>
    IEnumerator sleep()
    {
        StartCoroutine(sleep2(currentCar));
        yield return new WaitForSeconds(2f);
        // mTime is the game time of the button press. For example, a press at 10 s clears the
        // slide at the first check from 12 s on.
        if (Time.time >= mTime + 2)
        {
            condition = false;
        }

    }

    IEnumerator sleep2(int crCar)
    {
        // Half a second after the slide, this hides the car it came from: the lower index when
        // moving forward, the higher one when going back, as the direction was when it started.
        bool next = isNext;
        if (crCar >= 0 && crCar <= 4)
        {
            yield return new WaitForSeconds(.5f);
            if (next)
            {
                carArray[crCar - 1].SetActive(false);
            }
            else if (!next)
            {
                carArray[crCar + 1].SetActive(false);
            }
        }
    }

    public void YellowClick()
    {
        SaveColor(Color.yellow, (Data.tag_car + currentCar));
        LoadColor(currentCar);
    }

    public void RedClick()
    {
        SaveColor(Color.red, (Data.tag_car + currentCar));
        LoadColor(currentCar);

    }

    public void GreenClick()
    {
        SaveColor(Color.green, (Data.tag_car + currentCar));
        LoadColor(currentCar);
    }

    /// <summary>
    /// Stores the four channels with three decimals joined by underscores, so Color.red becomes
    /// "1.000_0.000_0.000_1.000". Being static, it needs the full key, which is the tag plus the
    /// car index.
    /// </summary>
    public static void SaveColor(Color mColor, string _carNumber)
    {
        PlayerPrefs.SetString(_carNumber, mColor.r.ToString("f3") + "_" + mColor.g.ToString("f3") + "_" + mColor.b.ToString("f3") + "_" + mColor.a.ToString("f3"));
        Debug.Log(PlayerPrefs.GetString(_carNumber));
    }

    /// <summary>
    /// Splits the stored string on '_' and parses the first four parts as r, g, b and a; the
    /// trailing underscore written by CreateDataBase leaves an empty fifth part, which is ignored.
    /// Setting sharedMaterial changes every renderer that uses that material.
    /// </summary>
    public void LoadColor(int _carNumber)
    {
        Color mColor;
        string[] mColors = PlayerPrefs.GetString(Data.tag_car + _carNumber).Split("_"[0]);
        mColor.r = float.Parse(mColors[0]);
        mColor.g = float.Parse(mColors[1]);
        mColor.b = float.Parse(mColors[2]);
        mColor.a = float.Parse(mColors[3]);
        carForm[_carNumber].GetComponent<Renderer>().sharedMaterial.color = mColor;

    }

    /// <summary>
    /// Incrementing first and clamping after means a press at car 4 goes to 5, is set back to 4,
    /// and starts no slide and no reload.
    /// </summary>
    public void btnNextCar()
    {
        currentCar++;
        if (currentCar > 4)
        {
            currentCar = 4;
        }
        else
        {
            // The new car's colour and stats are applied before the slide starts; mTime marks the
            // press for sleep's two-second check.
            LoadColor(currentCar);
            condition = true;
            isNext = true;
            mTime = Time.time;
            setInformation(currentCar);
        }

    }

    /// <summary>
    /// Mirror of btnNextCar: a press at car 0 goes to -1, is set back to 0, and does nothing else.
    /// </summary>
    public void btnPreviousCar()
    {
        currentCar--;
        if (currentCar < 0)
        {
            currentCar = 0;
        }
        else
        {
            LoadColor(currentCar);
            condition = true;
            isNext = false;
            mTime = Time.time;
            setInformation(currentCar);
        }
    }

    /// <summary>
    /// Shows the colour panel and hides the upgrade panel; btnUpgrade does the reverse, and each
    /// swaps which highlight buttons are visible.
    /// </summary>
    public void btnChooseColor()
    {
        upgradeGroup.SetActive(false);
        chooseColorGroup.SetActive(true);
        buttonChooseColor[1].SetActive(true);
        buttonChooseUpgrade[1].SetActive(false);
        buttonChooseUpgrade[0].SetActive(true);
    }

    public void btnUpgrade()
    {
        chooseColorGroup.SetActive(false);
        upgradeGroup.SetActive(true);
        buttonChooseColor[1].SetActive(false);
        buttonChooseUpgrade[0].SetActive(false);
        buttonChooseUpgrade[1].SetActive(true);
    }

    public void btnBuy()
    {
        dialog.SetActive(true);
    }

    /// <summary>
    /// Buys the selected car when stored money covers its price. For example, 5000 money and a
    /// price of 3000 leave 2000 saved, and the lock key becomes 1, which Update turns into a hidden
    /// lock on the next frame. Otherwise dialog_2 is shown.
    /// </summary>
    public void btnYes()
    {
        dialog.SetActive(false);
        if (PlayerPrefs.GetFloat(Data.tag_money) >= Data.mPriceList[currentCar])
        {
            float mMoney = PlayerPrefs.GetFloat(Data.tag_money) - Data.mPriceList[currentCar];
            txtMoney.text = mMoney.ToString();
            PlayerPrefs.SetFloat(Data.tag_money, mMoney);
            PlayerPrefs.SetInt(Data.tag_lock + currentCar, 1);
        }
        else
        {
            dialog_2.SetActive(true);
        }
    }

    public void btnNo()
    {
        dialog.SetActive(false);
    }

    public void btnOk()
    {
        dialog_2.SetActive(false);
    }

    public void btnOK2()
    {
        dialog_3.SetActive(false);
    }

    /// <summary>
    /// Navigation follows build order: back loads the scene before this one, and play loads the
    /// scene after it.
    /// </summary>
    public void btnBack()
    {
        Application.LoadLevel(Application.loadedLevel - 1);
    }

    /// <summary>
    /// Play goes ahead only for an unlocked car, as set by Update's last check; a locked car shows
    /// dialog_3 instead.
    /// </summary>
    public void btnPlay()
    {
        if (isUnlocked)
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
        else if (!isUnlocked)
        {
            dialog_3.SetActive(true);
        }
    }

    /// <summary>
    /// The parameter hides the static field of the same name. Each bar fill is a value divided by
    /// the matching Data.mMaxValue entry (index 0 speed, 1 handling, 2 braking), so a limit of 150
    /// against a maximum of 300 fills half the bar.
    /// </summary>
    public void setInformation(int currentCar)
    {
        //limit value
        proSpeedCentral.fillAmount = Data.mSpeedListLimit[currentCar] / Data.mMaxValue[0];
        proHandlingCentral.fillAmount = Data.mHandlingListLimit[currentCar] / Data.mMaxValue[1];
        proBrakingCentral.fillAmount = Data.mBrakingListLimit[currentCar] / Data.mMaxValue[2];
        //real value
        proSpeed.fillAmount = carInforArr[currentCar].getSpeed() / Data.mMaxValue[0];
        proHandling.fillAmount = carInforArr[currentCar].getHandling() / Data.mMaxValue[1];
        proBraking.fillAmount = carInforArr[currentCar].getBraking() / Data.mMaxValue[2];

        txtSpeed.text = carInforArr[currentCar].getSpeed().ToString();
        txtHandling.text = carInforArr[currentCar].getHandling().ToString();
        txtBraking.text = carInforArr[currentCar].getBraking().ToString();
    }

    private CarInformation CreateCarInfor(GameObject _mCar, float _mSpeed, float _mHandling, float _mBraking)
    {
        return new CarInformation(_mCar, _mSpeed, _mHandling, _mBraking);
    }

    /// <summary>
    /// Moves the car the player came from, one index lower, left in camera space at 70 units per
    /// second, and keeps the new car active at the view point; sleep2 hides the old car later.
    /// </summary>
    public void NextCar()
    {
        carArray[currentCar - 1].transform.Translate(-Time.deltaTime * 70f, 0, 0, mCamera.transform);
        if (!carArray[currentCar].activeSelf)
        {
            carArray[currentCar].SetActive(true);
        }
        carArray[currentCar].transform.position = viewPoint.transform.position;
    }

    /// <summary>
    /// Same as NextCar in the other direction: the car one index higher moves right.
    /// </summary>
    public void PreCar()
    {
        carArray[currentCar + 1].transform.Translate(Time.deltaTime * 70f, 0, 0, mCamera.transform);
        if (!carArray[currentCar].activeSelf)
        {
            carArray[currentCar].SetActive(true);
        }
        carArray[currentCar].transform.position = viewPoint.transform.position;

    }

    /// <summary>
    /// An upgrade needs money of at least the car's upgrade price and a speed below the car's
    /// limit. Each step adds the fraction Data.plus of the gap between the base and limit speeds:
    /// with base 100, limit 200 and plus 0.25, the speed goes 125, 150, 175, 200, and after that
    /// the limit check stops further buys. The price is deducted only when the stat rises.
    /// </summary>
    public void btnPlusSpeed()
    {
        if (PlayerPrefs.GetFloat(Data.tag_money) >= Data.mMoneyUpgrande[currentCar])
        {
            float mSpeed = 0;
            if (carInforArr[currentCar].getSpeed() < Data.mSpeedListLimit[currentCar])
            {
                mSpeed = carInforArr[currentCar].getSpeed() + (Data.mSpeedListLimit[currentCar] - Data.mSpeedList[currentCar]) * (Data.plus);
                carInforArr[currentCar].setSpeed(mSpeed);

                txtSpeed.text = mSpeed.ToString();
                proSpeed.fillAmount = mSpeed / Data.mMaxValue[0];
                PlayerPrefs.SetFloat(Data.tag_speed + currentCar, mSpeed);
                float tam = PlayerPrefs.GetFloat(Data.tag_money) - Data.mMoneyUpgrande[currentCar];
                PlayerPrefs.SetFloat(Data.tag_money, tam);
            }
        }

    }

    /// <summary>
    /// Same rule as btnPlusSpeed, applied to handling and bar index 1.
    /// </summary>
    public void btnPlusHandling()
    {
        if (PlayerPrefs.GetFloat(Data.tag_money) >= Data.mMoneyUpgrande[currentCar])
        {
            float mHandling = 0;
            if (carInforArr[currentCar].getHandling() < Data.mHandlingListLimit[currentCar])
            {
                mHandling = carInforArr[currentCar].getHandling() + (Data.mHandlingListLimit[currentCar] - Data.mHandlingList[currentCar]) * Data.plus;
                carInforArr[currentCar].setHandling(mHandling);

                txtHandling.text = mHandling.ToString();
                proHandling.fillAmount = mHandling / Data.mMaxValue[1];
                PlayerPrefs.SetFloat(Data.tag_handling + currentCar, mHandling);
                float tam = PlayerPrefs.GetFloat(Data.tag_money) - Data.mMoneyUpgrande[currentCar];
                PlayerPrefs.SetFloat(Data.tag_money, tam);
            }
        }
    }

    /// <summary>
    /// Same rule as btnPlusSpeed, applied to braking and bar index 2.
    /// </summary>
    public void btnPlusBraking()
    {
        if (PlayerPrefs.GetFloat(Data.tag_money) >= Data.mMoneyUpgrande[currentCar])
        {
            float mBraking = 0;
            if (carInforArr[currentCar].getBraking() < Data.mBrakingListLimit[currentCar])
            {
                mBraking = carInforArr[currentCar].getBraking() + (Data.mBrakingListLimit[currentCar] - Data.mBrakingList[currentCar]) * Data.plus;
                carInforArr[currentCar].setBraking(mBraking);
                txtBraking.text = mBraking.ToString();
                proBraking.fillAmount = mBraking / Data.mMaxValue[2];
                PlayerPrefs.SetFloat(Data.tag_braking + currentCar, mBraking);
                float tam = PlayerPrefs.GetFloat(Data.tag_money) - Data.mMoneyUpgrande[currentCar];
                PlayerPrefs.SetFloat(Data.tag_money, tam);
            }
        }
    }

    /// <summary>
    /// Writes defaults only for absent keys, so saved stats, colours and money survive later loads:
    /// base stats from Data's lists, each car's current material colour, and zero money.
    /// </summary>
    void CreateDataBase()
    {
        for (int i = 0; i < 5; i++)
        {
            if (!PlayerPrefs.HasKey(Data.tag_speed + i))
            {
                PlayerPrefs.SetFloat(Data.tag_speed + i, Data.mSpeedList[i]);
            }
            if (!PlayerPrefs.HasKey(Data.tag_handling + i))
            {
                PlayerPrefs.SetFloat(Data.tag_handling + i, Data.mHandlingList[i]);
            }
            if (!PlayerPrefs.HasKey(Data.tag_braking + i))
            {
                PlayerPrefs.SetFloat(Data.tag_braking + i, Data.mBrakingList[i]);
            }

        }

        for (int i = 0; i < 5; i++)
        {
            if (!PlayerPrefs.HasKey(Data.tag_car + i))
            {
                // This colour string uses default float formatting and ends with an underscore,
                // unlike SaveColor's three-decimal form; LoadColor reads both.
                PlayerPrefs.SetString(Data.tag_car + i, carForm[i].GetComponent<Renderer>().material.color.r + "_" + carForm[i].GetComponent<Renderer>().material.color.g + "_" + carForm[i].GetComponent<Renderer>().material.color.b + "_" + carForm[i].GetComponent<Renderer>().material.color.a + "_");
            }
        }

        if (!PlayerPrefs.HasKey(Data.tag_money))
        {
            PlayerPrefs.SetFloat(Data.tag_money, 0f);
        }
        // Car 0 is marked bought on every load; cars 1 to 4 start locked only when they have no
        // lock key yet.
        PlayerPrefs.SetInt(Data.tag_lock + "0", 1);
        for (int i = 1; i < 5; i++)
        {
            if (!PlayerPrefs.HasKey(Data.tag_lock + i))
            {
                PlayerPrefs.SetInt(Data.tag_lock + i, 0);
            }
        }
    }

    /// <summary>
    /// Applies the stored colour to all five car forms.
    /// </summary>
    public void LoadCarsColor()
    {
        for (int i = 0; i < 5; i++)
        {
            LoadColor(i);
        }
    }
    /// <summary>
    /// Resets the stored mode and track to 0 each time this screen starts, so the mode screen
    /// starts with no choice made.
    /// </summary>
    public void LoadKey()
    {
        PlayerPrefs.SetInt("currentMode", 0);
        PlayerPrefs.SetInt("currentTrack", 0);
    }
}
