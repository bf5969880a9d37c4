/*
 * Keeps one GameUp session alive across scenes and syncs the game's progress with GameUp cloud
 * storage. Awake restores a serialized session from ObscuredPrefs. Start pings the servers, then
 * either checks that session or logs in anonymously with the device id, storing any new session
 * back in prefs. CompareTimestampsAndSaveOrLoadData reads the remote "Stamp" entry and starts
 * SaveEverything or LoadEverything, which move the GameData fields through the "DEUL" storage
 * entry under fixed string keys. State is shared through static fields, and every storage call
 * needs session to be set first.
 */
using UnityEngine;
using System.Collections;
using GameUp;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using System;

public class HeroicLabs : MonoBehaviour {

	/// <summary>
	/// These are held as ObscuredString so they stay encrypted in memory; nothing in this class
	/// reads them.
	/// </summary>
	public static readonly ObscuredString lifetime_leaderboard = "YOUR_LIFETIME_LEADERBOARD_ID";
	public static readonly ObscuredString monthly_leaderboard = "YOUR_MONTHLY_LEADERBOARD_ID";
	public static readonly ObscuredString waves_leaderboard = "YOUR_WAVES_LEADERBOARD_ID";

	/// <summary>
	/// tried_to_connect turns true once the server ping answers either way, and online records
	/// which way it went. Until a successful ping, SaveEverything and LoadEverything do nothing.
	/// </summary>
	public static ObscuredBool tried_to_connect;
	public static ObscuredBool online;

	/// <summary>
	/// The single session used for every storage call; it is null until Awake restores one or a
	/// login succeeds.
	/// </summary>
	public static SessionClient session;
	public static ObscuredString player_nickname;

	/// <summary>
	/// Set by the save and load success callbacks and never cleared in this class; the coroutines
	/// poll them to know when to stop.
	/// </summary>
	public static ObscuredBool saved_game_data_to_online_storage;
	public static ObscuredBool loaded_game_data_from_online_storage;

	void Awake () {
		// Persisting the object keeps this instance, and the coroutines it starts, running as
		// scenes change.
		DontDestroyOnLoad (gameObject);
		// Set in Awake so it is in place before the Client calls made in Start, since Awake runs
		// first.
		Client.ApiKey = "YOUR_GAMEUP_API_KEY";
		// An empty stored string means no session was saved, so session stays null and Start takes
		// the fresh-login branch.
		if (ObscuredPrefs.GetString("Session") != String.Empty) {
			session = SessionClient.Deserialize (ObscuredPrefs.GetString("Session"));
		}
	}
	
	// Use this for initialization
	void Start () {
		// Only a successful ping goes on to check or create a session; a failed one leaves online
		// false and any restored session unverified.
		Client.Ping(delegate()
			{
				print ("Connected to Heroic Labs.");
				tried_to_connect = true;
				online = true;
				if (session != null) 
				{
					// A session that fails its ping is replaced by a new guest login, as when none
					// was stored.
					session.Ping(delegate()
					{
						print ("Successfully continued previous session.");
					},
					delegate(int status, string reason) {
						print ("Can't continue previous session.");
						// The replacement guest session is serialized back to ObscuredPrefs, so
						// the next Awake restores it instead of the rejected one. A failure here
						// is only ever logged as a warning.
						Client.LoginAnonymous (GameData.device_uid, delegate(SessionClient new_guest_session) {
							session = new_guest_session;
							ObscuredPrefs.SetString("Session", session.Serialize());
						}, delegate(int login_status, string login_reason) {
							Debug.LogWarning (login_status + ": " + login_reason);
						});
					});
				}
				else
					{
						// First-launch path: a fresh anonymous login whose session is saved, so
						// later launches take the session-ping branch above.
						Client.LoginAnonymous (GameData.device_uid,
						delegate(SessionClient new_guest_session) {
							print("No previous session found, new session has been created, logged in as guest.");
							session = new_guest_session;
							ObscuredPrefs.SetString("Session", session.Serialize());
						},

						delegate(int status, string reason) {
							// Statuses of 500 and above are HTTP server errors and are logged as
							// errors; lower codes, such as 4xx client errors, only as warnings.
							// The same split recurs in the other failure callbacks.
							if (status >= 500) {
								Debug.LogError (status + ": " + reason);
							} else {
								Debug.LogWarning (status + ": " + reason);
							}
						});
					}
			},
			delegate (int status, string reason) {
				print ("Can't connect to Heroic Labs servers.");
				tried_to_connect = true;
				online = false;
				if (status >= 500) {
					Debug.LogError (status + ": " + reason);
				} else {
					Debug.LogWarning (status + ": " + reason);
				}
			});
	}

