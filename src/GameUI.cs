/*
 * Runs the in-flight HUD, the pause menu and the game-over screen from one Mode value that OnGUI
 * checks on every GUI event. Mode 0 plays and refreshes the HUD from GameManager, the player's
 * controller and its WeaponController. Mode 1 shows results and saves records, and Mode 2 pauses.
 * Start caches those objects and applies the saved sound and control settings from PlayerPrefs.
 * The public button methods change Mode or a setting and write settings back to PlayerPrefs, and
 * ResumeGame undoes what case 2 applies.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
    public GUISkin skin;
    public Texture2D Logo;
    /// <summary>
    /// 0 means playing, 1 means game over and 2 means paused. It is public, so other scripts can
    /// set it as well as the buttons below.
    /// </summary>
    public int Mode;
    // internal
    private GameManager game;
    private PlayerController play;
    private WeaponController weapon;
    private FlightView View;

    public GameObject menuButtons;
    public GameObject menuGameOver;
    public Text _destroyed;
    public Text _score;
    public Text _hits;
    public Text _armortext;
    public Text _missles;
    public Text _time;
    public Slider _armor;
	public Image reloading;

    /// <summary>
    /// Player HP captured in Start. Both armor readouts show the current HP as a fraction of this
    /// value.
    /// </summary>
    int startHP;
    public Image weaponIcon;

    public Image soundOnOff;
    public Sprite soundOn;
    public Sprite soundOff;
    public AudioMixer master;

    public Image controlsToggle;
    public Sprite accelOn;
    public Sprite accelOff;
    public GameObject stick;
    public GameObject calibrate;

	float admob_timer = 0f;
	/// <summary>
	/// The scene object named "ads" is shown by scaling it to (1,1,1) and hidden by scaling it to
	/// (0,0,1). It stays null when no such object exists, and every use checks for that.
	/// </summary>
	GameObject ads = null;

    void Start()
    {
        game = (GameManager)FindObjectOfType(typeof(GameManager));
        play = (PlayerController)FindObjectOfType(typeof(PlayerController));
        weapon = play.GetComponent<WeaponController>();
		View = GameObject.Find ("FlightCamera").GetComponent<FlightView>();

        startHP = play.GetComponent<DamageManager>().HP;

        guiStyle.fontSize = 36;

        // A sound preference of 1 sets the mixer's exposed "volume" to 0. Anything else, including
        // the unset default of 0, uses -79, the muted level shared with the toggle and the pause.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            soundOnOff.sprite = soundOn;
            master.SetFloat("volume", 0f);
        }
        else
        {
            soundOnOff.sprite = soundOff;
            master.SetFloat("volume", -79f);
        }

        // Tilt control hides the on-screen stick and shows the calibrate button, and stick mode
        // does the reverse. An unset preference reads as 0, so the stick is the default.
        if (PlayerPrefs.GetInt("acceleration") == 1)
        {
            controlsToggle.sprite = accelOn;
            stick.SetActive(false);
            calibrate.SetActive(true);

        }
        else
        {
            controlsToggle.sprite = accelOff;
            stick.SetActive(true);
            calibrate.SetActive(false);
        }

        // Sensor compensation for screen orientation is switched on before the player's tilt
        // baseline is reset.
        Input.compensateSensors = true;
        play.resetAccel();

		if(GameObject.Find("ads") != null)
		{
			ads = GameObject.Find("ads");
			ads.transform.localScale = new Vector3(0,0,1);
		}
    }

    private GUIStyle guiStyle = new GUIStyle();
    public void OnGUI()
    {
        if (skin) GUI.skin = skin;
        // OnGUI can run several times per frame, so anything that must happen only once needs a
        // state guard, as case 1 does with the menu's active flag.
        switch (Mode)
        {
            case 0:
                if (Input.GetKeyDown(KeyCode.Escape)) 
                    Mode = 2;
                if (play)
                {
                    play.Active = true;
					if(ads != null)
					{
						ads.transform.localScale = new Vector3(0,0,1);
					}
                    menuButtons.SetActive(false);

                    _score.text = "" + game.Score;
                    _destroyed.text = "" + game.Killed;
                    _hits.text = "" + game.TargetHits;
                    // Multiplying by 100 before the integer divide keeps the result from
                    // truncating to 0. For example, HP 50 of startHP 200 gives 5000 / 200 = 25%.
                    _armortext.text = (100 * play.GetComponent<DamageManager >().HP / startHP) + "%";
                    _missles.text = weapon.WeaponLists[weapon.CurrentWeapon].Ammo.ToString();
                    _time.text = "TIME: " + (int)game.time;
                    // The 1f forces float division for the slider's 0..1 range, so 50 / 200 gives
                    // 0.25.
                    _armor.value = 1f * play.GetComponent<DamageManager>().HP / startHP;
					// The reload indicator only updates while the current weapon is empty,
					// reloading and without infinite ammo. Otherwise it keeps its last fill.
					if(weapon.WeaponLists[weapon.CurrentWeapon].Ammo <= 0&& weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess > 0&& !weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
					{
						reloading.fillAmount = weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess;
					}
                }
                else
                {
                    // The player reference is null or points to a destroyed object, so the player
                    // is looked up again along with its weapon controller.
                    play = (PlayerController)FindObjectOfType(typeof(PlayerController));
                    if (play) weapon = play.GetComponent<WeaponController>();
                }
                break;
            case 1:
                if (play)
                {
                     play.Active = false;
                }

                menuGameOver.transform.Find("textScore").GetComponent<Text>().text = "Score: " + game.Score;
                menuGameOver.transform.Find("textScoreAirplanes").GetComponent<Text>().text = "Airplanes (10) - " + (game.KilledAirplanes*10);
                menuGameOver.transform.Find("textScoreTargetHits").GetComponent<Text>().text = "Target Hits (1) - " + game.TargetHits;

                // The menu is still inactive only on the first pass after game over, and it is
                // activated at the end of this case. That makes the money and records below get
                // written once.
                if (menuGameOver.activeSelf == false) /* only on launch gameover menu */
                {
                    int money_current = game.Score;
                    // Earnings equal the final score and are added to the stored "money" total.
                    PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + money_current);
                    menuGameOver.transform.Find("textMoney").GetComponent<Text>().text = "X " + money_current;

                    // Records are kept per scene name. Only a strictly higher value saves a new
                    // best, and a tie or a lower value hides the matching "new result" marker.
                    if (game.Killed > PlayerPrefs.GetInt(Application.loadedLevelName + "killed"))
                    {
                        PlayerPrefs.SetInt(Application.loadedLevelName + "killed", game.Killed);
                    }
                    else
                    {
                        menuGameOver.transform.Find("destNewResult").gameObject.SetActive(false);
                    }

                    if (game.Score > PlayerPrefs.GetInt(Application.loadedLevelName + "score"))
                    {
                        PlayerPrefs.SetInt(Application.loadedLevelName + "score", game.Score);
                    }
                    else
                    {
                        menuGameOver.transform.Find("scoreNewResult").gameObject.SetActive(false);
                    }
                }

				if(ads != null)
				{
					ads.transform.localScale = new Vector3(1,1,1);
				}

                menuGameOver.SetActive(true);
                _armor.value = 0;

                break;
            case 2:
                if (play)
                {
                    play.Active = false;
                }
                MouseLock.MouseLocked = false;
                // Stops time-scaled updates. ResumeGame, RestartGame and gotoMainManu set the
                // scale back to 1.
                Time.timeScale = 0;
				if(ads != null)
				{
					ads.transform.localScale = new Vector3(1,1,1);
				}
                menuButtons.SetActive(true);

                // Sound is muted while paused whatever the preference says. ResumeGame brings the
                // volume back only when sound is on.
                master.SetFloat("volume", -79f);

                // The player's HUD, weapon and radar scripts are disabled while paused, and
                // ResumeGame re-enables the same four.
                if (play && play.GetComponent<Indicator>())
                    play.GetComponent<Indicator>().enabled = false;

                if (play && play.GetComponent<ModernIndicator>())
                    play.GetComponent<ModernIndicator>().enabled = false;

                if (play && play.GetComponent<WeaponController>())
                    play.GetComponent<WeaponController>().enabled = false;

                if (play && play.GetComponent<RadarSystemMy>())
                    play.GetComponent<RadarSystemMy>().enabled = false;

                // Keeps the toggle sprite in line with the saved preference, because
                // ControlsToggle reads the sprite as its current state.
                if (PlayerPrefs.GetInt("acceleration") == 0)
                {
                    controlsToggle.sprite = accelOff;
                }
                else
                {
                    controlsToggle.sprite = accelOn;
                }

                break;
        }
    }
    #region Buttons
    public void PauseGame()
    {
     // This only sets the mode. The pause effects themselves are applied by case 2 of OnGUI.
     Mode = 2;
		IAS_Manager.Instance.ResetMainBanners();
    }

    public void ResumeGame()
    {
        Mode = 0;
        Time.timeScale = 1;

        // Volume comes back only if sound is enabled. Otherwise it stays at the muted level set by
        // pausing.
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            master.SetFloat("volume", 0f);
        }

        if (play && play.GetComponent<Indicator>())
            play.GetComponent<Indicator>().enabled = true;

        if (play && play.GetComponent<ModernIndicator>())
            play.GetComponent<ModernIndicator>().enabled = true;

        if (play && play.GetComponent<WeaponController>())
            play.GetComponent<WeaponController>().enabled = true;

        if (play && play.GetComponent<RadarSystemMy>())
            play.GetComponent<RadarSystemMy>().enabled = true;

    }

    public void RestartGame()
    {
        Mode = 0;
        Time.timeScale = 1;
        // Time scale is reset before loading because the paused scale would otherwise carry into
        // the loaded scene.
        Application.LoadLevel("loading3");
    }

    public void ChangeCamera()
    {
        View.SwitchCameras();
    }

    public void SwitchWeapon()
    {
        weapon.SwitchWeapon();
        // The icon is read after switching so that it shows the newly selected weapon.
        weaponIcon.sprite = weapon.WeaponLists[weapon.CurrentWeapon].Icon;
    }

    public void LaunchWeapon()
    {
        weapon.LaunchWeapon();
    }

    public void gotoMainManu()
    {
        Time.timeScale = 1;
        Mode = 0;
        Application.LoadLevel("Mainmenu");
    }

    public void SetSensitivity()
    {
        // The slider value is multiplied by 10 before it is stored on the player and saved.
        play.AccelerationSensitivity = menuButtons.transform.Find("Acceleration").GetComponent<Slider>().value * 10;
        PlayerPrefs.SetFloat("AccelerationSensitivity", play.AccelerationSensitivity);

    }

    public void SoundToggle()
    {
        // The displayed sprite is the sound state. Pressing flips it, saves 1 or 0, and sets the
        // mixer to 0 or -79.
        if (soundOnOff.sprite == soundOn)
        {
            soundOnOff.sprite = soundOff;
            PlayerPrefs.SetInt("sound", 0);
            master.SetFloat("volume", -79f);
        }
        else
        {
            soundOnOff.sprite = soundOn;
            PlayerPrefs.SetInt("sound", 1);
            master.SetFloat("volume", 0f);
        }
    }

    public void ControlsToggle()
    {
        // The displayed sprite is the control mode. Switching also sets the player's Acceleration
        // flag and swaps whether the stick or the calibrate button is shown.
        if (controlsToggle.sprite == accelOn)
        {
            controlsToggle.sprite = accelOff;
            PlayerPrefs.SetInt("acceleration", 0);
            play.GetComponent<PlayerController>().Acceleration = false;
            stick.SetActive(true);
            calibrate.SetActive(false);

        }
        else
        {
            controlsToggle.sprite = accelOn;
            PlayerPrefs.SetInt("acceleration", 1);
            play.GetComponent<PlayerController>().Acceleration = true;
            stick.SetActive(false);
            calibrate.SetActive(true);
        }
    }

    public void SubmitScore()
    {

        // Only these two scene names report a score, each to its own leaderboard through the
        // Google Play Games plugin. The leaderboard UI opens only when the report succeeds, and
        // any other scene does nothing.
        if (Application.loadedLevelName == "WorldWar")
        {
            Social.ReportScore(game.Score, "LEADERBOARD_ID_WORLDWAR", (bool success) =>
            {
                if (success)
                {
                    GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_WORLDWAR");
                }
            });

        }
        else if (Application.loadedLevelName == "ModernWar")
        {

            Social.ReportScore(game.Score, "LEADERBOARD_ID_MODERNWAR", (bool success) =>
            {
                if (success)
                {
                    GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_MODERNWAR");
                }
            });

        }
    }
    #endregion
}
