/*
 * Runs a guided calculator in which the player must type the current item's price followed by "+".
 * PriceInitialize turns the price into a sequence of expected keys, and controlCounter marks the
 * next one. Each key press goes through NumberPressedOrNot: a matching key advances the counter
 * and Check moves the hint hand over the next button, while a wrong key disables the buttons and
 * points at Clear. ClearResult restarts the sequence. When "+" adds an amount equal to the price,
 * PressAddAfterPressString hands control back to GameManager. The value, flag and operator fields
 * are shared state that every button handler reads and changes.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class Calculator : MonoBehaviour
{

    public Text resultField;
    public Text billAmount;
    public TextMesh billAmountPos;
    /// <summary>
    /// Running sum of each result produced by an addition in GetResult.
    /// </summary>
    double storeAmount;
    double result = 0;
    /// <summary>
    /// Left operand: the amount built up by operator presses and replaced by GetResult's answer.
    /// </summary>
    double storedValue = 0;
    /// <summary>
    /// Pending operator code, with the meanings listed above GetResult, and 0 when none is pending.
    /// </summary>
    int operation = 0;
    double memoryValue = 0;
    /// <summary>
    /// Place value of the next digit: 1 while typing the whole part, then 0.1, 0.01 and so on after
    /// the decimal point.
    /// </summary>
    double multiplyer = 1;
    double s = 0.23545435070991516;

    public bool controlDecimal;
    /// <summary>
    /// True after a result or a wrong key, so that the next digit first clears the entry.
    /// </summary>
    public bool controlClearData;
    /// <summary>
    /// True once an operator has been taken in, so repeated operator presses do not change
    /// storedValue again until a digit is typed.
    /// </summary>
    public bool controlAdd;
    public bool controlSubtract;
    /// <summary>
    /// Set by GetResult so the next operator replaces storedValue with the result instead of
    /// combining the two.
    /// </summary>
    public bool controlall;
    public string storeItemPrice;
    public string numberpressed;
    public char[] storeprice;
    public GameObject[] allCal_Button;
    public GameObject clearButton;
    /// <summary>
    /// Index in storeprice of the next key the player is expected to press.
    /// </summary>
    public int controlCounter;

    private string value ;

    public GameObject hand;
    public GameObject calculatorPopup;
    public bool calculateCompleted;

    public static Calculator instance;

    /// <summary>
    /// Maps each guided key to its button's local position, which the hint hand uses.
    /// </summary>
    public  Dictionary<string, Vector3> calculatorPos = new Dictionary<string, Vector3>();
    // Use this for initialization
    void Awake()
    {
        instance = this; 
    }

    private void OnEnable()
    {
        if(GameManager.instance != null)
        {
            // GameManager may not exist yet the first time this object is enabled.
            GameManager.instance.barcodeScannerHand.SetActive(false);
        }
        

        clearButton.GetComponent<Button>().interactable = false;
        calculateCompleted = false;
        hand.SetActive(false);
        calculatorPopup.SetActive(false);
        // Every button starts non-interactable, and ClearResult is what enables them.
        DisableAllButton(false);
        controlall = false;
        controlDecimal = false;
        controlClearData = false;
        controlAdd = false;
        controlSubtract = false;
    }
    

    void Start()
    {
       
         AddDataInDictionary();
       

    }

    // Update is called once per frame
    void Update()
    {
    }



    public void PrinttoTextField()
    {
        resultField.text = string.Empty + result;
    }

    public void PrintToBillAmount()
    {
        billAmount.text = "Bill:" + storedValue;
    }


    public void PrintBillAmountPos()
    {
        billAmountPos.text = storedValue + "$";
    }



    //Clear the data
    public void ClearResult()
    {
        UIController.instance.ButtonTapAudioPlay();
        // Passing true makes every calculator button interactable again.
        DisableAllButton(true);
        controlDecimal = false;
        controlClearData = false;
        controlAdd = false;
        controlSubtract = false;
        result = 0;
        multiplyer = 1;
        PrinttoTextField();
        // Restarts the guided sequence, and Check puts the hand back over the first expected key.
        // storedValue is kept.
        controlCounter = 0;
        Check(controlCounter);
    }
    //Save the operation
    // 1 = Add, 2 = subtract, 3 = Multiply, 4 = Division , 5 = Modulas, 6 = Sq, 7 = % 
    public void SaveOperation(int i)
    {
        SoundManager.instance.CalculatorAndCreditButtonSound();
        // Every operator press counts as "+" when it is checked against the expected key sequence.
        numberpressed = "+";
        Debug.Log("NumberPressed"+ numberpressed);
        NumberPressedOrNot();
       
        if (controlAdd == false)
        {
            

            if (i == 1)
            {
                if(controlall == false)
                {
                    storedValue += result;
                    PrintToBillAmount();
                    PrintBillAmountPos();
                    // Called before result is zeroed below, because it compares the amount just
                    // entered against the price.
                    PressAddAfterPressString();
                }
                else
                {
                    controlall = false;
                    storedValue =  result;
                }
            }

            if (i == 2)
            {
                if (controlall == false)
                {
                    storedValue -= result;
                }
                else
                {
                    controlall = false;
                    storedValue = result;
                }
            }

            
            controlAdd = true;
            controlDecimal = false;
            operation = i;
           
            result = 0;
            multiplyer = 1;
        }

        result = 0;
        resultField.text = string.Empty + result;

    }



    //Add Digit
    public void AddDigit(int d)
    {
        SoundManager.instance.CalculatorAndCreditButtonSound();

        numberpressed = d.ToString();

        if (controlClearData == false)
        {

            controlAdd = false;

            // A place value of 1 shifts the whole part left: a result of 4 followed by 7 gives 47.
            if (multiplyer == 1)
            {
                result *= 10;
                result += d;

            }
            else
            {
                // After the point, 4.7 followed by 5 adds 5 × 0.01. Formatting with "000.00" and
                // parsing again rounds to two decimals, which also removes the error carried by
                // the float literal 0.1f.
                result += d * multiplyer;
                multiplyer /= 10;
                result = double.Parse(result.ToString("000.00"));
            }

            PrinttoTextField();



        }
        else
        {
            controlClearData = false;
            // Resets the entry and the guided sequence before this digit is entered, so it is
            // checked as the first expected key.
            ClearResult();


            if (multiplyer == 1)
            {
                result *= 10;
                result += d;

            }
            else
            {
                result += d * multiplyer;
                multiplyer /= 10;
                result = double.Parse(result.ToString("000.00"));
            }


            PrinttoTextField();
        }

        NumberPressedOrNot();
        
    }
    //Multiplyer
    public void SetMultiPlyer()
    {

        // Allows only one decimal point per number. The point is added to the display directly,
        // because result does not change until a digit follows.
        if(controlDecimal == false)
        {
            resultField.text += ".";
            SoundManager.instance.CalculatorAndCreditButtonSound();

            controlDecimal = true;
            numberpressed = ".";
            Debug.Log("NumberPressed" + numberpressed);
            NumberPressedOrNot();
            multiplyer = 0.1f;
        }
        
    }
    //Save
    public void SavedToMemory()
    {
        memoryValue = result;
    }
    //Write
    public void WriteToMemory()
    {
        result = memoryValue;
        PrinttoTextField();
    }
    //Clear Memory
    public void ClearMemory()
    {
        memoryValue = 0;
    }
    // Method to update the check the numbers negative/positive
    public void NegativePositive()
    {
        result *= -1;
        PrinttoTextField();
    }


    //METHOD TO Get the Result
    // 1 = Add, 2 = subtract, 3 = Multiply, 4 = Division , 5 = Modulas, 6 = Sq, 7 = % 
    public void GetResult()
    {
       
        // The following flags make the next operator start from this answer and the next digit
        // start a fresh entry.
        controlall = true;
        controlClearData = true;
        controlAdd = false;
        controlDecimal = false;


        switch (operation)
        {
            // Example: storedValue 3 with result 4 gives 7. Cases 6 and 7 use only storedValue.
            // Dividing by zero with doubles gives infinity or NaN rather than an exception.
            case 1:
                result = storedValue + result;
                storeAmount += result;
                break;
            case 2:
                result = storedValue - result;
                break;
            case 3:
                result = storedValue * result;
                break;
            case 4:
                result = storedValue / result;
                break;
            case 5:
                result = storedValue % result;
                break;
            case 6:
                result = (Math.Sqrt(storedValue));
                break;
            case 7:
                result = storedValue / 100;
                break;
            default:
                break;
        }
        operation = 0;
        multiplyer = 1;
        // The answer becomes the left operand of any following operation.
        storedValue = result;
        PrinttoTextField();

    }
    void AddDataInDictionary()
    {
        // The keys are the characters that can appear in storeprice, plus "Clear".
        calculatorPos.Add("1", new Vector3(-156f, 68f, 0f));
        calculatorPos.Add("2", new Vector3(-54.7f, 68f, 2f));
        calculatorPos.Add("3", new Vector3(48.6f, 68f, 0f));
        calculatorPos.Add("4", new Vector3(-158f, -17f, 0f));
        calculatorPos.Add("5", new Vector3(-56f, -17f, 0f));
        calculatorPos.Add("6", new Vector3(48f, -17f, 0f));
        calculatorPos.Add("7", new Vector3(-158f, -98f, 0f));
        calculatorPos.Add("8", new Vector3(-54f, -96f, 0f));
        calculatorPos.Add("9", new Vector3(47f, -96f, 0f));
        calculatorPos.Add("0", new Vector3(-158f, -178f, 0f));
        calculatorPos.Add("+", new Vector3(150f, 68f, 0f));
        calculatorPos.Add("Clear", new Vector3(-31f, -175f, 15f));
        calculatorPos.Add(".",  new Vector3(150.3f, -96.7f, 15f));
    }

    //Price to String
    public void PriceInitialize()
    {
        if(GameManager.instance.storeItemGameObj != null)
        {
            Debug.Log("name of Storegame obj:" + GameManager.instance.storeItemGameObj);
            // The price text loses its final character and gains "+": "4.75$" gives the key
            // sequence 4, ., 7, 5, +.
            value = GameManager.instance.storeItemGameObj.GetComponent<Item>().priceText.text;
            value = value.Substring(0, value.Length - 1);
            storeItemPrice = value + "+";
        }
       
        // With no stored item, the key sequence is rebuilt from the previous storeItemPrice.
        storeprice = storeItemPrice.ToCharArray();


       
    }

    public void Check(int index)
    {
        

        if (controlCounter < storeprice.Length)
        {
            // The index argument is replaced by controlCounter. Once the counter passes the end of
            // the sequence, the hand stays where it was.
            index = controlCounter;
            foreach (KeyValuePair<string, Vector3> item in calculatorPos)
            {

                if (item.Key == storeprice[index].ToString())
                {
                    Debug.Log("Item Number" + item.Key + "Vector3 position:....." + item.Value);

                    // Places the hand 35 units below the button's position.
                    hand.GetComponent<Image>().transform.localPosition = new Vector3(item.Value.x, item.Value.y - 35, item.Value.z);
                    hand.SetActive(true);
                    calculatorPopup.SetActive(true);
                }
            }

            
        }
    }

    void NumberPressedOrNot()
    {

        if (controlCounter < storeprice.Length)
        {
            // Keys are compared as strings, so numberpressed must be one character long to match.
            if (storeprice[controlCounter].ToString() == numberpressed)
            {
                controlCounter++;
                Check(controlCounter);
            }
            else
            {
                Debug.Log("Wrong Text Entered");
                resultField.text = "Wrong Amount Entered";
                controlClearData = true;
                // Blocking both digits and operators until Clear is pressed keeps the wrong amount
                // out of storedValue.
                controlAdd = true;               
                DisableAllButton(false);

                //Show the tutorial of Clear
                foreach (KeyValuePair<string, Vector3> item in calculatorPos)
                {

                    if (item.Key == "Clear")
                    {
                        Debug.Log("VEctor3 position:....." + item.Value);

                        hand.GetComponent<Image>().transform.localPosition = new Vector3(item.Value.x, item.Value.y - 35, item.Value.z);
                        hand.SetActive(true);
                        calculatorPopup.SetActive(true);
                    }
                }

                

    
            }
        }
        
    }

    public void DisableAllButton(bool status)
    {
  
        for (int i = 0; i < allCal_Button.Length; i++)
        {
           
            allCal_Button[i].GetComponent<Button>().interactable = status;
        }
    }

    public void PressAddAfterPressString()
    {
       
        // The entered amount must print exactly like the price text without its suffix for the
        // step to count as done.
        if(result.ToString() == value)
        {
            Debug.Log("Pressed +");
            hand.SetActive(false);
            calculatorPopup.SetActive(false);
            DisableAllButton(false);
            // Re-enabling the item's collider and starting the bag movement return play to
            // GameManager.
            GameManager.instance.storeItemGameObj.GetComponent<Collider2D>().enabled = true;

            StartCoroutine(GameManager.instance.BagLerpingPosition(GameManager.instance.bag,new Vector3(5.2f, 1.8f, 0f),0.2f));

            GameManager.instance.calculatorhand.SetActive(true);
            clearButton.GetComponent<Button>().interactable = false;
        }
        else
        {
            // A wrong total leaves only Clear available.
            clearButton.GetComponent<Button>().interactable = true;
        }
    }

    //Reset All Text For a New Store Values
    public void ResetAllText()
    {
        // Clears the values and the displays for a new store visit, but the guided key sequence is
        // not reset.
        result = 0;
        resultField.text = string.Empty + result;

        storedValue = 0;
        billAmount.text = "Bill:" + storedValue;
        billAmountPos.text = storedValue + "$";
    }
   
}