	/// <summary>
	/// Requires a non-null session. It compares the stored "Stamp" time with GameData.timestamp,
	/// both parsed as 64-bit integers, and lets the newer side win.
	/// </summary>
	public void CompareTimestampsAndSaveOrLoadData(){
		session.StorageGet("Stamp",
		                   delegate(IDictionary<string, string> DictGet) {
			string outstamp;
			// A missing "Time" key leaves outstamp null, and TryParse then yields 0, as it does
			// for any unparsable text; the same holds for the local stamp.
			DictGet.TryGetValue("Time", out outstamp);
			long online_storage_timestamp;
			Int64.TryParse(outstamp, out online_storage_timestamp);
			long local_timestamp;
			Int64.TryParse(GameData.timestamp, out local_timestamp);
				// Ties go to saving. Example: with nothing stored remotely the value is 0, which
				// is never larger than a non-negative local stamp, so a first sync uploads local
				// data. Only a strictly larger remote stamp triggers a load.
				if (online_storage_timestamp <= local_timestamp) 
				{
					print ("<color=red>SAVING</color> Online storage timestamp: " + online_storage_timestamp + " Local timestamp: " + local_timestamp);
					StartCoroutine(SaveEverything ());
				}
				else 
				{
					print ("<color=red>LOADING</color> Online storage timestamp: " + online_storage_timestamp + " Local timestamp: " + local_timestamp);
					StartCoroutine(LoadEverything ());
				}
		},
		delegate (int status, string reason){
			if (status >= 500) {
				Debug.LogError (status + ": " + reason);
			} else {
				Debug.LogWarning (status + ": " + reason);
			}
		});
	}
		

