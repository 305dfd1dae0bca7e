/*
 * Gives each shop item its price. On every enable, ChooseItemPrice looks up the GameConstant value
 * for the item's itemname and writes it both to the floating price label and to the public price
 * field. The enum value set in the inspector is the only input that picks the price.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    /// <summary>
    /// Unity serializes enum fields by their numeric values, so inserting a member anywhere but the
    /// end shifts the item assigned on every existing object.
    /// </summary>
    public enum ItemName { NONE,AEROPLANE,BANANA,BIG_HONEY,BISCUIT_B,BISCUIT_R,BUNNY,BUTTER,CABBAGE,CARROT
                            ,CAT,CHIPS,COLOR_BALL,DRINKS,FOOTBALL,GREEN_CAPSI,KETCHUP,KETCHUP_POUCH,LEMON_ENERGY_DRINK,MONKEY
                            ,OIL,POTATOES ,PUMPKIN,SMALL_HONEY,STRAWBERRY_MILK,TOMATO,WATERMELON,YELLOW_CAPSI};
    /// <summary>
    /// Must be assigned: each branch writes the text first, so a null label throws before price is
    /// set.
    /// </summary>
    public TextMesh priceText;
    /// <summary>
    /// Any value typed in the inspector is overwritten on enable for every name that has a branch.
    /// </summary>
    public float price;
    public ItemName itemname;
    /// <summary>
    /// Running on every enable rather than once at Start means a reactivated item picks up the
    /// current constants again.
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
        // NONE has no branch and the chain has no final else, so a NONE item keeps its inspector
        // price and its label text.
        if (itemname == ItemName.AEROPLANE)               //Warning--per item price chnage
        {
            priceText.text = GameConstant.AEROPLANE_PRICE.ToString() + "$";
            price = GameConstant.AEROPLANE_PRICE;
        }
        else if (itemname == ItemName.BANANA)
        {
            priceText.text = GameConstant.BANANA_PRICE.ToString() + "$";
            price = GameConstant.BANANA_PRICE;
        }
        else if (itemname == ItemName.BIG_HONEY)
        {
            priceText.text = GameConstant.BIG_HONEY_PRICE.ToString() + "$";
            price = GameConstant.BIG_HONEY_PRICE;
        }
        else if (itemname == ItemName.BISCUIT_B)
        {
            priceText.text = GameConstant.BISCUIT_B_PRICE.ToString() + "$";
            price = GameConstant.BISCUIT_B_PRICE;
        }
        else if (itemname == ItemName.BISCUIT_R)
        {
            priceText.text = GameConstant.BISCUIT_R_PRICE.ToString() + "$";
            price = GameConstant.BISCUIT_R_PRICE;
        }
        else if (itemname == ItemName.BUNNY)
        {
            priceText.text = GameConstant.BUNNY_PRICE.ToString() + "$";
            price = GameConstant.BUNNY_PRICE;
        }
        else if (itemname == ItemName.BUTTER)
        {
            priceText.text = GameConstant.BUTTER_PRICE.ToString() + "$";
            price = GameConstant.BUTTER_PRICE;
        }
        else if (itemname == ItemName.CABBAGE)
        {
            priceText.text = GameConstant.CABBAGE_PRICE.ToString() + "$";
            price = GameConstant.CABBAGE_PRICE;
        }
        else if (itemname == ItemName.CARROT)
        {
            priceText.text = GameConstant.CARROT_PRICE.ToString() + "$";
            price = GameConstant.CARROT_PRICE;
        }
        else if (itemname == ItemName.CAT)
        {
            priceText.text = GameConstant.CAT_PRICE.ToString() + "$";
            price = GameConstant.CAT_PRICE;
        }
        else if (itemname == ItemName.CHIPS)
        {
            priceText.text = GameConstant.CHIPS_PRICE.ToString() + "$";
            price = GameConstant.CHIPS_PRICE;
        }
        else if (itemname == ItemName.COLOR_BALL)
        {
            priceText.text = GameConstant.COLOR_BALL_PRICE.ToString() + "$";
            price = GameConstant.COLOR_BALL_PRICE;
        }
        else if (itemname == ItemName.DRINKS)
        {
            priceText.text = GameConstant.DRINKS_PRICE.ToString() + "$";
            price = GameConstant.DRINKS_PRICE;
        }
        else if (itemname == ItemName.FOOTBALL)
        {
            priceText.text = GameConstant.FOOTBALL_PRICE.ToString() + "$";
            price = GameConstant.FOOTBALL_PRICE;
        }
        else if (itemname == ItemName.GREEN_CAPSI)
        {
            priceText.text = GameConstant.GREEN_CAPSI_PRICE.ToString() + "$";
            price = GameConstant.GREEN_CAPSI_PRICE;
        }
        else if (itemname == ItemName.KETCHUP)
        {
            // KETCHUP and KETCHUP_POUCH read the KETCH_UP constants, which are spelled differently
            // from the enum members, so a search by enum name will not find them.
            priceText.text = GameConstant.KETCH_UP_PRICE.ToString() + "$";
            price = GameConstant.KETCH_UP_PRICE;
        }
        else if (itemname == ItemName.KETCHUP_POUCH)
        {
            priceText.text = GameConstant.KETCH_UP_POUCH_PRICE.ToString() + "$";
            price = GameConstant.KETCH_UP_POUCH_PRICE;
        }
        else if (itemname == ItemName.LEMON_ENERGY_DRINK)
        {
            priceText.text = GameConstant.LEMON_ENERGY_DRINK_PRICE.ToString() + "$";
            price = GameConstant.LEMON_ENERGY_DRINK_PRICE;
        }
        else if (itemname == ItemName.MONKEY)
        {
            priceText.text = GameConstant.MONKEY_PRICE.ToString() + "$";
            price = GameConstant.MONKEY_PRICE;
        }
        else if (itemname == ItemName.OIL)
        {
            priceText.text = GameConstant.OIL_PRICE.ToString() + "$";
            price = GameConstant.OIL_PRICE;
        }
        else if (itemname == ItemName.POTATOES)
        {
            priceText.text = GameConstant.POTATOES_PRICE.ToString() + "$";
            price = GameConstant.POTATOES_PRICE;
        }
        else if (itemname == ItemName.PUMPKIN)
        {
            priceText.text = GameConstant.PUMPKIN_PRICE.ToString() + "$";
            price = GameConstant.PUMPKIN_PRICE;
        }
        else if (itemname == ItemName.SMALL_HONEY)
        {
            priceText.text = GameConstant.SMALL_HONEY_PRICE.ToString() + "$";
            price = GameConstant.SMALL_HONEY_PRICE;
        }
        else if (itemname == ItemName.STRAWBERRY_MILK)
        {
            priceText.text = GameConstant.STRAWBERRY_MILK_PRICE.ToString() + "$";
            price = GameConstant.STRAWBERRY_MILK_PRICE;
        }
        else if (itemname == ItemName.TOMATO)
        {
            priceText.text = GameConstant.TOMATO_PRICE.ToString() + "$";
            price = GameConstant.TOMATO_PRICE;
        }
        else if (itemname == ItemName.WATERMELON)
        {
            priceText.text = GameConstant.WATERMELON_PRICE.ToString() + "$";
            price = GameConstant.WATERMELON_PRICE;
        }
        else if (itemname == ItemName.YELLOW_CAPSI)
        {
            // Each name matches at most one branch, so the order of the chain does not change the
            // result.
            priceText.text = GameConstant.YELLOW_CAPSI_PRICE.ToString() + "$";
            price = GameConstant.YELLOW_CAPSI_PRICE;
        }
    }
}
