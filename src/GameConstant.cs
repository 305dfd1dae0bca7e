/*
 * Holds the game's tuning numbers as constants. These are a price for each display item and, per
 * level, the number of items, the number of characters and the patience meter delay in seconds.
 * Constants are read through the type itself. The singleton Awake only keeps a single GameConstant
 * object alive across scene loads.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour
{

    #region Display_Item 
    /// <summary>
    /// Prices are floats, so a value such as 12.09 is not held exactly in binary, and a sum of
    /// prices needs rounding before it is shown or compared as text.
    /// </summary>
    public const float AEROPLANE_PRICE = 20f;
    public const float BANANA_PRICE = 8f;
    public const float BIG_HONEY_PRICE = 28f;
    public const float BISCUIT_B_PRICE = 16.50f;
    public const float BISCUIT_R_PRICE = 20.5f;
    public const float BUNNY_PRICE = 13f;
    public const float BUTTER_PRICE = 18f;
    public const float CABBAGE_PRICE = 26.5f;
    public const float CARROT_PRICE = 15.75f;
    public const float CAT_PRICE = 35f;
    public const float CHIPS_PRICE = 10f;
    public const float COLOR_BALL_PRICE = 20f;
    public const float DRINKS_PRICE = 12.30f;
    public const float FOOTBALL_PRICE = 20.45f;
    public const float GREEN_CAPSI_PRICE = 2.50f;
    public const float KETCH_UP_PRICE = 10f;
    public const float KETCH_UP_POUCH_PRICE = 2.3f;
    public const float LEMON_ENERGY_DRINK_PRICE = 12.5f;
    public const float MONKEY_PRICE = 12.10f;
    public const float OIL_PRICE = 20.65f;
    public const float POTATOES_PRICE = 15.50f;
    public const float PUMPKIN_PRICE = 19.25f;
    public const float SMALL_HONEY_PRICE = 13.85f;
    public const float STRAWBERRY_MILK_PRICE = 12.09f;
    public const float TOMATO_PRICE = 16.15f;
    public const float WATERMELON_PRICE = 10.15f;
    public const float YELLOW_CAPSI_PRICE = 20.85f;


    #endregion
    #region Game_Behavior
    private const float dummy_Time = 100.0f;
    /// <summary>
    /// Levels run from 1 to 10, with one constant per level in each group, so adding a level means
    /// adding one to the item, character and patience groups alike.
    /// </summary>
    public const int NO_OF_ITEM_LEVEL1 = 3;
    public const int NO_OF_ITEM_LEVEL2 = 4;
    public const int NO_OF_ITEM_LEVEL3 = 3;
    public const int NO_OF_ITEM_LEVEL4 = 4;
    public const int NO_OF_ITEM_LEVEL5 = 4;
    public const int NO_OF_ITEM_LEVEL6 = 3;
    public const int NO_OF_ITEM_LEVEL7 = 4;
    public const int NO_OF_ITEM_LEVEL8 = 4;
    public const int NO_OF_ITEM_LEVEL9 = 5;
    public const int NO_OF_ITEM_LEVEL10 = 5;

    public const int NO_OF_CHARACTER_LEVEL1 = 1;
    public const int NO_OF_CHARACTER_LEVEL2 = 2;
    public const int NO_OF_CHARACTER_LEVEL3 = 3;
    public const int NO_OF_CHARACTER_LEVEL4 = 3;
    public const int NO_OF_CHARACTER_LEVEL5 = 4;
    public const int NO_OF_CHARACTER_LEVEL6 = 5;
    public const int NO_OF_CHARACTER_LEVEL7 = 5;
    public const int NO_OF_CHARACTER_LEVEL8 = 4;
    public const int NO_OF_CHARACTER_LEVEL9 = 5;
    public const int NO_OF_CHARACTER_LEVEL10 = 5;

    /// <summary>
    /// Patience delays are the seconds the meter takes to fill, per level; level 1 waits 40.5 and
    /// level 6 is the shortest at 25.
    /// </summary>
    public const float PATIENCE_ARROW_DELAY_TIME_LEVEL1 = 40.5f;
    public const float PATIENCE_ARROW_DELAY_TIME_LEVEL2 = 40f;
    public const float PATIENCE_ARROW_DELAY_TIME_LEVEL3 = 30f;
    public const float PATIENCE_ARROW_DELAY_TIME_LEVEL4 = 30f;
    public const float PATIENCE_ARROW_DELAY_TIME_LEVEL5 = 30f;
    public const float PATIENCE_ARROW_DELAY_TIME_LEVEL6 = 25f;
    public const float PATIENCE_ARROW_DELAY_TIME_LEVEL7 = 30f;
    public const float PATIENCE_ARROW_DELAY_TIME_LEVEL8 = 30f;
    public const float PATIENCE_ARROW_DELAY_TIME_LEVEL9 = 35.5f;
    public const float PATIENCE_ARROW_DELAY_TIME_LEVEL10 = 30f;
    #endregion

    public static GameConstant instance;
    /// <summary>
    /// The first GameConstant to wake becomes instance and survives scene loads. Any later copy,
    /// such as one in a reloaded scene, removes itself and returns before reaching
    /// DontDestroyOnLoad.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // Destroy takes the whole GameObject, so any other components on a duplicate go with
            // it.
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }

}
