using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using UnityEngine.UI;
using UnityEngine.Audio;
using ChartboostSDK;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using GameUp;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameData : MonoBehaviour {

	//----------------------------------------------------------------------------------------------

	//Public variables that stores all keys of achievements
	public static string[] achievements_keys = new string[41];

	//Public dictionary of boolean variables that stores all the states of the achievements
	public static Dictionary<string, bool> achievements_states = new Dictionary<string, bool>();

	//Public dictionary of string variables that stores all the texts of the corresponding achievements
	public static Dictionary<string, string> achievements_texts = new Dictionary<string, string>();

	//Private variables for translation
	private static Dictionary<string, int> eng_to_int = null;
	private static Dictionary<string, int> rus_to_int = null;

	//----------------------------------------------------------------------------------------------

	//Obscured (and therefore more secure) global variables

	//Pause time scale
	public static ObscuredFloat saved_time_scale;
	//Game state (can be "Playing", "Paused")
	public static ObscuredBool pause;

	//Amount of retries before showing advertisements
	public static ObscuredInt show_ad_counter;
	//Variable that is going to reset how much retries should there be before showing advertisements
	public static ObscuredInt show_ad_counter_reset;
	//Ad shown in the end of the runs (just a dialog checkbox that is saved somewhere so that user won't have to always push it)
	public static ObscuredBool show_ad_in_the_end;

	//Generic device type (can be "Desktop" or "Handheld")
	public static ObscuredString device_type;
	//Variable that stores unique id of the device
	public static ObscuredString device_uid;

	//Variable that stores timestamp of the latest sent data
	public static ObscuredString timestamp;
	//Saved message of the day so that there is no confusions about showing it or not
	public static ObscuredString previous_message_of_the_day;
	//Checks if the message of the day has been shown yet
	public static ObscuredString message_of_the_day_shown;

	//Is user registered in the system or not
	public static ObscuredString registered;
	//Account level of the player (can be "Default", "VIP", "Cheater")
	public static ObscuredString account;
	//Nickname of the player
	public static ObscuredString nickname;

	//Selected language
	public static ObscuredString language_settings;
	//Saved variable that tells if language has been switched
	public static ObscuredBool language_switched;

	//Blood settings
	public static ObscuredString blood_settings;

	//Audio settings
	public static ObscuredString audio_settings;

	//Difficulty
	public static ObscuredFloat difficulty;

	//Score
	public static ObscuredInt score;
	//Highest score
	public static ObscuredInt high_score;
	//Wave
	public static ObscuredInt wave;
	//Highest wave
	public static ObscuredInt high_wave;
	//Kills
	public static ObscuredInt kills;
	//Deaths
	public static ObscuredInt deaths;
	//Innocent Deaths
	public static ObscuredInt innocents_died;
	//Shots
	public static ObscuredInt shots_made;

	//Player 1 score in versus mode
	public static ObscuredInt player1_versus_score;
	//Player 2 score in versus mode
	public static ObscuredInt player2_versus_score;

	//Lives left
	public static ObscuredInt lives;
	//Fame tokens earned
	public static ObscuredInt fame_tokens;
	//Leveling system
	public static ObscuredInt level;
	//Experience points
	public static ObscuredFloat experience;

	//Current power augment that is equipped
	public static ObscuredString equipped_augment;
	//Current power augments - luck
	public static ObscuredInt luck_augment;
	//Current power augments - multplier
	public static ObscuredInt multiplier_augment;
	//Current power augments - speed
	public static ObscuredInt bullet_speed_augment;
	//Current power augments - rate of fire
	public static ObscuredFloat rate_of_fire_augment;

	//Current ammo that is equipped
	public static ObscuredString equipped_ammo;
	//Current ammo - razor ammo
	public static ObscuredInt razor_ammo;
	//Current ammo - antigravity ammo
	public static ObscuredInt antigravity_ammo;
	//Current ammo - controllable (braking) ammo
	public static ObscuredInt controllable_ammo;
	//Current ammo - absorbing ammo
	public static ObscuredInt absorbing_ammo;
	//Current ammo - instant ammo
	public static ObscuredInt instant_ammo;

	//Current item that is equipped
	public static ObscuredString equipped_item;
	//Current item - elf ears
	public static ObscuredString bought_elf_ears;
	//Current item - cat ears
	public static ObscuredString bought_cat_ears;
	//Current item - alien antennas
	public static ObscuredString bought_alien_antennas;
	//Current item - santa hat
	public static ObscuredString bought_santa_hat;
	//Current item - diadem
	public static ObscuredString bought_diadem;
	//Current item - horse mask
	public static ObscuredString bought_horse_mask;
	//Current item - witch hat
	public static ObscuredString bought_witch_hat;
	//Current item - gold ft. necklace
	public static ObscuredString bought_gold_ft_necklace;
	//Current item - totem mask
	public static ObscuredString bought_totem_mask;
	//Current item - diving mask
	public static ObscuredString bought_diving_mask;
	//Current item - devil horns
	public static ObscuredString bought_devil_horns;
	//Current item - terminator mask
	public static ObscuredString bought_terminator_mask;
	//Current item - medusa hat
	public static ObscuredString bought_medusa_hat;

	//Current bullet trail that is equipped
	public static ObscuredString equipped_trail;
	//Current bullet trail - rainbow trail
	public static ObscuredString bought_rainbow_trail;
	//Current bullet trail - love trail
	public static ObscuredString bought_love_trail;
	//Current bullet trail - shadow trail
	public static ObscuredString bought_shadow_trail;

	//Variable that tells if achievement has already been unlocked this run
	public static ObscuredBool achievement_unlocked;

	//---------------------------
	//Music mixers
	public AudioMixer sounds_mixer;
	public AudioMixer music_mixer;
	//Array of all sources in the scene - for pausing purposes
	private AudioSource[] AllSceneAudioSources;

	//---------------------------

	//Awake function (before Start)
	void Awake(){
		//Do not destroy this gameobject (script)
		DontDestroyOnLoad(gameObject);

		//Show advertisements one time in nine retries
		show_ad_counter_reset = 9;
		show_ad_counter = show_ad_counter_reset;
		//Set device uid
		device_uid = ObscuredPrefs.GetString ("DUI", SystemInfo.deviceUniqueIdentifier);
		//Set device type
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {
			device_type = "Desktop";
		} else if (Application.platform == RuntimePlatform.WP8Player || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			device_type = "Handheld";
		}
	}

	//Called whenever level was loaded
	void OnLevelWasLoaded(){
		//Set achievement unlocked and pause variables on false
		pause = false;
		// The one-achievement-per-run limit in UnlockAchievement is lifted here, so every scene
		// load starts a new run for that purpose.
		achievement_unlocked = false;

		//If the loaded scene is beyond the first two
		if (SceneManager.GetActiveScene().buildIndex > 1) {
			//Set timestamp
			timestamp = DateTime.UtcNow.ToString ("yyyyMMddHHmmssffff");

			//If account is VIP
			if (account == "VIP") {
				//Don't bother caching the interstitial ad
				show_ad_counter = show_ad_counter_reset;
			//If player is cheater
			}else if (account == "Cheater") {
				//Show the ad
				show_ad_counter = 0;
			//If account is default
			} else {
				//Count down to the next ad
				show_ad_counter--;
			}

			//If it is time to cache the ad let it cache
			if (show_ad_counter == 1) {
				// Caching one load ahead gives the interstitial time to download before it is
				// needed.
				Chartboost.cacheInterstitial (CBLocation.Default);
			//If it is time to show ad
			} else if (show_ad_counter <= 0) {
				//Show the ad
				print ("showing ad");
				Chartboost.showInterstitial (CBLocation.Default);
				//Set the counter again to the reset value
				show_ad_counter = show_ad_counter_reset;
			}
		}
	}

	// Use this for initialization
	void Start () {
		//Set achievements key variables
		SetAchievementsKeysAndTexts ();

		//Print to debug console
		print ("Trying to load application data from device.");
		// A failed load is only logged, so play continues with whatever fields were set before the
		// failure and defaults for the rest.
		try {
			//Try to load the application data from device
			LoadDeviceData();
			//Print to debug console
			print ("Loaded application data from device.");
		} catch (System.Exception e) {
			//Present a warning message
			Debug.LogWarning("Oops! Something went wrong!" + e);
		}
	}

	//Called when any scene ends
	void OnApplicationQuit(){
		//Print to debug console
		print ("Trying to save application data to device.");
		// This is the only automatic save point; progress changed after the last quit is kept only
		// if the app closes through OnApplicationQuit.
		try {
			//Save game data (to load it on the next session)
			SaveDeviceData();
			//Print to debug console
			print("Saved application data to device.");
		} catch (System.Exception e) {
			//Present a warning message
			Debug.LogWarning("Oops! Something went wrong!" + e);
		}
	}

	// Update is called once per frame
	void Update () {
		//---------------------------
		//Switch sound states

		switch (audio_settings) {
		//No Sounds
		case "NoSounds":
			//Mute sounds
			MuteSounds();
			//Unmute music
			UnmuteMusic ();
			break;
		//No Music
		case "NoMusic":
			//Mute music
			MuteMusic();
			//Unmute sounds
			UnmuteSounds();
			break;
		//Disabled
		case "Disabled":
			//Mute sounds
			MuteSounds();
			//Mute music
			MuteMusic();
			break;
		//Default audio settings
		default:
			//Set default audio setting
			audio_settings = "Enabled";
			//Unmute sounds
			UnmuteSounds();
			//Unmute music
			UnmuteMusic();
			break;
		}

		//---------------------------
		//Checks (admin commands)

		//Variable checks/verify
		if (lives <= 0) {
			lives = 0;
		}
		if (fame_tokens <= 0) {
			fame_tokens = 0;
		}
		//Difficulty modifier check
		if (difficulty <= 1.0f) {
			difficulty = 1.0f;
		}

		// Level and experience check
		if (level <= 0) {
			level = 1;
		}
		if (experience <= 0) {
			experience = 0.00f;
		}

		//No negative ammo for power up ammo
		if (absorbing_ammo <= 0){
			absorbing_ammo = 0;
		}
		if (antigravity_ammo <= 0){
			antigravity_ammo = 0;
		}
		if (controllable_ammo <= 0){
			controllable_ammo = 0;
		}
		if (razor_ammo <= 0){
			razor_ammo = 0;
		}
		if (instant_ammo <= 0){
			instant_ammo = 0;
		}
		//No out of bounds augmentors power up
		if (bullet_speed_augment <= 1) {
			bullet_speed_augment = 1;
		} else if (bullet_speed_augment >= 10) {
			bullet_speed_augment = 10;
		}
		// Luck is held between 1 and 8 inclusive.
		if (luck_augment <= 1) {
			luck_augment = 1;
		} else if (luck_augment >= 8) {
			luck_augment = 8;
		}
		// Multiplier and rate of fire have a lower bound of 1 but no upper bound.
		if (multiplier_augment <= 1) {
			multiplier_augment = 1;
		}
		if (rate_of_fire_augment <= 1f) {
			rate_of_fire_augment = 1f;
		}

		//---------------------------
		//Checks (no time cheating)

		//Check if timeScale is greater than 1
		if(Time.timeScale > 1f){
			//Set the timescale to 1
			Time.timeScale = 1f;
		}

		//---------------------------
		//Checks (no audio cheating)

		//Checks pausing

		//Find all audio sources in the scene
		AllSceneAudioSources = FindObjectsOfType<AudioSource>();
		//For every single audio source there is in the scene
		foreach (AudioSource a in AllSceneAudioSources) {
			//If the source exists
			if (a != null){
				//If the audio source has the output assigned (General (Music is on different channel (not paused)))
				if (a.outputAudioMixerGroup != null && a.outputAudioMixerGroup.audioMixer.name != "Music") {
					//Set pitch according to the timeScale
					a.pitch = Time.timeScale;

					//If game is paused
					if (pause) {
						//Pause all audio sources
						a.Pause();
						//If game is not paused
					} else {
						//Unpause all audio sources
						a.UnPause();
					}
				}
			}
		}
	}

	//Method For Loading Game From Device
	public static void LoadDeviceData () {
		//Print to debug console
		print ("<color=blue>LOADED GAME DATA</color>");
		//Load timestamp (for data sync)
		timestamp = ObscuredPrefs.GetString ("Stamp", "0");
		//Load previous message of the day so that we won't be confused showing it again
		previous_message_of_the_day = ObscuredPrefs.GetString ("PreviousMessageOfTheDay");
		//Did we (already) show the message of the day
		message_of_the_day_shown = ObscuredPrefs.GetString ("MessageOfTheDayShown", "False");

		//Load if player is registered
		registered = ObscuredPrefs.GetString ("Registered", "False");
		//Load player account
		if (ObscuredPrefs.GetString ("Account") == "VIP") {
			account = "VIP";
		} else if (ObscuredPrefs.GetString ("Account") == "Cheater") {
			account = "Cheater";
		} else {
			account = "Default";
		}

		//Load settings
		language_settings = ObscuredPrefs.GetString ("Language", getDeviceLanguage());
		blood_settings = ObscuredPrefs.GetString ("Blood", "Enabled");
		audio_settings = ObscuredPrefs.GetString ("Audio", "Enabled");

		//Load stats
		difficulty = ObscuredPrefs.GetFloat ("Difficulty", 1);
		score = ObscuredPrefs.GetInt ("Score", 0);
		high_score = ObscuredPrefs.GetInt ("HighScore", 0);
		wave = ObscuredPrefs.GetInt ("Wave", 0);
		high_wave = ObscuredPrefs.GetInt ("MaxWave", 0);
		kills = ObscuredPrefs.GetInt ("Kills", 0);
		deaths = ObscuredPrefs.GetInt ("Deaths", 0);
		innocents_died = ObscuredPrefs.GetInt ("Innocents", 0);
		shots_made = ObscuredPrefs.GetInt ("Shots", 0);

		//Load character statistics
		lives = ObscuredPrefs.GetInt ("Lives", 5);
		fame_tokens = ObscuredPrefs.GetInt ("Fame", 0);
		level = ObscuredPrefs.GetInt ("LVL", 1);
		experience = ObscuredPrefs.GetFloat ("EXP", 0f);

		//Load current powerups that are equipped
		equipped_augment = ObscuredPrefs.GetString ("CurrentAugment", "Default");
		multiplier_augment = ObscuredPrefs.GetInt ("Multiplier", 1);
		bullet_speed_augment = ObscuredPrefs.GetInt ("Speed", 1);
		luck_augment = ObscuredPrefs.GetInt ("Luck", 1);
		rate_of_fire_augment = ObscuredPrefs.GetFloat ("RateOfFire", 1f);
		equipped_ammo = ObscuredPrefs.GetString ("CurrentAmmo", "Default");
		razor_ammo = ObscuredPrefs.GetInt ("ExplosiveAmmo", 0);
		antigravity_ammo = ObscuredPrefs.GetInt ("AntigravAmmo", 0);
		absorbing_ammo = ObscuredPrefs.GetInt ("AbsorbingAmmo", 0);
		instant_ammo = ObscuredPrefs.GetInt ("InstantAmmo", 0);
		controllable_ammo = ObscuredPrefs.GetInt ("ControlAmmo", 0);

		//Load items that we bought from shop
		equipped_item = ObscuredPrefs.GetString ("CurrentItem", "Default");
		bought_elf_ears = ObscuredPrefs.GetString ("BoughtElfEars", "False");
		bought_cat_ears = ObscuredPrefs.GetString ("BoughtEars", "False");
		bought_alien_antennas = ObscuredPrefs.GetString ("BoughtPruzin", "False");
		bought_santa_hat = ObscuredPrefs.GetString ("BoughtSantaHat", "False");
		bought_diadem = ObscuredPrefs.GetString ("BoughtDiadema", "False");
		bought_horse_mask = ObscuredPrefs.GetString ("BoughtHorseMask", "False");
		bought_witch_hat = ObscuredPrefs.GetString ("BoughtWitchHat", "False");
		bought_gold_ft_necklace = ObscuredPrefs.GetString ("BoughtGoldFp", "False");
		bought_totem_mask = ObscuredPrefs.GetString ("BoughtTotemMask", "False");
		bought_diving_mask = ObscuredPrefs.GetString ("BoughtAqua", "False");
		bought_devil_horns = ObscuredPrefs.GetString ("BoughtHorns", "False");
		bought_terminator_mask = ObscuredPrefs.GetString ("BoughtRobot", "False");
		bought_medusa_hat = ObscuredPrefs.GetString ("BoughtSnakes", "False");

		//Load bullet trail
		equipped_trail = ObscuredPrefs.GetString ("CurrentTrail", "Default");
		bought_rainbow_trail = ObscuredPrefs.GetString ("BoughtRainbowBullet", "False");
		bought_love_trail = ObscuredPrefs.GetString ("BoughtHeartBullet", "False");
		bought_shadow_trail = ObscuredPrefs.GetString ("BoughtShadowBullet", "False");

		//Load achievements data
		for (var a = 0; a < achievements_keys.Length; a++){
			//If achievement has been unlocked
			if(ObscuredPrefs.GetString("AchievementUnlocked_" + a) == "True"){
				//Store unlocked state
				achievements_states.Add(achievements_keys[a], true);
			//If achievement has not been unlocked
			} else {
				//Store not unlocked state
				achievements_states.Add(achievements_keys[a], false);
			}
		}
	}

	//Method For Saving Game To Device
	public static void SaveDeviceData () {
		//Print to debug console
		print ("<color=blue>SAVED GAME DATA</color>");
		//Save stamp
		if (timestamp != null) {
			ObscuredPrefs.SetString ("Stamp", timestamp);
		}
		//Save previous message of the day so that we won't be confused about showing it again
		if (previous_message_of_the_day != null) {
			ObscuredPrefs.SetString ("PreviousMessageOfTheDay", previous_message_of_the_day);
		}
		//Save message of the day shown state to file so that it won't be confused about showing it again
		ObscuredPrefs.SetString ("MessageOfTheDayShown", message_of_the_day_shown);

		//Save if player is registered
		ObscuredPrefs.SetString ("Registered", registered);
		//Save player account
		if (account == "VIP") {
			ObscuredPrefs.SetString ("Account", "VIP");
		} else if (account == "Cheater") {
			ObscuredPrefs.SetString ("Account", "Cheater");
		} else {
			ObscuredPrefs.SetString ("Account", "Default");
		}

		//Save settings
		if (language_settings != null) {
			ObscuredPrefs.SetString ("Language", language_settings);
		}
		if (blood_settings != null) {
			ObscuredPrefs.SetString ("Blood", blood_settings);
		}
		if (audio_settings != null) {
			ObscuredPrefs.SetString ("Audio", audio_settings);
		}
		ObscuredPrefs.SetFloat ("Difficulty", difficulty);
		ObscuredPrefs.SetInt ("Score", score);
		ObscuredPrefs.SetInt ("HighScore", high_score);
		ObscuredPrefs.SetInt ("Wave", wave);
		ObscuredPrefs.SetInt ("MaxWave", high_wave);
		ObscuredPrefs.SetInt ("Kills", kills);
		ObscuredPrefs.SetInt ("Deaths", deaths);
		ObscuredPrefs.SetInt ("Innocents", innocents_died);
		ObscuredPrefs.SetInt ("Shots", shots_made);

		//Save character statistics
		ObscuredPrefs.SetInt ("Lives", lives);
		ObscuredPrefs.SetInt ("Fame", fame_tokens);
		ObscuredPrefs.SetInt ("LVL", level);
		ObscuredPrefs.SetFloat ("EXP", experience);

		//Save current powerups that are equipped
		if (equipped_augment != null) {
			ObscuredPrefs.SetString ("CurrentAugment", equipped_augment);
		}
		ObscuredPrefs.SetInt ("Multiplier", multiplier_augment);
		ObscuredPrefs.SetInt ("Speed", bullet_speed_augment);
		ObscuredPrefs.SetInt ("Luck", luck_augment);
		ObscuredPrefs.SetFloat ("RateOfFire", rate_of_fire_augment);
		if (equipped_ammo != null) {
			ObscuredPrefs.SetString ("CurrentAmmo", equipped_ammo);
		}
		ObscuredPrefs.SetInt ("ExplosiveAmmo", razor_ammo);
		ObscuredPrefs.SetInt ("AntigravAmmo", antigravity_ammo);
		ObscuredPrefs.SetInt ("AbsorbingAmmo", absorbing_ammo);
		ObscuredPrefs.SetInt ("InstantAmmo", instant_ammo);
		ObscuredPrefs.SetInt ("ControlAmmo", controllable_ammo);

		//Save items that we bought from shop
		if (equipped_item != null) {
			ObscuredPrefs.SetString ("CurrentItem", equipped_item);
		}
		if (bought_elf_ears != null) {
			ObscuredPrefs.SetString ("BoughtElfEars", bought_elf_ears);
		}
		if (bought_cat_ears != null) {
			ObscuredPrefs.SetString ("BoughtEars", bought_cat_ears);
		}
		if (bought_alien_antennas != null) {
			ObscuredPrefs.SetString ("BoughtPruzin", bought_alien_antennas);
		}
		if (bought_santa_hat != null) {
			ObscuredPrefs.SetString ("BoughtSantaHat", bought_santa_hat);
		}
		if (bought_diadem != null) {
			ObscuredPrefs.SetString ("BoughtDiadema", bought_diadem);
		}
		if (bought_horse_mask != null) {
			ObscuredPrefs.SetString ("BoughtHorseMask", bought_horse_mask);
		}
		if (bought_witch_hat != null) {
			ObscuredPrefs.SetString ("BoughtWitchHat", bought_witch_hat);
		}
		if (bought_gold_ft_necklace != null) {
			ObscuredPrefs.SetString ("BoughtGoldFp", bought_gold_ft_necklace);
		}
		if (bought_totem_mask != null) {
			ObscuredPrefs.SetString ("BoughtTotemMask", bought_totem_mask);
		}
		if (bought_diving_mask != null) {
			ObscuredPrefs.SetString ("BoughtAqua", bought_diving_mask);
		}
		if (bought_devil_horns != null) {
			ObscuredPrefs.SetString ("BoughtHorns", bought_devil_horns);
		}
		if (bought_terminator_mask != null) {
			ObscuredPrefs.SetString ("BoughtRobot", bought_terminator_mask);
		}
		if (bought_medusa_hat != null) {
			ObscuredPrefs.SetString ("BoughtSnakes", bought_medusa_hat);
		}

		//Save bullet trail
		if (equipped_trail != null) {
			ObscuredPrefs.SetString ("CurrentTrail", equipped_trail);
		}
		if (bought_rainbow_trail != null) {
			ObscuredPrefs.SetString ("BoughtRainbowBullet", bought_rainbow_trail);
		}
		if (bought_love_trail != null) {
			ObscuredPrefs.SetString ("BoughtHeartBullet", bought_love_trail);
		}
		if (bought_shadow_trail != null) {
			ObscuredPrefs.SetString ("BoughtShadowBullet", bought_shadow_trail);
		}

		//Save achievements data
		for(var a = 0; a < achievements_keys.Length; a++){
			//If achievement has been unlocked
			if(achievements_states[achievements_keys[a]] == true){
				//Store unlocked state
				ObscuredPrefs.SetString("AchievementUnlocked_" + a, "True");
				//If achievement has not been unlocked
			} else {
				//Store not unlocked state
				ObscuredPrefs.SetString("AchievementUnlocked_" + a, "False");
			}
		}
	}

	//Method to clear device data
	public static void ClearDataAndLoadDefaultValues() {
		//Clear achievements
		achievements_states.Clear();

		//Clear device data
		ObscuredPrefs.DeleteAll();

		//Load default values to this game session
		LoadDeviceData();
	}

	//Method to set achievements
	public static void SetAchievementsKeysAndTexts () {
		//Add the achievements keys

		//Interaction achievements
		achievements_keys[0] = "7a1d9519b5c343cfad34a824b358f72e"; //PUPPET MASTER
		achievements_keys[1] = "22f5bccd617149c592ffcfd33f504296";//SLIPPERY FLOOR

		//Killer achievements
		achievements_keys[2] = "276567e3e54d4f2ebff97c8d0284276d";//YOUR DAD WOULD BE PROUD OF YOU
		achievements_keys[3] = "91614138fb0b4c53a8b979cc4c68f9f6";//LET THE BULLETS HIT THE FLOOR!
		achievements_keys[4] = "cf2307c57b904ba9a46d0dee2dd6dd1d";//THAT AWKWARD MOMENT
		achievements_keys[5] = "ec818a1a60c54aa0bf83cf3db32752f3";//YOU WON'T NEED IT ANYMORE
		achievements_keys[6] = "c126b75d1ef14cd8b17e2c9dd10de418";//HEY! GIVE IT BACK!
		achievements_keys[7] = "b0a9c281f13a459187167e39c8a3daf9";//IT'S NOT YOUR LUCKY DAY
		achievements_keys[8] = "4ac1f01d1e9a4478b8dad09a4104930c";//YOU'RE SO KIND!
		achievements_keys[9] = "2b7ffdf46625420d8970a23a43b2a388";//YOU'RE SUCH A BAD PERSON
		achievements_keys[10] = "7652b59f585e4e50a09d285216b6457e";//BABY STEPS: MY FIRST MISFIRE
		achievements_keys[11] = "797773d136e6442e9bd9b166c1030a69";//DEATH IS ONLY THE BEGINNING
		achievements_keys[12] = "ab7804821e28425993feb0679c05d520";//BORN TO BE A GUN SLINGER
		achievements_keys[13] = "68abef46d6334357ab017e7f47676d7f";//LOVE AT FIRST SIGHT
		achievements_keys[14] = "2cfdbabaaa0c4cc8bf8c2064e95d859a";//WELL, THAT'S LUCKY!
		achievements_keys[15] = "c67655de4f7a4595928eba33bbb83aa4";//BOTTLE CAP'D

		//Limb achievements
		achievements_keys[16] = "c50aa7ac921a4a35a797ec76e7cec330";//SLICE & DICE
		achievements_keys[17] = "bd05315443f547378bd31e07e2e904da";//HEADS WILL ROLL
		achievements_keys[18] = "cb09a1fa6d7a46288969e91da4a5b62c";//BREAK A LEG
		achievements_keys[19] = "d0ca105b30bc4b2a959283c8955b613f";//SHAKE MY STRONG HAND

		//Absorb achievements
		achievements_keys[20] = "23b592bb557c483ea3080a5ca07e53c9";//GET IN MY BELLY
		achievements_keys[21] = "4e83cbdd47124915bacdebf8a5fef23d";//OM NOM NOM

		//Instant achievements
		achievements_keys[22] = "9ae5cc68bafa446e8cd954de50caedf6";//BLINK AND YOU'LL MISS IT
		achievements_keys[23] = "14be5265f62b4d97a25be3d0978aa99c";//THEY DIDN'T SEE IT COMING

		//Trophy achievements
		achievements_keys[24] = "b68dc36a2c8d44fabb0259d19b1f3605";//SMASHING
		achievements_keys[25] = "3d1039de6f1c4bdc955f033e60e9d48b";//RECYCLING
		achievements_keys[26] = "0f44c011f58846fa9aa695db56c012c7";//NICE SPECS
		
		//Out of bounds achievements
		achievements_keys[27] = "6aa01d2749b24aacb6551f600139d545";//STOP PLAYING WITH YOURSELF
		achievements_keys[28] = "82a88a7a03544eb380f2ce3547745211";//IT HAPPENS
		achievements_keys[29] = "db642644d1224fefa41fbba3709b5434";//NO ONE TO TELL THE STORY
		achievements_keys[30] = "081e7b53dc30456cb5a9b21a7a362e49";//SATISFACTION

		//Anti Gravitation achievements
		achievements_keys[31] = "146ab0d62c88420c88e3fdd903aa41e2";//SPREAD YOUR WINGS
		achievements_keys[32] = "7f955da42bae4b67a32159930c8ac04b";//FLY MY PRETTIES
		achievements_keys[33] = "f008018c5a184c59b27d111297bb0c0a";//W-W-W-WINDOW BREAKER

		//Air achievements
		achievements_keys[34] = "14d0bf1b769544c48f68dd68fc47c0ba";//GUNNY UPPIES
		achievements_keys[35] = "2ca15adddc634ba7af4e8281c737aada";//SPECCY UPPIES
		achievements_keys[36] = "4fe44c173e964433bed506e3d0725b20";//A VIEW TO KILL

		//Actions achievements
		achievements_keys[37] = "6df7389c9bae4e4a82b76455c779dd62";//DO YOU FEEL LUCKY, PUNK?
		achievements_keys[38] = "95efd33e0e3f4353a9732817fdbe1224";//SHATTERING
		achievements_keys[39] = "f13b0be3d83a41e9944beb4c86d5fb5d";//NUTCRACKER

		//Trick achievements
		achievements_keys[40] = "6510eb70370f4b1583090cf1c9c7b2d6";//IEKA - IEAPINIS KELIS

		//Set the dictionaries (texts) next
		//Interaction achievements
		achievements_texts.Add ("PUPPET MASTER", "Grab Pooli in the main menu.");									//OK
		achievements_texts.Add ("SLIPPERY FLOOR", "Used device accelerometer while Pooli is dead to drag her body.");//OK
		//Killer achievements
		achievements_texts.Add ("YOUR DAD WOULD BE PROUD OF YOU", "Killed a bad guy.");								//OK
		achievements_texts.Add ("LET THE BULLETS HIT THE FLOOR!", "Shot the floor.");								//OK
		achievements_texts.Add ("THAT AWKWARD MOMENT", "Pooli and a bad guy both misfired.");						//OK
		achievements_texts.Add ("YOU WON'T NEED IT ANYMORE", "Disarm a bad guy when they're already dead.");		//OK
		achievements_texts.Add ("HEY! GIVE IT BACK!", "Lose your gun.");											//OK
		achievements_texts.Add ("IT'S NOT YOUR LUCKY DAY", "Disarm a bad guy.");									//OK
		achievements_texts.Add ("YOU'RE SO KIND!", "Didn't kill an innocent.");										//OK
		achievements_texts.Add ("YOU'RE SUCH A BAD PERSON", "Killed an innocent.");									//OK
		achievements_texts.Add ("BABY STEPS: MY FIRST MISFIRE", "Tried to shoot too early.");						//OK
		achievements_texts.Add ("DEATH IS ONLY THE BEGINNING", "Pooli died.");										//OK
		achievements_texts.Add ("BORN TO BE A GUN SLINGER", "Shoot a bullet, then disarm a bad guy, then kill them.");//OK
		achievements_texts.Add ("LOVE AT FIRST SIGHT", "Two bullets collided.");									//OK
		achievements_texts.Add ("WELL, THAT'S LUCKY!", "Misfired, then a bad guy missed.");							//OK
		achievements_texts.Add ("BOTTLE CAP'D", "Killed by a bottle.");												//OK
		//Limb achievements
		achievements_texts.Add ("SLICE & DICE", "Unlocked the Razor Bullets."); 									//OK
		achievements_texts.Add ("HEADS WILL ROLL", "Blew of an enemies head.");										//OK
		achievements_texts.Add ("BREAK A LEG", "Blew of an enemies leg.");											//OK
		achievements_texts.Add ("SHAKE MY STRONG HAND", "Blew of an enemies hand.");								//OK
		//Absorb achievements
		achievements_texts.Add ("GET IN MY BELLY", "Unlocked the Absorbing Bullets.");								//OK
		achievements_texts.Add ("OM NOM NOM", "Swallowed an enemies bullet.");										//OK
		//Instant achievements
		achievements_texts.Add ("BLINK AND YOU'LL MISS IT", "Unlocked the Instant Bullets.");						//OK
		achievements_texts.Add ("THEY DIDN'T SEE IT COMING", "Killed an enemy with an Instant Bullet.");			//OK
		//Trophy achievements
		achievements_texts.Add ("SMASHING", "Shot a glass bottle.");												//OK
		achievements_texts.Add ("RECYCLING", "Shot 100 bottles.");													//OK
		achievements_texts.Add ("NICE SPECS", "Shot off an enemies glasses.");										//OK
		//Out of bounds achievements
		achievements_texts.Add ("STOP PLAYING WITH YOURSELF", "Played a Versus game.");								//OK
		achievements_texts.Add ("IT HAPPENS", "Pooli and a bad guy both lost their guns.");							//OK
		achievements_texts.Add ("NO ONE TO TELL THE STORY", "Pooli and a bad guy killed each other.");				//OK
		achievements_texts.Add ("SATISFACTION", "Shot out the bulb in Versus mode.");								//OK
		//Anti Gravitation achievements
		achievements_texts.Add ("SPREAD YOUR WINGS", "Unlocked the Anti Gravitation bullets.");						//OK
		achievements_texts.Add ("FLY MY PRETTIES", "Killed an enemy using anti gravitation bullet.");				//OK
		achievements_texts.Add ("W-W-W-WINDOW BREAKER", "Break a window using an enemies gun.");					//OK
		//Air achievements
		achievements_texts.Add ("GUNNY UPPIES", "Shoot a gun in the air.");											//OK
		achievements_texts.Add ("SPECCY UPPIES", "Shoot glasses in the air.");										//OK
		achievements_texts.Add ("A VIEW TO KILL", "Knock an enemy out of a window.");								//OK
		//Actions achievements
		achievements_texts.Add ("DO YOU FEEL LUCKY, PUNK?", "Don't move and don't die.");							//OK
		achievements_texts.Add ("SHATTERING", "Shoot a window out but nothing else and survive.");					//OK
		achievements_texts.Add ("NUTCRACKER", "Do a crotch kill.");													//OK
		//Trick achievements
		achievements_texts.Add ("IEKA", "Infinite furniture to break!");											//OK
	}

	//Called to see if achievement has been unlocked
	public static void UnlockAchievement (int number) {
		//If achievements is not unlocked
		if (achievements_states[achievements_keys[number]] == false) {
			//If achievement has not already been unlocked this run
			if (!achievement_unlocked) {
				//Unlock achievement
				achievements_states [achievements_keys [number]] = true;
				//Set variable to tell that there has been an unlocked achievement this run
				achievement_unlocked = true;

				//Get textual representation of the achievement
				KeyValuePair<string, string> texts = achievements_texts.ElementAt(number);

				//For debug
				print ("Unlocked achievement " + achievements_keys [number] + ": " + texts.Key + " " + texts.Value);

				//Play achievement animation (for every single achievement even if they're received from GameUp as the behaviour is the same with mobile and online achievements)
				GameObject.Find ("AchievementCanvas").GetComponent<Animator> ().Play ("AchievementTop");
				//Set up achievement text stuff
				GameObject.Find ("AchievementUnlockedText").GetComponent<Text>().text = "ACHIEVEMENT UNLOCKED!";
				GameObject.Find ("AchievementNameText").GetComponent<Text>().text = texts.Key;
				GameObject.Find ("AchievementDescriptionText").GetComponent<Text>().text = texts.Value;

				//Translate achievements (everything?)
				Translator.Translate();

				//If player is online
				if (HeroicLabs.online) {
					//If there is network and player is logged in, unlock achievement from the cloud
					HeroicLabs.session.Achievement(achievements_keys [number], (() => {}), delegate(GameUp.Achievement achievement) {
						//For debug
						print ("Updated account achievement state: " + achievement.Name + " " + achievement.Description + ",\n" + "local data: " + achievements_keys [number] + " " + texts.Key + " " + texts.Value);

						//Log achievement in the analytics
						Analytics.CustomEvent ("Achievement", new Dictionary<string, object>
							{
								{ GameData.nickname + " unlocked achievement", texts.Key }
							}
						);
					}, delegate(int status, string reason) {
						//Server errors are logged as errors, the rest as warnings
						if (status >= 500) {
							Debug.LogError(status + ": " + reason);
						} else {
							Debug.LogWarning(status + ": " + reason);
						}
					});
				}
			}
		}
	}

	//Method For Getting Device Language
	private static string getDeviceLanguage() {
		//Russian
		if (Application.systemLanguage == SystemLanguage.Russian) {
			return "Russian";
			//Portuguese
		} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
			return "Portuguese";
			//Default language
		} else {
			return "English";
		}
	}

	//Method For Setting Game To Pause
	public static void Pause() {
		//If game is not paused
		if (!pause) {
			//Store the Time.timeScale as saved_time_scale
			saved_time_scale = Time.timeScale;
			//For debug
			print ("Paused by GameData.cs");
			print ("saved timescale: " + saved_time_scale);
		}
		//Pause timeScale
		Time.timeScale = 0;
		//Set pause state to true
		pause = true;
	}

	//Method For Setting Game To Unpause
	public static void UnPause() {
		//Set the timeScale to unpaused
		Time.timeScale = saved_time_scale;
		//If game is paused
		if (pause) {
			//For debug
			print ("Unpaused by GameData.cs");
			print ("timescale: " + Time.timeScale);
		}
		//Set pause state to false
		pause = false;
	}

	//Method For Muting Sounds
	public void MuteSounds() {
		// A value of -100 dB on the exposed mixer parameter makes the sound channel effectively
		// silent.
		sounds_mixer.SetFloat ("SoundsVolume", -100f);
	}

	//Method For Unmuting Sounds
	public void UnmuteSounds() {
		float volume;
		sounds_mixer.GetFloat ("SoundsVolume", out volume);
		// A value of 0 dB restores the mixer's unity gain.
		sounds_mixer.SetFloat ("SoundsVolume", 0f);
	}

	//Method For Muting Music
	public void MuteMusic() {
		// A value of -100 dB on the exposed mixer parameter makes the music channel effectively
		// silent.
		music_mixer.SetFloat ("MusicVolume", -100f);
	}

	//Method For Unmuting Music
	public void UnmuteMusic() {
		float volume;
		music_mixer.GetFloat ("MusicVolume", out volume);
		// A value of 0 dB restores the mixer's unity gain.
		music_mixer.SetFloat ("MusicVolume", 0f);
	}

	//Method For Setting Player As Cheater
	public void SetPlayerAsCheater() {
		// The new level takes effect on the next counted scene load, which will then show an ad,
		// and it is saved by the next SaveDeviceData.
		account = "Cheater";
	}
}
