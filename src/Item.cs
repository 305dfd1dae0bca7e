using UnityEngine;

/// <summary>
/// An item placed for checkout. It shows a price label and holds its price.
/// </summary>
public class Item : MonoBehaviour
{
    /// <summary>
    /// Prices are chosen by this enum in ChooseItemPrice. NONE matches no branch, so its label and
    /// price are left as set in the scene.
    /// </summary>
    public enum ItemName { NONE,AEROPLANE,BANANA,BIG_HONEY,BISCUIT_B,BISCUIT_R,BUNNY,BUTTER,CABBAGE,CARROT
                            ,CAT,CHIPS,COLOR_BALL,DRINKS,FOOTBALL,GREEN_CAPSI,KETCHUP,KETCHUP_POUCH,LEMON_ENERGY_DRINK,MONKEY
                            ,OIL,POTATOES ,PUMPKIN,SMALL_HONEY,STRAWBERRY_MILK,TOMATO,WATERMELON,YELLOW_CAPSI};
    public TextMesh priceText;
    public float price;
    public ItemName itemname;
    /// <summary>
    /// The price is reapplied every time the item is enabled, so pooled or re-enabled items refresh
    /// their label.
    /// </summary>
    void OnEnable()
    {
        ChooseItemPrice();
    }
    /// <summary>
    /// The label is the float formatted with the current culture plus "$", for example 16.5 shows
    /// as "16.5$". Each branch also sets the price field to the same value.
    /// </summary>
    public void ChooseItemPrice()
    {
        if (itemname == ItemName.AEROPLANE)               //Warning--per item price chnage
        {
            priceText.text = 20f.ToString()+"$";
            price = 20f;
        }
        else if (itemname == ItemName.BANANA)
        {
            priceText.text = 8f.ToString() + "$";
            price = 8f;
        }
        else if (itemname == ItemName.BIG_HONEY)
        {
            priceText.text = 28f.ToString() + "$";
            price = 28f;
        }
        else if (itemname == ItemName.BISCUIT_B)
        {
            priceText.text = 16.5f.ToString() + "$";
            price = 16.5f;
        }
        else if (itemname == ItemName.BISCUIT_R)
        {
            priceText.text = 20.5f.ToString() + "$";
            price = 20.5f;
        }
        else if (itemname == ItemName.BUNNY)
        {
            priceText.text = 13f.ToString() + "$";
            price = 13f;
        }
        else if (itemname == ItemName.BUTTER)
        {
            priceText.text = 18f.ToString() + "$";
            price = 18f;
        }
        else if (itemname == ItemName.CABBAGE)
        {
            priceText.text = 26.5f.ToString() + "$";
            price = 26.5f;
        }
        else if (itemname == ItemName.CARROT)
        {
            priceText.text = 15.75f.ToString() + "$";
            price = 15.75f;
        }
        else if (itemname == ItemName.CAT)
        {
            priceText.text = 35f.ToString() + "$";
            price = 35f;
        }
        else if (itemname == ItemName.CHIPS)
        {
            priceText.text = 10f.ToString() + "$";
            price = 10f;
        }
        else if (itemname == ItemName.COLOR_BALL)
        {
            priceText.text = 20f.ToString() + "$";
            price = 20f;
        }
        else if (itemname == ItemName.DRINKS)
        {
            priceText.text = 12.3f.ToString() + "$";
            price = 12.3f;
        }
        else if (itemname == ItemName.FOOTBALL)
        {
            priceText.text = 20.45f.ToString() + "$";
            price = 20.45f;
        }
        else if (itemname == ItemName.GREEN_CAPSI)
        {
            priceText.text = 2.5f.ToString() + "$";
            price = 2.5f;
        }
        else if (itemname == ItemName.KETCHUP)
        {
            priceText.text = 10f.ToString() + "$";
            price = 10f;
        }
        else if (itemname == ItemName.KETCHUP_POUCH)
        {
            priceText.text = 2.3f.ToString() + "$";
            price = 2.3f;
        }
        else if (itemname == ItemName.LEMON_ENERGY_DRINK)
        {
            priceText.text = 12.5f.ToString() + "$";
            price = 12.5f;
        }
        else if (itemname == ItemName.MONKEY)
        {
            priceText.text = 12.1f.ToString() + "$";
            price = 12.1f;
        }
        else if (itemname == ItemName.OIL)
        {
            priceText.text = 20.65f.ToString() + "$";
            price = 20.65f;
        }
        else if (itemname == ItemName.POTATOES)
        {
            priceText.text = 15.5f.ToString() + "$";
            price = 15.5f;
        }
        else if (itemname == ItemName.PUMPKIN)
        {
            priceText.text = 19.25f.ToString() + "$";
            price = 19.25f;
        }
        else if (itemname == ItemName.SMALL_HONEY)
        {
            priceText.text = 13.85f.ToString() + "$";
            price = 13.85f;
        }
        else if (itemname == ItemName.STRAWBERRY_MILK)
        {
            priceText.text = 12.09f.ToString() + "$";
            price = 12.09f;
        }
        else if (itemname == ItemName.TOMATO)
        {
            priceText.text = 16.15f.ToString() + "$";
            price = 16.15f;
        }
        else if (itemname == ItemName.WATERMELON)
        {
            priceText.text = 10.15f.ToString() + "$";
            price = 10.15f;
        }
        else if (itemname == ItemName.YELLOW_CAPSI)
        {
            priceText.text = 20.85f.ToString() + "$";
            price = 20.85f;
        }
    }
}
