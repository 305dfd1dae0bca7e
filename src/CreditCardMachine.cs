/*
 * Builds a typed amount digit by digit and checks it against the bill amount held by
 * BarcodeScanner.instance. SetMultiPlyer switches entry to fractional digits. Click_OK_Button
 * compares the shown text with the bill rounded to three decimals, then either flags success on
 * GameManager or shows a brief failure message. Click_Del_button and OnEnable reset the entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreditCardMachine : MonoBehaviour
{
    public Text resultField;
    private double result;
    public bool controlDecimal = false;
    private double multiplyer = 1;

    private void OnEnable()
    {
        controlDecimal = false;
        multiplyer = 1;
        result = 0;
        resultField.text = "" + result;
    }
    private void Start()
    {
    }
    private void Update()
    {
    }
    public void PrinttoTextField()
    {
        resultField.text = "" + result;
    }
    public void AddDigit(int d)
    {
        // Digits are accepted only while the shown text, point included, is at most nine
        // characters long.
        if (resultField.text.Length <= 9)
        {
            SoundManager.instance.CalculatorAndCreditButtonSound();
            // multiplyer stays 1 until the point is pressed, so whole digits shift the number
            // left: 12 followed by 3 gives 123.
            if (multiplyer == 1)
            {
                result *= 10;
                result += d;
            }
            else
            {
                // Each fractional digit is scaled by the current place value, so 12 with 5 at 0.1
                // gives 12.5 and the next place becomes 0.01. The three-decimal round trip hides
                // float error, since 0.1f is not exactly 0.1.
                result = result + (d * multiplyer);
                multiplyer /= 10;
                result = double.Parse(result.ToString("000.000"));
            }
            PrinttoTextField();
            Debug.Log("Length of the string:........." + resultField.text.Length);
        }
    }
    public void SetMultiPlyer()
    {
        if (controlDecimal == false)
        {
            resultField.text += ".";
            SoundManager.instance.CalculatorAndCreditButtonSound();
            controlDecimal = true;
            multiplyer = 0.1f;
        }
    }
    public void Click_OK_Button()
    {
        SoundManager.instance.CalculatorAndCreditButtonSound();

        BarcodeScanner.instance.storeBillAmountPos = double.Parse(BarcodeScanner.instance.storeBillAmountPos.ToString("000.000"));
        Debug.Log("BarCodeScanner:" + BarcodeScanner.instance.storeBillAmountPos.ToString());
        Debug.Log("Resultfield:" + resultField.text);
        // The match is on strings, so a trailing zero does no harm: typing 12.50 still shows 12.5.
        if (resultField.text == BarcodeScanner.instance.storeBillAmountPos.ToString())
        {
            Debug.Log("Success");
            GameManager.instance.creditCardMachineSuccess = true;
        }
        else
        {
            Debug.Log("Failed");
            // multiplyer is restored only after the half-second "Wrong Amount" message, in
            // CheckingFailed, which clears controlDecimal again for a point pressed meanwhile.
            controlDecimal = false;
            result = 0;
            StartCoroutine("CheckingFailed");
        }
    }
    IEnumerator CheckingFailed()
    {
        resultField.text = "Wrong Amount";
        yield return new WaitForSeconds(.5f);
        resultField.text = "" + result;
        multiplyer = 1;
        controlDecimal = false;
    }
    public void Click_Del_button()
    {
        controlDecimal = false;
        result = 0;
        resultField.text = "" + result;
        multiplyer = 1;

    }

}