	/// <summary>
	/// Does nothing when online is false. Otherwise it writes a new stamp, uploads a snapshot of
	/// GameData, and yields until the upload is answered, or returns at once if an earlier save
	/// already set the success flag.
	/// </summary>
	public IEnumerator SaveEverything(){
		if (online) 
		{
				GameObject.Find ("MenuInterface").SendMessage ("ShowSavingLoadingState", "SAVING");
				Dictionary<string, string> timestamp = new Dictionary<string, string>();
				// The format sorts and compares as a number, e.g. 2:05:07.1234 pm on the 9th of a
				// month gives "yyyyMM09140507" followed by "1234". It is UTC, so stamps from devices
				// in other time zones compare in the order they were made.
				timestamp.Add("Time", System.DateTime.UtcNow.ToString("yyyyMMddHHmmssffff"));
				// The stamp write is not awaited: its success callback is empty and the data
				// upload below starts right away, so the two requests may finish in either order.
				session.StoragePut("Stamp", timestamp,
				       		delegate() {},
				       		delegate (int status, string reason){
								if (status >= 500) {
									Debug.LogError (status + ": " + reason);
								} else {
									Debug.LogWarning (status + ": " + reason);
								}
							}
				);
				// These keys are shared with LoadEverything, which reads the same names. A key
				// renamed on one side only makes that value load as null or 0.
				var dictionary = new Dictionary<string, string>();
				// Add throws on a duplicate key. The catch only prints, and any entries added
				// before the exception are still uploaded below.
				try
				{
					dictionary.Add("Account",GameData.account);
					dictionary.Add("Language",GameData.language_settings);
					dictionary.Add("Blood",GameData.blood_settings);
					dictionary.Add("Audio",GameData.audio_settings);

					dictionary.Add("Difficulty",GameData.difficulty.ToString());

					dictionary.Add("Score",GameData.score.ToString());
					dictionary.Add("HiScore",GameData.high_score.ToString());
					dictionary.Add("Wave",GameData.wave.ToString());
					dictionary.Add("MaxWave",GameData.high_wave.ToString());
					dictionary.Add("Kills",GameData.kills.ToString());
					dictionary.Add("Deaths",GameData.deaths.ToString());
					dictionary.Add("Innocents",GameData.innocents_died.ToString());
					dictionary.Add("Shots",GameData.shots_made.ToString());

					dictionary.Add("Lives",GameData.lives.ToString());
					dictionary.Add("Fame",GameData.fame_tokens.ToString());
					dictionary.Add("LVL",GameData.level.ToString());
					dictionary.Add("EXP",GameData.experience.ToString());

					//augments
					dictionary.Add("CurrentAugment",GameData.equipped_augment);
					dictionary.Add("Multiplier",GameData.multiplier_augment.ToString());
					dictionary.Add("Luck",GameData.luck_augment.ToString());
					dictionary.Add("Speed",GameData.bullet_speed_augment.ToString());

					//ammunition
					dictionary.Add("CurrentAmmo",GameData.equipped_ammo);
					dictionary.Add("ExplosiveAmmo",GameData.razor_ammo.ToString());
					dictionary.Add("AntigravAmmo",GameData.antigravity_ammo.ToString());
					dictionary.Add("AbsorbingAmmo",GameData.absorbing_ammo.ToString());
					dictionary.Add("InstantAmmo",GameData.instant_ammo.ToString());
					dictionary.Add("ControlAmmo",GameData.controllable_ammo.ToString());

					//items
					dictionary.Add("CurrentItem",GameData.equipped_item);
					dictionary.Add("BoughtElfEars",GameData.bought_elf_ears);
					dictionary.Add("BoughtEars",GameData.bought_cat_ears);
					dictionary.Add("BoughtPruzin",GameData.bought_alien_antennas);
					dictionary.Add("BoughtSantaHat",GameData.bought_santa_hat);
					dictionary.Add("BoughtDiadema",GameData.bought_diadem);
					dictionary.Add("BoughtHorseMask",GameData.bought_horse_mask);
					dictionary.Add("BoughtWitchHat",GameData.bought_witch_hat);
					dictionary.Add("BoughtGoldFp",GameData.bought_gold_ft_necklace);
					dictionary.Add("BoughtTotemMask",GameData.bought_totem_mask);
					dictionary.Add("BoughtAqua",GameData.bought_diving_mask);
					dictionary.Add("BoughtHorns",GameData.bought_devil_horns);
					dictionary.Add("BoughtRobot",GameData.bought_terminator_mask);
					dictionary.Add("BoughtSnakes",GameData.bought_medusa_hat);

					//bullet trails
					dictionary.Add("CurrentTrail",GameData.equipped_trail);
					dictionary.Add("BoughtRainbowBullet",GameData.bought_rainbow_trail);
					dictionary.Add("BoughtHeartBullet",GameData.bought_love_trail);
					dictionary.Add("BoughtShadowBullet",GameData.bought_shadow_trail);

					// Achievements are saved by position. Example: states true, false, true in
					// achievements_states order give AchievementUnlocked_0 "True", _1 "False", _2
					// "True". LoadEverything maps index m through achievements_keys[m], so both
					// must list achievements in the same order.
					int i = 0;
					foreach (bool unlocked in GameData.achievements_states.Values) 
					{
						if (unlocked) 
						{
							dictionary.Add("AchievementUnlocked_" + i, "True");
						} 
						else if (!unlocked) 
						{
							// Each i is new, so this indexer inserts just as Add does above.
							dictionary["AchievementUnlocked_" + i] = "False";
						}
						i++;
					}
				}
				catch (Exception e) {
					print (e);
				}
				// Created fresh for each call, unlike the static success flag, so one failed save
				// does not affect later calls.
				bool save_failed = false;
				session.StoragePut("DEUL", dictionary, 
					            delegate()
					            {
									print ("All game data has been saved to online storage.");
									// Other scripts can read this static flag to learn that a save
									// has completed at least once.
									saved_game_data_to_online_storage = true;
									GameObject.Find ("MenuInterface").SendMessage ("HideSavingLoadingState");
					            },
					            delegate (int status, string reason){
									// A failed write hides the saving state too and ends the wait below.
									save_failed = true;
									GameObject.Find ("MenuInterface").SendMessage ("HideSavingLoadingState");
									if (status >= 500) {
										Debug.LogError (status + ": " + reason);
									} else {
										Debug.LogWarning (status + ": " + reason);
									}});
				// Polls once a second until the write is answered; the flag is never reset here.
				while (!saved_game_data_to_online_storage && !save_failed){
					yield return new WaitForSeconds(1.0f);
				}
			}
		}

