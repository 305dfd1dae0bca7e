/*
 * Runs the menu canvas as a single object that survives scene loads. On Awake it stores each
 * direct child of its RectTransform in dscreens, keyed by name, and keeps only the first instance.
 * Screens change by hiding every entry with DisableAllScreens and then turning on one named page.
 * The play, home and level-selection handlers also switch banner and native ads through
 * Admob.Instance. The static soundEnable and musicEnable flags choose the toggle sprites and
 * decide whether the tap sound plays.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.Assertions;
using GoogleMobileAds;
using GoogleMobileAds.Api;

/// <summary>
/// Controller for home scene.
/// </summary>
/// 
public class UIController : MonoBehaviour
{
	[Header("MOreAppsUrl")]
	[Space(3)]
	public string moreAppsUrl;

	[Header("Sound On OFF Sprite")]
	[Space(3)]
	public Sprite SoundOn;
	public Sprite SoundOff;

	[Space(3)]
	[Header("Music On Off Sprite")]
	public Sprite Musicon;
	public Sprite MusicOff;

	public GameObject soundOnOff;
	Image soundButtonImage;

	Image musicbuttonImage;
	public GameObject musicOnOff;

	public AudioClip buttonTapAudioClip;
	AudioSource buttonTapAudio;
	/// <summary>
	/// Static, so one value is shared across scenes and other classes; the sprite loaders and
	/// ButtonTapAudioPlay read it.
	/// </summary>
	public static bool soundEnable;
	public static bool musicEnable;
	public bool controlDataTimeData;

	/// <summary>
	/// Screens dictionary and its corresponding 
	/// visibility identifier strings
	/// </summary>
	public Dictionary<string, GameObject> dscreens =
		new Dictionary<string, GameObject>();
	public static UIController instance = null;

	// Use this for initialization
	void Awake()
	{
		buttonTapAudio = gameObject.AddComponent<AudioSource>();
		buttonTapAudio.clip = buttonTapAudioClip;

		// Only direct children are indexed, keyed by GameObject name; two children with the same
		// name make Dictionary.Add throw, and renaming a child makes lookups such as
		// dscreens["LevelSelectionPage"] throw KeyNotFoundException.
		foreach (Transform t in GetComponent<RectTransform>())
		{
			dscreens.Add(t.name, t.gameObject);
		}

		// A later copy destroys its whole GameObject and returns before DontDestroyOnLoad and the
		// ad calls, so those run only for the surviving instance.
		if (instance == null)
		{

			//if not, set instance to this
			instance = this;
		}
		//If instance already exists and it's not this:
		else
		{

			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a UIController.
			Destroy(gameObject);
			return;
		}

		//Sets this to not be destroyed when reloading scene
		DontDestroyOnLoad(gameObject);

		if (Admob.Instance != null)
		{
			Admob.Instance.ShowHideBanner();
			Admob.Instance.showNativeBanner(AdPosition.Bottom);
		}
	}
	void OnEnable()
    {
		controlDataTimeData = false;
    }
	// Use this for initialization
	void Start()
	{

		GameManager.instance.gamePlayPage.SetActive(false);

		Input.multiTouchEnabled = false; // Disable Multi Touch

		// Both sprite loaders write straight to these Image references, so they must be cached
		// before the loaders are called.
		soundButtonImage = soundOnOff.GetComponent<Image>();
		musicbuttonImage = musicOnOff.GetComponent<Image>();

		loadDefaultImage();
		MusicloadDefaultImage();

	}

	// Update is called once per frame
	void Update()
	{
		//**QUIT APP USING BACK BUTTON ON ANDROID**
		if (Input.GetKey(KeyCode.Escape))
		{
			// GetKey stays true every frame the key is held, and Android reports its back button
			// as Escape; the app quits only when the first active child is MainMenuPage.
			string currentpage = GetCurrentVisiblePage();
			if (currentpage.Equals("MainMenuPage"))
			{
				Debug.Log("Hello...");
				Application.Quit();
			}
		}
	}

	/// <summary>
	/// Checks children in sibling order and returns the first whose own activeSelf flag is set, or
	/// null when all are hidden; with a popup active, the answer is whichever comes first in the
	/// hierarchy.
	/// </summary>
	public string GetCurrentVisiblePage()
	{
		RectTransform p = GetComponent<RectTransform>();
		for (int i = 0; i < p.childCount; i++)
		{
			if (p.GetChild(i).gameObject.activeSelf)
			{
				return (p.GetChild(i).gameObject.name);
			}
		}
		return null;
	}

	public void More_Apps_Button_Clicked()
	{
		 ButtonTapAudioPlay();
		Application.OpenURL(moreAppsUrl);
	}

	/// <summary>
	/// / * * * It is load Sound on or off image */* * * *
	/// </summary>
	public void loadDefaultImage()
	{
		if (soundEnable == true)
		{
			soundButtonImage.sprite = SoundOn;

		}
		else
		{
			soundButtonImage.sprite = SoundOff;
		}
	}

	/// <summary>
	/// / * * * It is load Music on or off image */* * * *
	/// </summary>
	public void MusicloadDefaultImage()
	{
		if (musicEnable == true)
		{
			musicbuttonImage.sprite = Musicon;
		}
		else
		{
			musicbuttonImage.sprite = MusicOff;
		}
	}

	/// <summary>
	/// / * * * It is Sound on and off function */* * * *
	/// </summary>
	public void SoundOnOffClick()
	{
		// The tap sound plays first, then the sprite flips to the opposite of the current
		// soundEnable value and the background audio is paused or resumed to match.
		ButtonTapAudioPlay();
		if (soundEnable == true)
		{
			soundButtonImage.sprite = SoundOff;
			BackGroundAudioloop.Instance.PauseBGSound();
		}
		else
		{
			soundButtonImage.sprite = SoundOn;
			BackGroundAudioloop.Instance.PlayBGSound();
		}
	}

	/// <summary>
	///  / * * * It is Music on and off function */* * * *
	///   </summary>
	public void MusicOnOffClick()
	{
		ButtonTapAudioPlay();
		if (musicEnable == true)
		{
			musicbuttonImage.sprite = MusicOff;
			BackGroundAudioloop.Instance.PauseMusicBGSound();
		}
		else
		{
			musicbuttonImage.sprite = Musicon;
			BackGroundAudioloop.Instance.PlayMusicBGSound();
		}

	}

	/// <summary>
	/// / * * * It is Button Tap Audio Play function */* * * *
	/// </summary>
	public void ButtonTapAudioPlay()
	{

		if (soundEnable == true && !buttonTapAudio.isPlaying)
		{
			buttonTapAudio.Play();
		}
	}
	
	public void DisableAllScreens()
	{
		foreach (KeyValuePair<string, GameObject> item in dscreens)
		{
			dscreens[item.Key].SetActive(false);
		}
	}

	public void PlayButtonClick()
	{
		ButtonTapAudioPlay();
		DisableAllScreens();
		dscreens["LevelSelectionPage"].SetActive(true);
		Admob.Instance.ShowHideBanner();
		Admob.Instance.hideNativeBanner(AdPosition.Bottom);
	}

	public void TargetPagePlay_Button()
    {
		if (GameManager.instance != null)
		{
			GameManager.instance.barcodeScannerHand.SetActive(false);
			GameManager.instance.calculatorhand.SetActive(false);
		}
		ButtonTapAudioPlay();
		// int.Parse throws FormatException on non-numeric text. With 5 bags required: 6 bags
		// starts play; 3 bags and 10 coins opens InsufficientBagsPopUp; 0 bags and 0 coins skips
		// both branches and falls through to the InsufficientBagsAndCoin check below.
		if (int.Parse(GameManager.instance.target_Page_no_of_Bags.text) >= int.Parse(GameManager.instance.target_Page_Required_Bag.text))
		{
			instance.DisableAllScreens();
			dscreens["GamePlay"].SetActive(true);
			GameManager.instance.gamePlayPage.SetActive(true);
			GameManager.instance.TargetPagePlayButtonClick();
			Admob.Instance.hideNativeBanner(AdPosition.Top);
			Admob.Instance.ShowBannerAd();	
		}
		else if(int.Parse(GameManager.instance.target_Page_No_CoinText.text) != 0)
		{
			Debug.Log("Insufficient Amount Of Bags");
			instance.dscreens["InsufficientBagsPopUp"].SetActive(true);
		}
		if(int.Parse(GameManager.instance.target_Page_no_of_Bags.text) == 0 && int.Parse(GameManager.instance.target_Page_No_CoinText.text) == 0)
		{
			dscreens["InsufficientBagsAndCoin"].SetActive(true);
		}

		// Calculator or Barcode Scanner Checker
		if (GameManager.instance.levelCounter == 0 || GameManager.instance.levelCounter == 1)
			{
						GameManager.instance.calculator.SetActive(true);
						GameManager.instance.barcodeScanner.SetActive(false);
			}
			
			if (GameManager.instance.levelCounter > 1 && GameManager.instance.levelCounter <= 7)
			{
						GameManager.instance.calculator.SetActive(false);
						GameManager.instance.barcodeScanner.SetActive(true);
			}

			if (GameManager.instance.levelCounter > 7)
			{
			 GameManager.instance.calculator.SetActive(true);
             GameManager.instance.barcodeScanner.SetActive(false);
            }
	}

	public void InsufficientBagsPopupCrossButton()
    {
		ButtonTapAudioPlay();
		instance.dscreens["InsufficientBagsPopUp"].SetActive(false);
	}

	public void SufficientBagsPopUpCrossButton()
    {
		ButtonTapAudioPlay();
		dscreens["SufficientBagsPopUp"].SetActive(false);
	}

	public void InsufficientBagsAndCoin()
    {
		ButtonTapAudioPlay();
		dscreens["InsufficientBagsAndCoin"].SetActive(false);
		GameDatabase.instance.ButtonPressed();
	}

	public void InsufficientCoinOkButton()
    {
		ButtonTapAudioPlay();
		instance.dscreens["InsufficientCoin"].SetActive(false);
	}

	 public void TargetPageBagButtonClick()
    {
		ButtonTapAudioPlay();
		GameManager.instance.BagButtonClick();
	}

    public void TargetPageLevelSelectionButtonClick()
    {
		ButtonTapAudioPlay();
		DisableAllScreens();
		dscreens["LevelSelectionPage"].SetActive(true);
	}

	public void PauseButton_Click()
	{
		ButtonTapAudioPlay();
		// A time scale of 0 halts time-scaled updates until it is set back to 1, as each
		// WinPageController button does.
		Time.timeScale = 0;
		GameManager.instance.allPage[0].SetActive (true);
	}

	public void LevelSelectionHomeButton()
    {
		ButtonTapAudioPlay();
		DisableAllScreens();
		dscreens["MainMenuPage"].SetActive(true);
		// Restores the bottom native banner that PlayButtonClick hid.
		Admob.Instance.ShowHideBanner();
		Admob.Instance.showNativeBanner(AdPosition.Bottom);
	}
}
