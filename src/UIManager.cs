/*
 * Runs the in-race HUD and the payout at the end of a run. Each physics step starts a coroutine
 * that, half a second later, adds speed-based points to Score and shows the speed. The same step
 * then recomputes the money earned from Score and the AI car count, and in mode 4 also from
 * collected coins. Update counts down the timer that Awake sets for modes 2 and 5. The exit and
 * retry methods add the earned money to the total stored in PlayerPrefs and load scene 1 or 4.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    [SerializeField]
    ControlCar carcontrol;
    [SerializeField]
    Text TxtSpeed;
    [SerializeField]
    Text txtScore;
    [SerializeField]
    Text tScore;
    [SerializeField]
    Text textScore;
    [SerializeField]
    Text textCountCar;
    [SerializeField]
    Text scoreMoney;
    [SerializeField]
    Text countCarMoney;
    [SerializeField]
    Text money;
    [SerializeField]
    Text money4;
    [SerializeField]
    Text tScore4;
    [SerializeField]
    Text TextCoin;
    [SerializeField]
    Text Coin;
    [SerializeField]
    Text TextScore4;
    [SerializeField]
    Text SocreMoney4;
    [SerializeField]
    Text textCountCar4;
    [SerializeField]
    Text countCarMoney4;
    [SerializeField]
    AIControl AIcontrol;
    [SerializeField]
    GameManager gameManager;
    [SerializeField]
    Text M_Time;
    [SerializeField]
    Text M_Time2;
    /// <summary>
    /// Seconds left on the countdown; it stays at 0, and so shows no countdown, unless Awake or
    /// setTimeCount gives it a positive value.
    /// </summary>
    float M_TimeCount;
    ControlCar ControlCar;
    float Score = 0;
    float addspeed;
    int sumcarAI = 0;


    [SerializeField]
    AudioClip btnClickSound;
    [SerializeField]
    AudioClip bgSound;
    
    /// <summary>
    /// Money earned this run, overwritten by SumMoney on every physics step rather than
    /// accumulated, so it always matches the current Score.
    /// </summary>
    float intmoney = 0;
    float intmoney4 = 0;
    [SerializeField]
    CarEnvent carenvent;

    int currentCar;

    void Awake()
    {
        if (GameObject.FindWithTag("loading")) {
            GameObject.FindWithTag("loading").SetActive(false);
        }
        
        // The mode comes from PlayerPrefs: mode 2 gets 240 seconds and mode 5 gets 10 seconds.
        if (PlayerPrefs.GetInt("currentMode") == 2)
        {
            M_TimeCount = 240;
        }
        if (PlayerPrefs.GetInt("currentMode") == 5)
        {
            M_TimeCount = 10;
        }
    
    }

    /// <summary>
    /// Waits in scaled time, so while Pause has timeScale at 0 the pending score updates hold back.
    /// </summary>
    IEnumerator Sleep() {
        yield return new WaitForSeconds(0.5f);
        CountScore();
        Speed();
    }

    public void setTimeCount(float m_Time)
    {
        this.M_TimeCount = m_Time;
    }

    public float getTimeCount()
    {
        return this.M_TimeCount;
    }

    void Speed()
    {
        // The displayed speed is doubled and rounded, so a speed of 37.3 shows as 75.
        TxtSpeed.text = Mathf.Round(gameManager.getSpeed() * 2).ToString();
    }

    public void Pause()
    {
        // Any timeScale other than 1 is treated as paused and returns to 1.
        Time.timeScale = Time.timeScale == 1 ? 0 : 1;
    }

    public void Exit()
    {
        // LoadLevel loads the new scene on the next frame, so the money saving and the ad call
        // below still run.
        Application.LoadLevel(1);
        float money = PlayerPrefs.GetFloat(Data.tag_money) + intmoney;
        PlayerPrefs.SetFloat(Data.tag_money, money);
        gameObject.GetComponent<AdsMode>().ADS();

    }

    public void ExitMode2() {
        // Mode 2 pays a flat 1000, whatever the score.
        float money = PlayerPrefs.GetFloat(Data.tag_money) + 1000f;
        PlayerPrefs.SetFloat(Data.tag_money, money);
        Application.LoadLevel(1);
        gameObject.GetComponent<AdsMode>().ADS();

    }

    public void TryAgainMode2() {
        float money = PlayerPrefs.GetFloat(Data.tag_money) + 1000f;
        PlayerPrefs.SetFloat(Data.tag_money, money);
        Application.LoadLevel(4);
    }

    public void ExitMode4()
    {
        float money = PlayerPrefs.GetFloat(Data.tag_money) + intmoney4;
        PlayerPrefs.SetFloat(Data.tag_money, money);
        Application.LoadLevel(1);
        gameObject.GetComponent<AdsMode>().ADS();
    }

    public void PlayAgainMode4()
    {
        float money = PlayerPrefs.GetFloat(Data.tag_money) + intmoney4;
        PlayerPrefs.SetFloat(Data.tag_money, money);
        Application.LoadLevel(4);
    }

    public void SumMoney()
    {
        tScore.text =  txtScore.text;
        textScore.text = txtScore.text;
        textCountCar.text = AIcontrol.GetCountCar().ToString();
        // With Score 1234.6 and 3 AI cars, this shows 12, the car line shows 30, and intmoney
        // becomes 42.
        scoreMoney.text = ((Mathf.Round(Mathf.Round(Score) / 100))).ToString();
        countCarMoney.text = (AIcontrol.GetCountCar() *10).ToString();
        intmoney = Mathf.Round(Score / 100) + AIcontrol.GetCountCar() *10;
        money.text = intmoney.ToString();
    }

    public void SumMoneyMode4()
    {
        tScore4.text = txtScore.text;
        TextScore4.text = txtScore.text;
        textCountCar4.text = AIcontrol.GetCountCar().ToString();
        TextCoin.text = gameManager.getCoins().ToString();
        // Each coin is worth 500, so 2 coins add 1000 to intmoney4.
        Coin.text = (gameManager.getCoins() * 500).ToString();
        SocreMoney4.text = ((Mathf.Round(Mathf.Round(Score) / 100))).ToString();
        countCarMoney4.text = (AIcontrol.GetCountCar() * 10).ToString();
        float m = Mathf.Round(Score / 100);  
        float n = AIcontrol.GetCountCar() * 10;
        float k = gameManager.getCoins() * 500;
        intmoney4 = m + k + n;
        Debug.Log(money4);
        money4.text = intmoney4.ToString();
    }

    public void buttonClickSound()
    {
        AudioSource buttonAudioObject = new GameObject().AddComponent<AudioSource>();
        buttonAudioObject.gameObject.AddComponent<DestroyAfterSecond>();
        buttonAudioObject.PlayOneShot(btnClickSound);
        DontDestroyOnLoad(buttonAudioObject);

    }

    void Update()
    {
        // The countdown runs only while time remains and a label is assigned, and it is clamped at
        // 0 so it stops there.
        if (M_TimeCount > 0 && M_Time)
        {
            M_TimeCount -= Time.deltaTime;

            if (M_TimeCount < 0)
            {
                M_TimeCount = 0;
            }

            // "f0" drops the decimals with rounding, so 9.6 seconds shows as "10".
            M_Time.text = (M_TimeCount).ToString("f0");

        }
    }

    public void TryAgain()
    {
        float money = PlayerPrefs.GetFloat(Data.tag_money) + intmoney;
        PlayerPrefs.SetFloat(Data.tag_money, money);
        Application.LoadLevel(4);
    }

    void CountScore()
    {
        // Points accrue only above speed 25, each time adding a quarter of the speed, so a speed
        // of 40 adds 10.
        if (gameManager.getSpeed() > 25)
        {
            float speed = gameManager.getSpeed();
            Score += (speed) / 4;
            txtScore.text = Mathf.Round(Score).ToString();
        }
    }

    public float getMoney() 
    {
        return intmoney;
    }

    // Use this for initialization
    void Start()
    {
        currentCar = ChooseCarUIManager.currentCar;
        
        // Forces a full-screen 1280x800 resolution when the scene starts.
        Screen.SetResolution(1280, 800, true);
        sumcarAI = AIcontrol.GetCountCar();
    }

    void FixedUpdate()
    {
        // Each call starts a new coroutine, so several can be waiting at once, and each one adds
        // its points once.
        StartCoroutine(Sleep());
        SumMoney();
        if (PlayerPrefs.GetInt("currentMode") == 4)
        {
            SumMoneyMode4();
        }
    }
}
