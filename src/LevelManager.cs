using UnityEngine;

/// <summary>
/// Keeps the per-level spawn counters and picks random items and customers so that the same index
/// never appears twice in a row.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public GameObject[] level1_item;// 1st level item
	public GameObject[] level2_item;//2nd level item
	public GameObject[] level3_item;//3rd level item
	public GameObject[] level4_item;//4th level item
	public GameObject[] level5_item;//5th level item
	public GameObject[] level6_item;//6th level item
	public GameObject[] level7_item;//7th level item
	public GameObject[] level8_item;//8th level item
	public GameObject[] level9_item;//9th level item
	public GameObject[] level10_item;//10th level item
	public GameObject[] character; //use for randomly instantiate character after character gone

	public int noOfItemCome;//No of item instantiate in one level
	public int noOfCharactersCome; //No of character come in one level 
	private int previousItemRandomNumber;//Previous Item Number
	private int previousCharacterRandomNumber;//Previous Character Number
	private int currentItemRandomNumber;// Current Item number
	private int currentCharacterRandomNumber; // Current Character Number

	public static LevelManager instance; // Declare LevelManager  instance 
	 
  /* Make singleton instance*/
	private void Awake()
	{
		// The first instance survives scene loads; any later copy destroys itself, so the counters
		// below persist across scenes.
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
	}

	private void OnEnable()
	{
		// Counters reset whenever this component is re-enabled, not only at start.
		noOfItemCome = 0; // Initilaly no of item value is 0
		noOfCharactersCome = 0;// Initially no of character value is 0
	}
	

	public void InstantiateLevelItems(int noOfCharacters, int noOfItems,GameObject[] levelitem)
	{     

		// Uses != rather than <, so a counter already past noOfItems keeps spawning instead of
		// ending the customer's turn.
		if (noOfItemCome != noOfItems)
		{   

			noOfItemCome++;//Increase the value
			// Remember the last index so the loop below can reroll until it differs.
			previousItemRandomNumber = currentItemRandomNumber;

			/* RandomNumber never same for eg:if previousItemRandom number is 2 then also current randomeNumber is 2 then it's not possible */
			while (previousItemRandomNumber == currentItemRandomNumber)
			{       
				// Range(0, 3) returns 0, 1 or 2 only, so each level array needs at least three
				// items; with a single possible value this loop would never end.
				currentItemRandomNumber = Random.Range(0, 3); // 3 item for each level
			}
			
			GameManager.instance.storeItemGameObj = Instantiate(levelitem[currentItemRandomNumber], new Vector3(-10.6f, -2.67f, 0), Quaternion.identity);// Instantiate Item 
		}
		else
		{
			Debug.Log("Completed All Item");
			// Once the item quota is reached, no item is spawned and the current customer moves on
			// to paying.
			GameManager.instance.storeCharacterGameobj.GetComponent<ControlCharacterPatience>().CharacterSpriteAfterPayment();// After Payment Character look down and come again 

		}

	}

	public void InstantiateCharacter(int noOfCharacters, GameObject[] character)
	{   
		
		// When the customer quota is reached this does nothing, so the caller must handle level
		// end.
		if (noOfCharactersCome != noOfCharacters)
		{   
			noOfCharactersCome++;// Increase the Character Value 
			previousCharacterRandomNumber = currentCharacterRandomNumber;
			
			/* RandomNumber never same for eg:if previousCharacterRandom number is 2 then also current randomeNumber is 2 then it's not possible */
			while (previousCharacterRandomNumber == currentCharacterRandomNumber)
			{   
				// Range(0, 4) gives 0 to 3, so the character array needs at least four entries.
				currentCharacterRandomNumber = Random.Range(0,4);
			}
			
			Debug.Log("Current Random Number" + currentCharacterRandomNumber);
			GameManager.instance.storeCharacterGameobj = Instantiate(character[currentCharacterRandomNumber], new Vector3(-17.85f, -0.47f, 0), Quaternion.identity);           //Instantiate Character 
			Debug.Log("Character Gameobj Name" + GameManager.instance.storeCharacterGameobj.name); 

		}
	}
}
