using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows up to three stars for one level button from its saved count.
/// </summary>
public class StarCounter : MonoBehaviour
{
	public int thisLevelTotalCount;
	public Image firstStar;
	public Image secondStar;
	public Image thirdStar;
	public Sprite fullStar;

	
	private void OnEnable()
	{
		/* if 5 level complete on than first star will be full, if 10 level complete on than second star will be full and like this*/
		string[] gameobjName = gameObject.name.Split('_');
		// The object name must contain an underscore; the part after the first one picks the saved
		// key, and a missing key counts as 0.
		thisLevelTotalCount = PlayerPrefs.GetInt("LevelButton_" + gameobjName[1], 0);
		LevelStar();
		GameManager.instance.UnlockLevel();

	}


	private void LevelStar()
	{

		// Thresholds are 5, 10 and 15; for example, a count of 12 fills the first two stars. Stars
		// are only ever filled here, never emptied.
		if (thisLevelTotalCount >= 5)
		{
			firstStar.GetComponent<Image>().sprite = fullStar;

		}

		if (thisLevelTotalCount >= 10)
		{
			secondStar.GetComponent<Image>().sprite = fullStar;
		}

		if (thisLevelTotalCount >= 15)
		{
			thirdStar.GetComponent<Image>().sprite = fullStar;
		}
	}




}
