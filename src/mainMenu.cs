/*
 * Main menu screen. Awake restores the sound, control and stats UI from PlayerPrefs and seeds
 * first-run defaults. Button handlers toggle sound and control mode, pick a level, and buy or
 * select jet paints; these persist as opentexture and selectedtexture prefs, which the swapTexture
 * component on root applies.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Audio;

public class mainMenu : MonoBehaviour {

	public Text modernWardestroyed;
	public Text modernWarscore;
	public Image soundOnOff;
	public Sprite soundOn;
	public Sprite soundOff;

	public Image controlsToggle;
	public Sprite accelOn;
	public Sprite accelOff;

	public AudioMixer master;

	public Sprite[] textureUnlocked;

	public GameObject warningPanel;

	GameObject preclose;


	public void loadLevel (string level)
	{


		Application.LoadLevel (level);
	}

	public void selectLevel (string level)
	{


		// The chosen level is kept in the level pref, which selectControls reads as its analytics
		// screen name.
		PlayerPrefs.SetString ("level", level);

		Application.LoadLevel ("loading2");
	}

	void Awake ()
	{

		warningPanel.SetActive (false);

		modernWardestroyed.text = "Destroyed: " + PlayerPrefs.GetInt ("gamekilled");
		modernWarscore.text = "Score: " + PlayerPrefs.GetInt ("gamescore");

		// A missing sound key counts as on, so a fresh install starts audible; the mixer's exposed
		// volume is set to 0 for on and -79 for off.
		if (PlayerPrefs.GetInt ("sound", 1) == 1) {

			soundOnOff.sprite = soundOn;
			master.SetFloat ("volume", 0);

		} else {

			soundOnOff.sprite = soundOff;
			master.SetFloat ("volume", -79);
		}




		if (controlsToggle != null) {

			// No default is given here, so an unset acceleration key shows the accelOff sprite;
			// selectControls writes this key.
			if (PlayerPrefs.GetInt ("acceleration") == 1) {

				controlsToggle.sprite = accelOn;


			} else {

				controlsToggle.sprite = accelOff;
			}
		}




		// GetInt returns 0 for an unset key, so this block runs once per install, after the UI
		// above is already set; its sound value matches the default assumed there.
		if (PlayerPrefs.GetInt ("firststart") == 0) {
			
			PlayerPrefs.SetInt ("firststart", 1);


			PlayerPrefs.SetInt ("sound", 1);
			PlayerPrefs.SetFloat ("AccelerationSensitivity", 5);
		}


		if (GoogleAnalytics.Instance) {


			GoogleAnalytics.Instance.LogScreen ("Main menu");
		}

		GameObject.Find ("textMoney").GetComponent<Text> ().text = string.Empty + PlayerPrefs.GetInt ("money");

		IAS_Manager.Instance.ResetBackscreenBanners ();

		IAS_Manager.Instance.ResetMainBanners ();


	}

	void Start ()
	{

		// Slot numbers are offset: opentexture1 unlocks the setTexture2 button with
		// textureUnlocked[0], and opentexture2 unlocks setTexture3 with textureUnlocked[1].
		if (PlayerPrefs.GetInt ("opentexture1") == 1)
			GameObject.Find ("setTexture2").GetComponent<Image> ().sprite = textureUnlocked [0];
		if (PlayerPrefs.GetInt ("opentexture2") == 1)
			GameObject.Find ("setTexture3").GetComponent<Image> ().sprite = textureUnlocked [1];

		preclose = GameObject.Find ("PreCloseScreen");

	}


	public void SoundToggle ()
	{

		// The current sprite serves as the toggle state, so it must agree with the sound pref, as
		// Awake ensures.
		if (soundOnOff.sprite == soundOn) {

			soundOnOff.sprite = soundOff;
			PlayerPrefs.SetInt ("sound", 0);
			master.SetFloat ("volume", -79);

		} else {

			soundOnOff.sprite = soundOn;
			PlayerPrefs.SetInt ("sound", 1);
			master.SetFloat ("volume", 0);
		}
	}

	public void ControlsToggle ()
	{

		// Uses the same sprite-as-state pattern as SoundToggle; unlike Awake, this assumes
		// controlsToggle is assigned.
		if (controlsToggle.sprite == accelOn) {

			controlsToggle.sprite = accelOff;
			PlayerPrefs.SetInt ("acceleration", 0);




		} else {

			controlsToggle.sprite = accelOn;
			PlayerPrefs.SetInt ("acceleration", 1);
		}
	}








	/// <summary>
	/// Number 1 costs 200 and any other number costs 400 and unlocks paint 2. For example, with 250
	/// money, buying paint 1 leaves 50, sets opentexture1 and then selects it.
	/// </summary>
	public void BuyTexture (int number)
	{

		if (number == 1) {

			if (PlayerPrefs.GetInt ("money") > 199) {

				PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") - 200);
				PlayerPrefs.SetInt ("opentexture1", 1);
				GameObject.Find ("tip").GetComponent<Text> ().text = "Jet paint bought!";
				GameObject.Find ("textMoney").GetComponent<Text> ().text = "Money : " + PlayerPrefs.GetInt ("money");

				selectTexture (1);


			} else {

				warningPanel.SetActive (true);

			}

			warningPanel.transform.Find ("Text").GetComponent<Text> ().text = "Not enough funds!    200 gold needed!";

		} else {

			if (PlayerPrefs.GetInt ("money") > 399) {
				
				PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") - 400);
				PlayerPrefs.SetInt ("opentexture2", 1);
				GameObject.Find ("tip").GetComponent<Text> ().text = "Jet paint bought!";
				GameObject.Find ("textMoney").GetComponent<Text> ().text = "Money : " + PlayerPrefs.GetInt ("money");

				selectTexture (2);


			} else {
				
				warningPanel.SetActive (true);

			}

			warningPanel.transform.Find ("Text").GetComponent<Text> ().text = "Not enough funds!    400 gold needed!";
		}

	}

	/// <summary>
	/// Refreshes the unlocked buttons first. Number 0 always selects; 1 and 2 select only when
	/// unlocked and otherwise try a purchase, which calls back here only after unlocking, so the
	/// recursion ends after one round.
	/// </summary>
	public void selectTexture (int number)
	{

		if (PlayerPrefs.GetInt ("opentexture1") == 1)
			GameObject.Find ("setTexture2").GetComponent<Image> ().sprite = textureUnlocked [0];
		if (PlayerPrefs.GetInt ("opentexture2") == 1)
			GameObject.Find ("setTexture3").GetComponent<Image> ().sprite = textureUnlocked [1];

		switch (number) {
		
		case 0:
			PlayerPrefs.SetInt ("selectedtexture", 0);

			// swapTexture.setTexture rereads selectedtexture, so the pref must be written before
			// this call.
			GameObject.Find ("root").GetComponent<swapTexture> ().setTexture ();
			break;
		
		case 1:
			if (PlayerPrefs.GetInt ("opentexture1") == 1)
				PlayerPrefs.SetInt ("selectedtexture", 1);
			else
				BuyTexture (1);

			GameObject.Find ("root").GetComponent<swapTexture> ().setTexture ();
			break;
		
		case 2:
			if (PlayerPrefs.GetInt ("opentexture2") == 1)
				PlayerPrefs.SetInt ("selectedtexture", 2);
			else
				BuyTexture (2);

			GameObject.Find ("root").GetComponent<swapTexture> ().setTexture ();
			break;
		default:
			break;
		}
	}


	public void closeWarning ()
	{
		warningPanel.SetActive (false);
	}


}
