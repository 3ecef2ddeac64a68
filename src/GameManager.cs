/*
 * Runs the race scene for the car picked earlier. On Start it takes the index stored in
 * ChooseCarUIManager.currentCar, activates that car, shows the timer in modes 2 and 5 (read from
 * the PlayerPrefs key "currentMode") and paints the car body from a saved colour. Input handlers
 * forward each press and release to the ControlCar on the active car, and getSpeed and getCoins
 * read values back from it. Every frame, Update runs the mode 2 and mode 5 end checks, which halt
 * the car and open a dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    [SerializeField]
    private GameObject[] Car;
    [SerializeField]
    private GameObject[] carForm;
    [SerializeField]
    private UIManager UIManager;
    [SerializeField]
    private Text Time;
    [SerializeField]
    private GameObject dialogFailedMode2, dialogCompleteMode2, dialogFailed;
    [SerializeField]
    private ControlCar controlCar;
    /// <summary>
    /// All three start true. failed turns false once mode 2 is completed, and that disables both
    /// mode 2 checks.
    /// </summary>
    private bool failed = true, complete = true, ShowDialogMode2 = true;
    private int currentCar;

    public void Start()
    {
        currentCar = ChooseCarUIManager.currentCar;
        Car[currentCar].SetActive(true);
        if (PlayerPrefs.GetInt("currentMode") == 2 || PlayerPrefs.GetInt("currentMode") == 5)
        {
            Time.gameObject.SetActive(true);
        }
        LoadColor(currentCar);
    }
    public void UnForward()
    {
        Car[currentCar].GetComponent<ControlCar>().UnForword();
    }

    public void Forward()
    {
        Car[currentCar].GetComponent<ControlCar>().Forward();
    }

    public void Brake()
    {
        Car[currentCar].GetComponent<ControlCar>().Brake();
    }

    public void UnBrake()
    {
        Car[currentCar].GetComponent<ControlCar>().UnBrake();
    }

    public void Left()
    {
        Car[currentCar].GetComponent<ControlCar>().left();
    }

    public void right()
    {
        Car[currentCar].GetComponent<ControlCar>().right();
    }

    public void unLeft()
    {
        Car[currentCar].GetComponent<ControlCar>().unleft();
    }

    public void unRight()
    {
        Car[currentCar].GetComponent<ControlCar>().unright();
    }

    public float getSpeed()
    {  
            return Car[currentCar].GetComponent<ControlCar>().getSpeed();
    }

    public int getCoins()
    {
        return Car[currentCar].GetComponent<CarEnvent>().getCoins();
    }

    private void Mode2()
    {
        if (PlayerPrefs.GetInt("currentMode") == 2)
        {
            if (UIManager.getTimeCount() <= 0 && failed == true)
            {
                Car[currentCar].GetComponent<ControlCar>().SetSpeed();
                dialogFailedMode2.SetActive(true);
                complete = false;
                
            }
            // Reaching 95 while failed is still true wins the mode. Clearing failed stops both
            // checks on later frames, and getShowDialogMode2 then reports false.
            if (getSpeed() >= 95 && failed == true)
            {
                Car[currentCar].GetComponent<ControlCar>().SetSpeed();
                dialogCompleteMode2.SetActive(true);
                failed = false;
                ShowDialogMode2 = false;
                
            }
        }

        
    }

    public bool getShowDialogMode2()
    {
        return ShowDialogMode2;
    }

    private void Mode5()
    {
        // Fails when the timer has run out and the car is under 50: at 49 the dialog opens, at 50
        // or more it does not.
        if (PlayerPrefs.GetInt("currentMode") == 5 && UIManager.getTimeCount() <= 0 &&
            Car[currentCar].GetComponent<ControlCar>().getSpeed() < 50)
        {
             Car[currentCar].GetComponent<ControlCar>().SetSpeed();
            dialogFailed.SetActive(true);          
        }
    }

    void Update()
    {
        Mode2();
        Mode5();       
    }

    public void LoadColor(int _carNumber)
    {
        Color carColor;
        // The saved value is four numbers joined by "_", so "1_0_0_1" gives r=1, g=0, b=0, a=1.
        // Fewer than four parts throws IndexOutOfRangeException, and a part that is not a number
        // throws FormatException.
        string[] _carSplider = PlayerPrefs.GetString(Data.tag_car + _carNumber).Split(new string[] { "_" }, System.StringSplitOptions.None);
        carColor.r = float.Parse(_carSplider[0]);
        carColor.g = float.Parse(_carSplider[1]);
        carColor.b = float.Parse(_carSplider[2]);
        carColor.a = float.Parse(_carSplider[3]);
        Debug.Log(carColor.r + "|" + carColor.g + "|" + carColor.b + "|" + carColor.a);
        // Setting sharedMaterial changes the material asset itself, so every renderer using that
        // material takes the colour.
        carForm[_carNumber].GetComponent<Renderer>().sharedMaterial.color = carColor;
    }
}
