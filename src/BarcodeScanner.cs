/*
 * Keeps a running point-of-sale total of item prices. Each call reads the current store item's
 * price text from GameManager, adds it to the total and writes the total to GameManager's display,
 * and enabling the component resets the total to zero.
 */
using UnityEngine;

public class BarcodeScanner : MonoBehaviour
{
    public string itemPrice;
    public double billAmountPos;
    public double storeBillAmountPos;

    public static BarcodeScanner instance;
    // Use this for initialization
    void Awake()
    {
        instance = this;

    }

    private void OnEnable()
    {
        storeBillAmountPos = 0;
    }


    public void PosAmountCalculate()
    {
        itemPrice = GameManager.instance.storeItemGameObj.GetComponent<Item>().priceText.text;
        // Drops the trailing sign before parsing, so "2.50$" becomes 2.5, and a total of 1 then
        // shows "3.5$".
        itemPrice = itemPrice.Substring(0, itemPrice.Length - 1);
        billAmountPos =  double.Parse(itemPrice);
        Debug.Log("BillAmount POS:...................."+ itemPrice);
        storeBillAmountPos += billAmountPos;
        Debug.Log("Store BillAmount POS:...................." + storeBillAmountPos);
        GameManager.instance.billAmountPos.text = storeBillAmountPos + "$";
    }
}