	/// <summary>
	/// Does nothing when online is false. Otherwise it stamps the server, reads "DEUL", overwrites
	/// GameData field by field, and yields until the read is answered.
	/// </summary>
	public IEnumerator LoadEverything(){
		if (online) 
		{
				GameObject.Find ("MenuInterface").SendMessage ("ShowSavingLoadingState", "LOADING");
				Dictionary<string, string> timestamp = new Dictionary<string, string>();
				// Loading also writes a fresh stamp, so on the next comparison the server copy
				// counts as newer unless GameData.timestamp has moved past it.
				timestamp.Add("Time", System.DateTime.UtcNow.ToString("yyyyMMddHHmmssffff"));
				session.StoragePut("Stamp", timestamp,
					delegate() {},
					delegate (int status, string reason){
						if (status >= 500) {
							Debug.LogError (status + ": " + reason);
						} else {
							Debug.LogWarning (status + ": " + reason);
						}
					});
				// Created for each call and set only by the failure callback below.
				bool load_failed = false;
				session.StorageGet("DEUL",
				                   delegate(IDictionary<string, string> dictionary) {
					// Every field follows one pattern: a missing key gives null, string fields
					// take that null and numeric fields parse it to 0. Example: a record without
					// "Lives" sets GameData.lives to 0 instead of keeping the local count.
					try 
					{
						string outaccount;
						dictionary.TryGetValue("Account", out outaccount);
						GameData.account = outaccount;
						
						string outlanguage;
						dictionary.TryGetValue("Language", out outlanguage);
						GameData.language_settings= outlanguage;
						
						string outblood;
						dictionary.TryGetValue("Blood", out outblood);
						GameData.blood_settings= outblood;
						
						string outaudio;
						dictionary.TryGetValue("Audio", out outaudio);
						GameData.audio_settings= outaudio;
						
						string outdifficulty;
						dictionary.TryGetValue("Difficulty", out outdifficulty);
						float outgameplaydifficulty;
						// difficulty and experience are parsed as float, the other numbers as
						// Int32. A stored number outside the int range fails to parse and becomes
						// 0.
						float.TryParse(outdifficulty, out outgameplaydifficulty);
						GameData.difficulty = outgameplaydifficulty;
						
						string outscore;
						dictionary.TryGetValue("Score", out outscore);
						int outscoreint;
						Int32.TryParse(outscore, out outscoreint);
						GameData.score = outscoreint;
						
						string outhiscore;
						dictionary.TryGetValue("HiScore", out outhiscore);
						int outhiscoreint;
						Int32.TryParse(outhiscore, out outhiscoreint);
						GameData.high_score = outhiscoreint;
						
						string outwave;
						dictionary.TryGetValue("Wave", out outwave);
						int outwaveint;
						Int32.TryParse(outwave, out outwaveint);
						GameData.wave = outwaveint;
						
						string outmaxwave;
						dictionary.TryGetValue("MaxWave", out outmaxwave);
						int outmaxwaveint;
						Int32.TryParse(outmaxwave, out outmaxwaveint);
						GameData.high_wave = outmaxwaveint;
						
						string outkills;
						dictionary.TryGetValue("Kills", out outkills);
						int outkillsint;
						Int32.TryParse(outkills, out outkillsint);
						GameData.kills = outkillsint;
						
						string outdeaths;
						dictionary.TryGetValue("Deaths", out outdeaths);
						int outdeathsint;
						Int32.TryParse(outdeaths, out outdeathsint);
						GameData.deaths = outdeathsint;
						
						string outinnocents;
						dictionary.TryGetValue("Innocents", out outinnocents);
						int outinnocentsint;
						Int32.TryParse(outinnocents, out outinnocentsint);
						GameData.innocents_died = outinnocentsint;
						
						string outshots;
						dictionary.TryGetValue("Shots", out outshots);
						int outshotsint;
						Int32.TryParse(outshots, out outshotsint);
						GameData.shots_made = outshotsint;
						
						string outlives;
						dictionary.TryGetValue("Lives", out outlives);
						int outlivesint;
						Int32.TryParse(outlives, out outlivesint);
						GameData.lives = outlivesint;
						
						string outfame;
						dictionary.TryGetValue("Fame", out outfame);
						int outfameint;
						Int32.TryParse(outfame, out outfameint);
						GameData.fame_tokens = outfameint;
						
						string outlvl;
						dictionary.TryGetValue("LVL", out outlvl);
						int outlvlint;
						Int32.TryParse(outlvl, out outlvlint);
						GameData.level = outlvlint;
						
						string outexp;
						dictionary.TryGetValue("EXP", out outexp);
						float outexpdecimal;
						float.TryParse(outexp, out outexpdecimal);
						GameData.experience = outexpdecimal;
						
						//augments
						string outcurrentaugment;
						dictionary.TryGetValue("CurrentAugment", out outcurrentaugment);
						GameData.equipped_augment = outcurrentaugment;
						
						string outmultiplier;
						dictionary.TryGetValue("Multiplier", out outmultiplier);
						int outmultiplierint;
						Int32.TryParse(outmultiplier, out outmultiplierint);
						GameData.multiplier_augment = outmultiplierint;
						
						string outluck;
						dictionary.TryGetValue("Luck", out outluck);
						int outluckint;
						Int32.TryParse(outluck, out outluckint);
						GameData.luck_augment = outluckint;
						
						string outspeed;
						dictionary.TryGetValue("Speed", out outspeed);
						int outspeedint;
						Int32.TryParse(outspeed, out outspeedint);
						GameData.bullet_speed_augment = outspeedint;
						
						//ammo
						string outcurrentammo;
						dictionary.TryGetValue("CurrentAmmo", out outcurrentammo);
						GameData.equipped_ammo = outcurrentammo;
						
						string outexplosive;
						dictionary.TryGetValue("ExplosiveAmmo", out outexplosive);
						int outexplosiveint;
						Int32.TryParse(outexplosive, out outexplosiveint);
						GameData.razor_ammo = outexplosiveint;
						
						string outantigrav;
						dictionary.TryGetValue("AntigravAmmo", out outantigrav);
						int outantigravint;
						Int32.TryParse(outantigrav, out outantigravint);
						GameData.antigravity_ammo = outantigravint;
						
						string outabsorbing;
						dictionary.TryGetValue("AbsorbingAmmo", out outabsorbing);
						int outabsorbingint;
						Int32.TryParse(outabsorbing, out outabsorbingint);
						GameData.absorbing_ammo = outabsorbingint;
						
						string outinstant;
						dictionary.TryGetValue("InstantAmmo", out outinstant);
						int outinstantint;
						Int32.TryParse(outinstant, out outinstantint);
						GameData.instant_ammo = outinstantint;
						
						string outcontrollable;
						dictionary.TryGetValue("ControlAmmo", out outcontrollable);
						int outcontrollableint;
						Int32.TryParse(outcontrollable, out outcontrollableint);
						GameData.controllable_ammo = outcontrollableint;
						
						//hats
						string outcuritem;
						dictionary.TryGetValue("CurrentItem", out outcuritem);
						GameData.equipped_item = outcuritem;
						
						string outelfears;
						dictionary.TryGetValue("BoughtElfEars", out outelfears);
						GameData.bought_elf_ears = outelfears;
						
						string outcatears;
						dictionary.TryGetValue("BoughtEars", out outcatears);
						GameData.bought_cat_ears = outcatears;
						
						string outantennas;
						dictionary.TryGetValue("BoughtPruzin", out outantennas);
						GameData.bought_alien_antennas = outantennas;
						
						string outsanta;
						dictionary.TryGetValue("BoughtSantaHat", out outsanta);
						GameData.bought_santa_hat = outsanta;
						
						string outdiadema;
						dictionary.TryGetValue("BoughtDiadema", out outdiadema);
						GameData.bought_diadem = outdiadema;
						
						string outhorsemask;
						dictionary.TryGetValue("BoughtHorseMask", out outhorsemask);
						GameData.bought_horse_mask= outhorsemask;
						
						string outwitchhat;
						dictionary.TryGetValue("BoughtWitchHat", out outwitchhat);
						GameData.bought_witch_hat = outwitchhat;
						
						string outfp;
						dictionary.TryGetValue("BoughtGoldFp", out outfp);
						GameData.bought_gold_ft_necklace = outfp;
						
						string outtotem;
						dictionary.TryGetValue("BoughtTotemMask", out outtotem);
						GameData.bought_totem_mask = outtotem;
						
						string outdiving;
						dictionary.TryGetValue("BoughtAqua", out outdiving);
						GameData.bought_diving_mask = outdiving;
						
						string outhorns;
						dictionary.TryGetValue("BoughtHorns", out outhorns);
						GameData.bought_devil_horns = outhorns;
						
						string outrobot;
						dictionary.TryGetValue("BoughtRobot", out outrobot);
						GameData.bought_terminator_mask = outrobot;
						
						string outmedusahat;
						dictionary.TryGetValue("BoughtSnakes", out outmedusahat);
						GameData.bought_medusa_hat = outmedusahat;

						//bullet trails
						string outcurrenttrail;
						dictionary.TryGetValue("CurrentTrail", out outcurrenttrail);
						GameData.equipped_trail = outcurrenttrail;
						
						string outrainbowtrail;
						dictionary.TryGetValue("BoughtRainbowBullet", out outrainbowtrail);
						GameData.bought_rainbow_trail = outrainbowtrail;
						
						string outlovetrail;
						dictionary.TryGetValue("BoughtHeartBullet", out outlovetrail);
						GameData.bought_love_trail = outlovetrail;
						
						string outshadowtrail;
						dictionary.TryGetValue("BoughtShadowBullet", out outshadowtrail);
						GameData.bought_shadow_trail = outshadowtrail;

						// This enumerator over achievements_texts advances once per index and is
						// used only for the log lines, so it pairs with achievements_keys by
						// position.
						var enumerator = GameData.achievements_texts.GetEnumerator();
						for (int m = 0; m < GameData.achievements_keys.Length; m++)
						{ 
							enumerator.MoveNext();
							string outach;
							dictionary.TryGetValue("AchievementUnlocked_" + m, out outach);
							// Unlike the fields above, a missing or unexpected value leaves the
							// local achievement state unchanged.
							if (outach == "True") 
							{
								GameData.achievements_states[GameData.achievements_keys[m]] = true;
								print ("Updating local achievement with TRUE " + GameData.achievements_keys [m] + " " + enumerator.Current.Key + " " + enumerator.Current.Value + " state using account data.");
							}

							else if (outach == "False") 
							{
								GameData.achievements_states[GameData.achievements_keys[m]] = false;
								print ("Updating local achievement with FALSE " + GameData.achievements_keys [m] + " " + enumerator.Current.Key + " " + enumerator.Current.Value + " state using account data.");
							}
						}
					}
					catch (Exception e) {
						print (e);
					}
					print ("All game data has been loaded from online storage.");
					// These steps sit outside the try, so the flag, the blood remap and hiding the
					// menu state still happen when a parse step threw partway.
					loaded_game_data_from_online_storage = true;
					// Stored "Show" and "Hide" become "Enabled" and "Disabled"; any other value,
					// null included, is kept as loaded.
					if (GameData.blood_settings == "Show")
					{
						GameData.blood_settings = "Enabled";
					}
					else if (GameData.blood_settings == "Hide")
					{
						GameData.blood_settings = "Disabled";
					}
					GameObject.Find ("MenuInterface").SendMessage ("HideSavingLoadingState");
				},
				            			delegate (int status, string reason){
											// A failed read falls back to saving local data, which
											// reports back to the menu itself, and ends the wait
											// below.
											load_failed = true;
											StartCoroutine(SaveEverything ());
											if (status >= 500) {
												Debug.LogError (status + ": " + reason);
											} else {
												Debug.LogWarning (status + ": " + reason);
											}
										});
				// Polls once a second until the read is answered; the flag is never reset here.
				while (!loaded_game_data_from_online_storage && !load_failed){
					yield return new WaitForSeconds(1.0f);
				}
		}
	}
}
