/*
 * Keeps one persistent sound player whose public methods each play a fixed clip on its own
 * AudioSource. Start builds those sources on this object from the assigned clips. Every play call
 * first checks the global UIController.soundEnable flag and whether that clip is already playing.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{   
	public AudioClip itemCome_AudioClip;
	public AudioSource itemCome_AudioSource;

	public AudioClip characterCome_AudioClip;
	public AudioSource characterCome_AudioSource;
	
	public AudioClip itemdestroy_AudioClip;
	public AudioSource itemdestroy_AudioSource;
	
	public AudioClip characterGone_AudioClip;
	public AudioSource characterGone_AudioSource;
	
	public AudioSource characterComeMan_AudioSource;
	public AudioClip charactercomeMan_AudioClip;
	
	public AudioSource characterGoneMan_AudioSource;
	public AudioClip characterGoneMan_AudioClip;
	
	public AudioClip button_AudioClip;
	public AudioSource button_AudioSource;
	
	public AudioSource clappSoundAudioSource;
	public AudioClip clappSoundAudioClip;

	/// <summary>
	/// Set by the first SoundManager to wake; other code reaches the sounds through it.
	/// </summary>
	public static SoundManager instance;

	/* Make Singleton Instance*/
	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			// A later copy, for example from reloading the scene that holds one, removes itself so
			// only the first instance plays.
			Destroy(gameObject);
			return;
		}
		// Placed after the early return so only the kept instance survives scene loads.
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Replaces any AudioSource set in the Inspector with a new one on this object; play methods
	/// called before Start runs use whatever the fields held.
	/// </summary>
	void Start()
	{  
		/* Concept add audio effect assign clip to source */

		itemCome_AudioSource = gameObject.AddComponent<AudioSource>();
		itemCome_AudioSource.clip = itemCome_AudioClip;

		characterCome_AudioSource = gameObject.AddComponent<AudioSource>();
		characterCome_AudioSource.clip = characterCome_AudioClip;

		itemdestroy_AudioSource = gameObject.AddComponent<AudioSource>();
		itemdestroy_AudioSource.clip = itemdestroy_AudioClip;

		characterGone_AudioSource = gameObject.AddComponent<AudioSource>();
		characterGone_AudioSource.clip = characterGone_AudioClip;

		characterComeMan_AudioSource = gameObject.AddComponent<AudioSource>();
		characterComeMan_AudioSource.clip = charactercomeMan_AudioClip;

		characterGoneMan_AudioSource = gameObject.AddComponent<AudioSource>();
		characterGoneMan_AudioSource.clip = characterGoneMan_AudioClip;

		button_AudioSource = gameObject.AddComponent<AudioSource>();
		button_AudioSource.clip = button_AudioClip;

		clappSoundAudioSource = gameObject.AddComponent<AudioSource>();
		clappSoundAudioSource.clip = clappSoundAudioClip;

	}

	
	void Update()
	{

	}

	
	public void ItemComeSound()
	{

		// Skipped while sound is off or the clip is still playing, so rapid repeat calls neither
		// restart nor stack it; the other play methods follow the same rule.
		if (UIController.soundEnable && !itemCome_AudioSource.isPlaying)
		{
			itemCome_AudioSource.Play(); // item come sound play
		}
	}
	public void CharaceterComeSound()
	{
		if (UIController.soundEnable && !characterCome_AudioSource.isPlaying)
		{
			characterCome_AudioSource.Play();// character come sound play
		}
	}

	public void ItemDestroySound()
	{
		if (UIController.soundEnable && !itemdestroy_AudioSource.isPlaying)
		{
			itemdestroy_AudioSource.Play();// item destroy sound play
		}
	}

	public void CharacterGoneSound()
	{ 
		if (UIController.soundEnable && !characterGone_AudioSource.isPlaying)
		{
			characterGone_AudioSource.Play();//// character gone sound play
		}
	}

	public void CalculatorAndCreditButtonSound()
	{ 
		if (UIController.soundEnable && !button_AudioSource.isPlaying)
		{
			// One source serves both calculator and card buttons, so a tap during an earlier tap's
			// sound stays silent.
			button_AudioSource.Play();// Calculator button click sound and creditcard button click sound 
		}
	}

	public void CharacterComeManHelloSound()
	{
		if (UIController.soundEnable && !characterComeMan_AudioSource.isPlaying)
		{
			characterComeMan_AudioSource.Play();// character man hello sound 
		}
	}

	
	public void CharacterGoneManThankYouSound()
	{
		if (UIController.soundEnable && !characterGoneMan_AudioSource.isPlaying)
		{
			characterGoneMan_AudioSource.Play();// character man thank you sound 
		}
	}


	public void ClappingSound()
	{
		if (UIController.soundEnable && !clappSoundAudioSource.isPlaying)
		{
			clappSoundAudioSource.Play();// character man gone clapping sound
		}
	}
}
