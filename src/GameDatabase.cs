/*
 * Keeps the coin count, the bag count and a one-hour bonus timer in PlayerPrefs, behind a
 * singleton that survives scene loads. ButtonPressed saves the current time and a "True" flag,
 * then polls DateTimeCalculate every 10 seconds. Once at least 60 whole minutes have passed, it
 * adds 15 coins through GameManager.instance, saves the total, stops polling and saves "False".
 * OnEnable resumes the polling when the flag was left "True", so the timer carries across app
 * restarts.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.UI;
using System;

public class GameDatabase : MonoBehaviour
{
    public static GameDatabase instance;
    long oldTime;
    long currentTime;
    long diffTime;
    int minutes;
    DateTime currentDate;
    DateTime oldDate;
    bool controlDateTime;
    bool controlButtonPressed;
    int MaximumTime = 1;
    /// <summary>
    /// A second copy destroys its own GameObject and returns before DontDestroyOnLoad, so only the
    /// first instance persists.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);

    }
    private void OnEnable()
    {
        Debug.Log("getstringdata" + GetStringDataTime());
        // The flag is stored as bool.ToString(), so "True" means a bonus timer was running when
        // the app closed, and polling resumes from the saved start time, with the button guarded as
        // after a press. The default "false" never matches.
        if (GetStringDataTime() == "True")
        {
            controlButtonPressed = true;
            InvokeRepeating("DateTimeCalculate", 0f, 10);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    public void SetCoinAmount(int value)
    {                                                               
        PlayerPrefs.SetInt("Coin", value);
        Debug.Log("SetCoinValue:......................" + value);
    }
    public int GetCoinValue()
    {
        int storeValue = PlayerPrefs.GetInt("Coin", 0);
        Debug.Log("StoreCoinValue:..........."+ storeValue);
        return storeValue;
    }
    public void SetBagAmount(int value)                                  
    {
        PlayerPrefs.SetInt("Bag", value);
    }
    public int GetBagValue()                                  
    {
        int storeBagValue = PlayerPrefs.GetInt("Bag", 0);
        Debug.Log("No.Of Bags:..........."+storeBagValue);
        return storeBagValue;
    }


    public void SetStringDataTime(string datatime)
    {
        PlayerPrefs.SetString("DateTimeControl", datatime);
    }
    public string GetStringDataTime()
    {
        return PlayerPrefs.GetString("DateTimeControl", "false");
    }
    public void ButtonPressed()
    {
        Debug.Log("controlButtton Pressed" + controlButtonPressed);
        // Stops a second 10-second InvokeRepeating from stacking on top of a timer that is already
        // running.
        if (controlButtonPressed == false)
        {
            // ToBinary packs the DateTime into a long, which is kept as a string because
            // PlayerPrefs has no long setter; DateTimeCalculate reverses it with Convert.ToInt64
            // and FromBinary.
            PlayerPrefs.SetString("sysString", System.DateTime.Now.ToBinary().ToString());
            Debug.Log("System Date Time :" + System.DateTime.Now.ToBinary().ToString());
            Debug.Log("Invoke Repeating");
            InvokeRepeating("DateTimeCalculate", 0f, 10);
            controlButtonPressed = true;
            SetStringDataTime(controlButtonPressed.ToString());

        }

    }
    void DateTimeCalculate()
    {
        Debug.Log("Enter Date Time Calculate");
        currentDate = System.DateTime.Now;
        Debug.Log( PlayerPrefs.GetString("sysString"));
        // An empty "sysString" makes Convert.ToInt64 throw a FormatException, so polling depends
        // on ButtonPressed having stored a time first.
        long temp = Convert.ToInt64(PlayerPrefs.GetString("sysString"));
        Debug.Log("temp" + temp);
        oldDate = DateTime.FromBinary(temp);
        print("oldDate: "+oldDate);
        TimeSpan difference = currentDate.Subtract(oldDate);

        // TotalMinutes is truncated, not rounded, so 59.9 minutes gives 59 and no reward; with
        // polling every 10 seconds, the coins can land up to about 10 seconds after the hour.
        int Dminute = (int)difference.TotalMinutes;
        int Dhour = difference.Hours;
        int Dsec = difference.Seconds;
        print("Difference: " + Dminute);
        if (Dminute >= 60)
        {
            // Adds to GameManager's in-memory amount and then writes that total back, so the
            // cached value and PlayerPrefs hold the same number.
            GameManager.instance.storeCoinAmount = GameManager.instance.storeCoinAmount + 15;
            GameManager.instance.target_Page_No_CoinText.text = GameManager.instance.storeCoinAmount.ToString();

            SetCoinAmount(GameManager.instance.storeCoinAmount);

            // CancelInvoke with no arguments stops every pending Invoke on this component, which
            // ends the 10-second polling.
            CancelInvoke();
            controlDateTime = false;
            controlButtonPressed = false;
            SetStringDataTime(controlButtonPressed.ToString());

        }     
    }              
}
