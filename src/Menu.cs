/*
 * Runs the main menu scene: account login, registration and guest setup through the online client,
 * the main menu and its sub-panels, settings toggles, statistics, leaderboards and achievements.
 * Start chooses between the account panel and the main menu from HeroicLabs.online and
 * GameData.registered. When online, it starts the web downloads that the message-of-the-day
 * polling in Update and the ban and VIP lookup in GetAndShowPlayerNickname read later. Most
 * buttons play a click and swap which panel GameObject is active, while settings live as strings
 * in the static GameData and are saved by messaging the HeroicLabs object. The ready flag gates
 * scene loads, quitting and logging out, and panel_button_pressed stops the account panels from
 * sending repeat requests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine.UI;
using UnityEngine.EventSystems;

using CodeStage.AntiCheat.ObscuredTypes;

using GameUp;

/// <summary>
/// Expects scene objects named HeroicLabs, LoadingScreen and Click, because its methods find them
/// by name and either send them messages or play their AudioSource.
/// </summary>
public class Menu : MonoBehaviour {
	//GameObjects
	public GameObject heroiclabs_panel;
	public GameObject register_panel;
	public InputField registration_player_name;
	public InputField registration_player_nickname;
	public InputField registration_player_email;
	public InputField registration_player_password;
	
	public InputField guest_player_nickname;
	
	public GameObject login_panel;
	public InputField login_player_email;
	public InputField login_player_password;
	
	public GameObject guest_panel;
	
	/// <summary>
	/// Set while a register, login, reset or guest request is in flight, so further clicks send no
	/// second request. The register, login and reset callbacks clear it on both outcomes, but Okay
	/// clears it only on failure.
	/// </summary>
	private bool panel_button_pressed = false;
	
	public GameObject error_message_panel;
	public Text error_message_text;
	
	public Text corner_player_nickname;
	public GameObject account_type_icon;
	/// <summary>
	/// Indexed by account type: element 0 is shown for ids on the VIP list and element 1 for ids on
	/// the ban list.
	/// </summary>
	public Sprite[] account_type_icons;
	public GameObject logout_button;
	
	public Text saving_loading_state;
	
	/// <summary>
	/// Gates LogOut, the Play methods, Quit and the reload in ChangeLanguage. Start sets it only on
	/// the offline branch; otherwise it stays false until HideSavingLoadingState runs, and
	/// ShowSavingLoadingState clears it again.
	/// </summary>
	private bool ready = false;
	public GameObject message_of_the_day_button;
	public GameObject vk_button;
	public GameObject twitter_button;
	
	public GameObject message_of_the_day;
	public Text message_of_the_day_text;
	/// <summary>
	/// One download per menu language, each started by LoadDataFromWebsite. Only the one matching
	/// GameData.language_settings is compared and shown, and English is used for any other value.
	/// </summary>
	private WWW english_message_of_the_day;
	private WWW russian_message_of_the_day;
	private WWW portuguese_message_of_the_day;
	/// <summary>
	/// Becomes true once the current language's message differs from the last one closed. From then
	/// on CheckForNewMessageOfTheDay stops comparing and instead waits to show the message.
	/// </summary>
	private bool new_message_of_the_day_available = false;
	
	/// <summary>
	/// Newline-separated gamer ids read by GetAndShowPlayerNickname. Both stay null unless
	/// LoadDataFromWebsite has run, which Start does only when online.
	/// </summary>
	private WWW vip_list;
	private WWW ban_list;
	
	/// <summary>
	/// Language this scene was built in. Update compares it with GameData.language_settings every
	/// frame and reloads the scene when they differ.
	/// </summary>
	private string menu_language;
	public GameObject main_menu;
	public GameObject mode_select;
	public GameObject settings;
	public GameObject statistics;
	public GameObject achievements;
	public GameObject achievements_button;
	public GameObject leaderboards;
	public GameObject leaderboards_button;
	public GameObject credits;
	
	public GameObject quit_button;

	public Text language_settings_value;
	public Text blood_settings_value;
	public Text audio_settings_value;
	
	public Text level;
	public Text score;
	public Text wave;

	public Text deaths;
	public Text shots;
	public Text innocents;
	public Text kills;

	public Text lifetime_leaderboard;
	public Text monthly_leaderboard;
	public Text waves_leaderboard;

	public Text achievements_list;
	/// <summary>
	/// Text objects created by Show_Achievements, kept so Back_From_Achievements can destroy them
	/// before the next visit builds a fresh set.
	/// </summary>
	private List<GameObject> achievement_texts = new List<GameObject>();
	
	public GameObject achievements_1;
	public GameObject achievements_back_button;
	
	public GameObject versus_button;

	void Start() {
		// Captured first so Update's comparison starts from the language this scene loaded with.
		menu_language = GameData.language_settings;
		
		// Online but not registered shows the account panel, opened on login, instead of the main
		// menu. GameData.registered holds the strings "True" and "False", not a bool.
		if (HeroicLabs.online && GameData.registered == "False") {
			LoadDataFromWebsite();
			heroiclabs_panel.SetActive (true);
			ShowLoginPanel();
		} else {
			main_menu.SetActive(true);
			
			if (HeroicLabs.online) {
				LoadDataFromWebsite();
				
				GetAndShowPlayerNickname();
				logout_button.SetActive(true);
				
				// Asks the HeroicLabs object to run its timestamp comparison; whether data is
				// saved or loaded is decided there.
				GameObject.Find("HeroicLabs").SendMessage("CompareTimestampsAndSaveOrLoadData");
				
				// Shows the message at once only if it hasn't been closed yet. Update's polling
				// can still raise a newer message later.
				if (GameData.message_of_the_day_shown == "False") {
					ShowMessageOfTheDay();
				}
				
				if (GameData.language_settings == "Russian") {
					vk_button.SetActive(true);
				}
			} else {
				// Offline, the network-only buttons are hidden and ready is set right away; the
				// online branch leaves ready false.
				vk_button.SetActive(false);
				twitter_button.SetActive(false);
				message_of_the_day_button.SetActive(false);
				ready = true;
			}
		}

		// After ChangeLanguage reloads the scene, the scene reopens on the settings panel with its
		// value labels filled, since Show_Settings isn't called on this path. The flag is cleared
		// so the next ordinary load shows the main menu.
		if (GameData.language_switched) {
			main_menu.SetActive(false);
			settings.SetActive (true);
			GameData.language_switched = false;
			// Uses the same label mapping as Show_Settings: an unset language falls back to the
			// device language. For example, an unset value on a Portuguese system shows
			// PORTUGUESE.
			switch(GameData.language_settings) {
				case "English":
					language_settings_value.GetComponent<Text>().text = "ENGLISH";
					break;
				case "Russian":
					language_settings_value.GetComponent<Text>().text = "РУССКИЙ";
					break;
				case "Portuguese":
					language_settings_value.GetComponent<Text>().text = "PORTUGUESE";
					break;
				default:
					if (Application.systemLanguage == SystemLanguage.Russian) {
						language_settings_value.GetComponent<Text>().text = "РУССКИЙ";
					} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
						language_settings_value.GetComponent<Text>().text = "PORTUGUESE";
					} else {
						language_settings_value.GetComponent<Text>().text = "ENGLISH";
					}
					break;
			}

			// Any value other than Disabled, including an unset one, is labeled ENABLED; audio
			// below does the same for unknown values.
			switch(GameData.blood_settings) {
				case "Enabled":
					blood_settings_value.GetComponent<Text>().text = "ENABLED";
					break;
				case "Disabled":
					blood_settings_value.GetComponent<Text>().text = "DISABLED";
					break;
				default:
					blood_settings_value.GetComponent<Text>().text = "ENABLED";
					break;
			}
			
			switch(GameData.audio_settings) {
				case "Enabled":
					audio_settings_value.GetComponent<Text>().text = "ENABLED";
					break;
				case "NoSounds":
					audio_settings_value.GetComponent<Text>().text = "MUTE SOUNDS";
					break;
				case "NoMusic":
					audio_settings_value.GetComponent<Text>().text = "MUTE MUSIC";
					break;
				case "Disabled":
					audio_settings_value.GetComponent<Text>().text = "DISABLED";
					break;
				default:
					audio_settings_value.GetComponent<Text>().text = "ENABLED";
					break;
			}
			
			Translator.Translate();
		}
		
		// Cleared on every menu start; PlayBottles sets it to True just before loading that scene.
		ObscuredPrefs.SetString("LoadedBottlesSceneFromMenu", "False");
	}
	
	void Update() {
		//To reload the scene in case the user switches the language in-game, but presses back and goes to Main Menu
		if (menu_language != GameData.language_settings) {
			print("Menu language: " + menu_language + " Storage language: " + GameData.language_settings + " <color=red>Scene will be restarted.</color>");
			// Updating menu_language before sending LoadLevel keeps the following frames from
			// sending another reload while this one is pending.
			menu_language = GameData.language_settings;
			GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 1);
		}
		
		// Polls the message downloads every frame while online, but not while the account panel is
		// up.
		if (!heroiclabs_panel.activeSelf && HeroicLabs.online) {
			CheckForNewMessageOfTheDay();
		}
		
		// Escape goes through Quit, so it does nothing until ready is set.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Quit();
		}
	}
	

	/// <summary>
	/// Switches to registration and carries over any email and password already typed on the login
	/// panel; empty login fields leave the registration fields unchanged.
	/// </summary>
	public void ShowRegistrationPanel() {
		PlayButtonSound();
		if (!register_panel.activeSelf) {
			register_panel.SetActive(true);
			login_panel.SetActive(false);
			guest_panel.SetActive(false);
		}
		if (login_player_email.text != string.Empty) {
			registration_player_email.text = login_player_email.text;
		}
		if (login_player_password.text != string.Empty) {
			registration_player_password.text = login_player_password.text;
		}
	}
	
	public void Register() {
		PlayButtonSound();
		if (!panel_button_pressed) {
			panel_button_pressed = true;
			print (registration_player_email.text);
			// The password field is passed as both password and confirmation, so the two always
			// match. The current session is passed along. On success the returned session replaces
			// HeroicLabs.session and is saved serialized under Session before LoadEverything is
			// sent.
			Client.CreateEmailAccount(registration_player_email.text, registration_player_password.text, registration_player_password.text, registration_player_name.text, registration_player_nickname.text, HeroicLabs.session, delegate(SessionClient registrationSession) {
				panel_button_pressed = false;
				
				print ("Guest account became registered.");

				GameData.registered = "True";
				logout_button.SetActive(true);
				
				HeroicLabs.session = registrationSession;
				ObscuredPrefs.SetString ("Session", HeroicLabs.session.Serialize ());
				
				GameObject.Find("HeroicLabs").SendMessage("LoadEverything");
				
				GetAndShowPlayerNickname();
				
				heroiclabs_panel.SetActive(false);
				main_menu.SetActive(true);
			}, delegate(int status, string reason) {
				panel_button_pressed = false;
				ShowErrorMessage(reason);
				if (status >= 500) {
					Debug.LogErrorFormat ("The request failed with '{0}' and '{1}'.", status, reason);
				} else {
					Debug.LogWarning (status + ": " + reason);
				}
			});
		}
	}

	/// <summary>
	/// Mirror of ShowRegistrationPanel: it copies non-empty registration email and password back
	/// into the login fields. Start also calls it, so the click plays when the scene opens on the
	/// account panel.
	/// </summary>
	public void ShowLoginPanel() {
		PlayButtonSound();
		if(!login_panel.activeSelf) {
			register_panel.SetActive(false);
			login_panel.SetActive(true);
			guest_panel.SetActive(false);
		}
		if (registration_player_email.text != string.Empty) {
			login_player_email.text = registration_player_email.text;
		}
		if (registration_player_password.text != string.Empty) {
			login_player_password.text = registration_player_password.text;
		}
	}

	public void LogIn() {
		PlayButtonSound();
		if (!panel_button_pressed) {
			panel_button_pressed = true;
			// The success path matches Register: the session is replaced and saved under Session,
			// then LoadEverything is sent and the nickname is fetched.
			Client.LoginEmail(login_player_email.text, login_player_password.text, delegate(SessionClient loginSession) {
				panel_button_pressed = false;
				
				print ("Guest logged in as registered account.");
				
				GameData.registered = "True";
				logout_button.SetActive(true);
				
				HeroicLabs.session = loginSession;
				ObscuredPrefs.SetString("Session", HeroicLabs.session.Serialize());

				GameObject.Find("HeroicLabs").SendMessage("LoadEverything");
				
				GetAndShowPlayerNickname();
				
				heroiclabs_panel.SetActive(false);
				main_menu.SetActive(true);
			}, delegate(int status, string reason) {
				panel_button_pressed = false;
				print(login_player_email.text);
				ShowErrorMessage(reason);
				if (status >= 500) {
					Debug.LogErrorFormat ("The request failed with '{0}' and '{1}'.", status, reason);
				} else {
					Debug.LogWarning (status + ": " + reason);
				}
			});
		}
	}
	
	public void ResetPassword() {
		PlayButtonSound();
		if (!panel_button_pressed) {
			panel_button_pressed = true;
			// Uses the login email field. On success it reuses the error panel to tell the player
			// to check their email.
			Client.ResetEmailAccount(login_player_email.text, delegate() {
				panel_button_pressed = false;
				
				print ("Email has been sent!");
				
				ShowErrorMessage("CHECK YOUR EMAIL");
			}, delegate(int status, string reason) {
				panel_button_pressed = false;
				ShowErrorMessage(reason);
				if (status >= 500) {
					Debug.LogError(status + ": " + reason);
				} else {
					Debug.LogWarning(status + ": " + reason);
				}
			});
		}
	}

	/// <summary>
	/// Only the nickname carries over to the guest panel, since the guest path uses no email or
	/// password.
	/// </summary>
	public void ShowGuestPanel() {
		PlayButtonSound();
		if(!guest_panel.activeSelf) {
			register_panel.SetActive(false);
			login_panel.SetActive(false);
			guest_panel.SetActive(true);
		}
		if (registration_player_nickname.text != string.Empty) {
			guest_player_nickname.text = registration_player_nickname.text;
		}
	}
	
	/// <summary>
	/// Renames the gamer on the server when a nickname was typed, otherwise just fetches the
	/// current nickname. The panel switch, registered flag and LoadEverything below run on every
	/// call, before the rename reply arrives.
	/// </summary>
	public void Okay() {
		PlayButtonSound();
		if (!panel_button_pressed) {
			panel_button_pressed = true;
			if (guest_player_nickname.text != string.Empty) {
				HeroicLabs.session.UpdateGamer(guest_player_nickname.text, delegate() {
					GetAndShowPlayerNickname();
				}, delegate(int status, string reason) {
					ShowErrorMessage(reason);
					panel_button_pressed = false;
					if (status >= 500) {
						Debug.LogError(status + ": " + reason);
					} else {
						Debug.LogWarning(status + ": " + reason);
					}
				});
			} else {
				GetAndShowPlayerNickname();
			}
		}

		heroiclabs_panel.SetActive(false);
		// A guest is marked registered too, so later loads of this scene take Start's main menu
		// branch.
		GameData.registered = "True";
		logout_button.SetActive(true);
		
		GameObject.Find("HeroicLabs").SendMessage("LoadEverything");

		main_menu.SetActive(true);
	}

	public void CloseErrorMessage() {
		PlayButtonSound();
		error_message_text.text = string.Empty;
		error_message_panel.SetActive(false);
	}
	
	/// <summary>
	/// Also plays the click, so failures reported from callbacks are heard as well as shown.
	/// </summary>
	private void ShowErrorMessage(string error_text) {
		PlayButtonSound();
		error_message_text.text = error_text;
		Translator.Translate();
		error_message_panel.SetActive(true);
	}
	
	/// <summary>
	/// Fetches the gamer, shows and stores the nickname, then sets GameData.account from the ban
	/// and VIP lists. If either download is unfinished, it hands off to
	/// GetPlayerNicknameWhenListsLoaded, which calls this method again, so the gamer is requested a
	/// second time.
	/// </summary>
	private void GetAndShowPlayerNickname() {
		HeroicLabs.session.Gamer(delegate(Gamer gamer) {
			// The label is null-checked, but the nickname is stored in GameData even when there is
			// no label.
			if (corner_player_nickname != null) {
				corner_player_nickname.text = gamer.Nickname;
			}
			print ("Player's nickname: " + gamer.Nickname);
			GameData.nickname = gamer.Nickname;
			
			// The lists are still downloading when the reply comes first, so the lookup runs again
			// once both have finished.
			if (!ban_list.isDone || !vip_list.isDone) {
				StartCoroutine(GetPlayerNicknameWhenListsLoaded());
				return;
			}
			
			//Just checks if loaded successfully and switches the account to 'Cheater' type
			if (ban_list.isDone) {
				// Splits on the newline character only, and each line must equal GamerId exactly.
				// Every non-matching line before a match sets Default, so a list with no match
				// leaves the account as Default.
				List<string> lines = ban_list.text.Split (new[] { "\n"[0] }).ToList ();
				for (int i = 0; i < lines.Count; i++) {
					if (gamer.GamerId == lines [i]) {
						print (lines [i] + " is cheater, will show more ads.");
						GameData.account = "Cheater";
						
						if (account_type_icon != null) {
							account_type_icon.GetComponent<Image>().sprite = account_type_icons[1];
							account_type_icon.SetActive(true);
						}
						// Stops at the first match, so no later line in this loop can overwrite
						// Cheater with Default.
						break;
					} else {
						GameData.account = "Default";
					}
				}
			}
			
			
			//Just checks if loaded successfully and switches the account to 'VIP' type
			if (vip_list.isDone) {
				// Runs after the ban check and doesn't break. An id on both lists therefore ends
				// as VIP with the VIP icon, and an id on neither keeps whatever the ban loop left.
				List<string> lines = vip_list.text.Split (new[] { "\n"[0] }).ToList ();
				for (int i = 0; i < lines.Count; i++) {
					if (gamer.GamerId == lines [i]) {
						print (lines [i] + " is VIP, disabling ads.");
						GameData.account = "VIP";

						if (account_type_icon != null) {
							account_type_icon.GetComponent<Image>().sprite = account_type_icons[0];
							account_type_icon.SetActive(true);
						}
					}
				}
			}
		}, delegate(int status, string reason) {
			if (status >= 500) {
				Debug.LogError(status + ": " + reason);
			} else {
				Debug.LogWarning(status + ": " + reason);
			}
		});
	}
	
	/// <summary>
	/// Yields one frame at a time until both list downloads finish, then repeats the whole lookup.
	/// </summary>
	private IEnumerator GetPlayerNicknameWhenListsLoaded() {
		while (!ban_list.isDone || !vip_list.isDone) {
			yield return null;
		}
		GetAndShowPlayerNickname();
	}
	
	/// <summary>
	/// Hides logout and clears ready while a save or load is shown, so logout, play, quit and the
	/// language reload wait for HideSavingLoadingState.
	/// </summary>
	public void ShowSavingLoadingState(string state) {
		logout_button.SetActive(false);
		
		saving_loading_state.gameObject.SetActive(true);
		
		saving_loading_state.text = state;
		Translator.Translate();
		ready = false;
	}
	
	public void HideSavingLoadingState() {
		saving_loading_state.gameObject.SetActive(false);
		
		logout_button.SetActive(true);
		ready = true;
	}
	
	/// <summary>
	/// Sets registered to False and starts the scene reload before the anonymous login replies. The
	/// callback writes only HeroicLabs.session and the saved Session, not this menu's objects. On
	/// the reload, Start sees "False" and, when online, shows the account panel.
	/// </summary>
	public void LogOut() {
		if (ready) {
			PlayButtonSound();
			
			GameData.registered = "False";
			
			GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 1);
			
			Client.LoginAnonymous(GameData.device_uid, delegate(SessionClient AnonymousSession) {
				print ("Logged out and logged in as guest.");
				
				HeroicLabs.session = AnonymousSession;
				ObscuredPrefs.SetString("Session", HeroicLabs.session.Serialize());
			}, delegate(int status, string reason) {
				if (status >= 500) {
					Debug.LogError(status + ": " + reason);
				} else {
					Debug.LogWarning(status + ": " + reason);
				}
			});
		}
	}
	
	/// <summary>
	/// Starts five downloads without waiting; the three message files and the two id lists are read
	/// later through isDone checks. Calling it again replaces the handles with fresh downloads.
	/// </summary>
	public void LoadDataFromWebsite() {
		english_message_of_the_day = new WWW("http://www.game.example/motd_eng.txt");
		russian_message_of_the_day = new WWW("http://www.game.example/motd_rus.txt");
		portuguese_message_of_the_day = new WWW("http://www.game.example/motd_por.txt");
		
		vip_list = new WWW("https://www.game.example/vipsid.txt");
		ban_list = new WWW("https://www.game.example/blacklist.txt");
	}
	
	/// <summary>
	/// Works in two phases. Until a new message is found, it compares the finished download for the
	/// current language with the last closed message, and a difference sets the flag and marks the
	/// message unshown. After that it waits for all three downloads and shows the message while it
	/// is unshown. For example, with previous text A and a download of B, the flag turns true and
	/// later frames call ShowMessageOfTheDay until CloseMessageOfTheDay marks it shown.
	/// </summary>
	private void CheckForNewMessageOfTheDay() {
		if (!new_message_of_the_day_available) {
			switch(GameData.language_settings) {
				case "Russian":
					if (russian_message_of_the_day.isDone && GameData.previous_message_of_the_day != russian_message_of_the_day.text) {
						new_message_of_the_day_available = true;
						GameData.message_of_the_day_shown = "False";
					}
					break;
				case "Portuguese":
					if (portuguese_message_of_the_day.isDone && GameData.previous_message_of_the_day != portuguese_message_of_the_day.text) {
						new_message_of_the_day_available = true;
						GameData.message_of_the_day_shown = "False";
					}
					break;
				default:
					if (english_message_of_the_day.isDone && GameData.previous_message_of_the_day != english_message_of_the_day.text) {
						new_message_of_the_day_available = true;
						GameData.message_of_the_day_shown = "False";
					}
					break;
			}
		} else {
			// Waits for all three languages even though only one of them is shown.
			if (GameData.message_of_the_day_shown == "False" && english_message_of_the_day.isDone && portuguese_message_of_the_day.isDone && russian_message_of_the_day.isDone) {
				ShowMessageOfTheDay();
			}
		}
	}
	
	public void ShowMessageOfTheDay() {
		// Runs when the panel is hidden or still holds the placeholder, so repeated calls from the
		// polling stop once a real message is up. The panel opens only after a finished download
		// has replaced the placeholder; if the chosen download isn't done, nothing opens.
		if (!message_of_the_day.activeSelf || message_of_the_day_text.text == "MESSAGE OF THE DAY") {
			PlayButtonSound();
			
			switch (GameData.language_settings) {
				case "Russian":
					if (russian_message_of_the_day.isDone) {
						message_of_the_day_text.text = russian_message_of_the_day.text;
					}
					break;
				case "Portuguese":
					if (portuguese_message_of_the_day.isDone) {
						message_of_the_day_text.text = portuguese_message_of_the_day.text;
					}
					break;
				default:
					if (english_message_of_the_day.isDone) {
						message_of_the_day_text.text = english_message_of_the_day.text;
					}
					break;
			}
			
			if (message_of_the_day_text.text != "MESSAGE OF THE DAY") {
				message_of_the_day.SetActive(true);
			}
		}
	}
	
	public void CloseMessageOfTheDay() {
		PlayButtonSound();

		// Remembering the closed text makes CheckForNewMessageOfTheDay treat only a different text
		// as new; the shown flag is also saved to prefs.
		GameData.previous_message_of_the_day = message_of_the_day_text.text;
		ObscuredPrefs.SetString("MessageOfTheDayShown", "True");
		GameData.message_of_the_day_shown = "True";

		message_of_the_day.SetActive(false);
	}
	
	public void Show_Mode_Select() {
		PlayButtonSound();
		
		main_menu.SetActive(false);
		mode_select.SetActive(true);
	}
	
	public void Back_From_Mode_Select() {
		PlayButtonSound();
		
		main_menu.SetActive(true);
		mode_select.SetActive(false);
	}
	
	public void PlaySurvival() {
		// Each Play method loads a scene by index through the LoadingScreen object: 2 here, 3 for
		// versus, 4 for bottles and 5 for ragdolls. Index 1 is what Update and ChangeLanguage load
		// to restart this scene.
		if (ready) {
			PlayButtonSound();
			
			GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 2);
		}
	}
	
	public void PlayVersus() {
		if (ready) {
			PlayButtonSound();
			
			// Both versus scores are zeroed before loading, so each match started from the menu
			// begins at 0 to 0.
			GameData.player1_versus_score = 0;
			GameData.player2_versus_score = 0;
			GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 3);
		}
	}
	
	public void PlayBottles() {
		if (ready) {
			PlayButtonSound();
			
			ObscuredPrefs.SetString("LoadedBottlesSceneFromMenu", "True");
			GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 4);
		}
	}
	
//	Settings Menu
	public void Show_Settings() {
		// Fills the three value labels from GameData before the player sees them. An unset
		// language shows the device language, and unset blood or audio shows ENABLED.
		PlayButtonSound();
		
		main_menu.SetActive(false);
		settings.SetActive (true);

		switch(GameData.language_settings) {
			case "English":
				language_settings_value.GetComponent<Text>().text = "ENGLISH";
				break;
			case "Russian":
				language_settings_value.GetComponent<Text>().text = "РУССКИЙ";
				break;
			case "Portuguese":
				language_settings_value.GetComponent<Text>().text = "PORTUGUESE";
				break;
			default:
				if (Application.systemLanguage == SystemLanguage.Russian) {
					language_settings_value.GetComponent<Text>().text = "РУССКИЙ";
				} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
					language_settings_value.GetComponent<Text>().text = "PORTUGUESE";
				} else {
					language_settings_value.GetComponent<Text>().text = "ENGLISH";
				}
				break;
		}

		switch(GameData.blood_settings) {
			case "Enabled":
				blood_settings_value.GetComponent<Text>().text = "ENABLED";
				break;
			case "Disabled":
				blood_settings_value.GetComponent<Text>().text = "DISABLED";
				break;
			default:
				blood_settings_value.GetComponent<Text>().text = "ENABLED";
				break;
		}
		
		switch(GameData.audio_settings) {
			case "Enabled":
				audio_settings_value.GetComponent<Text>().text = "ENABLED";
				break;
			case "NoSounds":
				audio_settings_value.GetComponent<Text>().text = "MUTE SOUNDS";
				break;
			case "NoMusic":
				audio_settings_value.GetComponent<Text>().text = "MUTE MUSIC";
				break;
			case "Disabled":
				audio_settings_value.GetComponent<Text>().text = "DISABLED";
				break;
			default:
				audio_settings_value.GetComponent<Text>().text = "ENABLED";
				break;
		}
		
		Translator.Translate();
	}

	/// <summary>
	/// Cycles English, Russian, Portuguese and back to English; an unset value jumps to the device
	/// language instead of advancing. menu_language moves with it so Update doesn't also reload,
	/// and language_switched makes the reloaded Start reopen settings.
	/// </summary>
	public void ChangeLanguage() {
		PlayButtonSound();

		GameData.language_switched = true;

		switch(GameData.language_settings) {
			case "English":
				GameData.language_settings = "Russian";
				menu_language = "Russian";
				language_settings_value.GetComponent<Text>().text = "РУССКИЙ";
				break;
			case "Russian":
				GameData.language_settings = "Portuguese";
				menu_language = "Portuguese";
				language_settings_value.GetComponent<Text>().text = "PORTUGUESE";
				break;
			case "Portuguese":
				GameData.language_settings = "English";
				menu_language = "English";
				language_settings_value.GetComponent<Text>().text = "ENGLISH";
				break;
			default:
				if (Application.systemLanguage == SystemLanguage.Russian) {
					GameData.language_settings = "Russian";
					menu_language = "Russian";
					language_settings_value.GetComponent<Text>().text = "РУССКИЙ";
				} else if (Application.systemLanguage == SystemLanguage.Portuguese) {
					GameData.language_settings = "Portuguese";
					menu_language = "Portuguese";
					language_settings_value.GetComponent<Text>().text = "PORTUGUESE";
				} else {
					GameData.language_settings = "English";
					menu_language = "English";
					language_settings_value.GetComponent<Text>().text = "ENGLISH";
				}
				break;
		}
		
		// Saves and reloads only when ready. Otherwise the new language is stored and labeled but
		// this scene isn't reloaded, and language_switched stays set for the next load.
		if (ready) {
			GameObject.Find("HeroicLabs").SendMessage("SaveEverything");
			GameObject.Find("LoadingScreen").SendMessage("LoadLevel", 1);
		}
	}
	
	/// <summary>
	/// Toggles between Enabled and Disabled; any other value becomes Enabled.
	/// </summary>
	public void ChangeBlood() {
		PlayButtonSound();
		
		switch(GameData.blood_settings) {
			case "Enabled":
				GameData.blood_settings = "Disabled";
				blood_settings_value.GetComponent<Text>().text = "DISABLED";
				break;
			case "Disabled":
				GameData.blood_settings = "Enabled";
				blood_settings_value.GetComponent<Text>().text = "ENABLED";
				break;
			default:
				GameData.blood_settings = "Enabled";
				blood_settings_value.GetComponent<Text>().text = "ENABLED";
				break;
		}
		
		Translator.Translate();
	}
	
	/// <summary>
	/// Cycles Enabled, NoSounds, NoMusic, Disabled and back, and an unknown value becomes Enabled.
	/// The click plays only on the steps into NoMusic or Enabled.
	/// </summary>
	public void ChangeMuted() {
		switch(GameData.audio_settings) {
			case "Enabled":
				GameData.audio_settings = "NoSounds";
				audio_settings_value.GetComponent<Text>().text = "MUTE SOUNDS";
				break;
			case "NoSounds":
				PlayButtonSound();
				GameData.audio_settings = "NoMusic";
				audio_settings_value.GetComponent<Text>().text = "MUTE MUSIC";
				break;
			case "NoMusic":
				GameData.audio_settings = "Disabled";
				audio_settings_value.GetComponent<Text>().text = "DISABLED";
				break;
			case "Disabled":
				PlayButtonSound();
				GameData.audio_settings = "Enabled";
				audio_settings_value.GetComponent<Text>().text = "ENABLED";
				break;
			default:
				PlayButtonSound();
				GameData.audio_settings = "Enabled";
				audio_settings_value.GetComponent<Text>().text = "ENABLED";
				break;
		}

		print(GameData.audio_settings);
		
		Translator.Translate();
	}
	public void Back_From_Settings() {
		// Sends the save request before leaving, so blood and audio changes are passed to the
		// HeroicLabs object when settings close.
		GameObject.Find("HeroicLabs").SendMessage("SaveEverything");

		PlayButtonSound();
		
		settings.SetActive (false);
		main_menu.SetActive (true);
	}
	
	//Statistics Menu
	public void Show_Statistics() {
		// Offline, it greys the achievements and leaderboards buttons and shows the local highs.
		// Online, the wave and score labels fill only when the two rank requests reply, and each
		// falls back to the local value on failure.
		PlayButtonSound();

		main_menu.SetActive(false);
		statistics.SetActive(true);

		if (!HeroicLabs.online) {
			achievements_button.GetComponent<Text>().color = Color.grey;
			leaderboards_button.GetComponent<Text>().color = Color.grey;

			score.text = GameData.high_score.ToString();
			wave.text = GameData.high_wave.ToString();
		} else {
			HeroicLabs.session.LeaderboardAndRank(HeroicLabs.waves_leaderboard, delegate(LeaderboardAndRank success) {
				int best_wave;
				string CleanWaveScore = success.Rank.Score.ToString();
				// The rank score goes through text and int.TryParse, and text that doesn't parse
				// leaves 0, which is then stored as the high wave. For example, a score of 37
				// becomes "37" and then 37; the lifetime score below is handled the same way.
				int.TryParse(CleanWaveScore, out best_wave);
				GameData.high_wave = best_wave;
				wave.text = GameData.high_wave.ToString();
			}, delegate(int status, string reason) {
				wave.text = GameData.high_wave.ToString();
				
				if (status >= 500) {
					Debug.LogError(status + ": " + reason);
				} else {
					Debug.LogWarning(status + ": " + reason);
				}
			});
			
			HeroicLabs.session.LeaderboardAndRank(HeroicLabs.lifetime_leaderboard, delegate(LeaderboardAndRank success) {
				int best_score;
				string CleanLifetimeScore = success.Rank.Score.ToString();
				int.TryParse(CleanLifetimeScore, out best_score);
				GameData.high_score = best_score;
				score.text = GameData.high_score.ToString();
			}, delegate(int status, string reason) {
				score.text = GameData.high_score.ToString();
				
				if (status >= 500) {
					Debug.LogError(status + ": " + reason);
				} else {
					Debug.LogWarning(status + ": " + reason);
				}
			});
		}
		
		// These counters come from GameData in both modes and are set right away, while any rank
		// replies are still pending.
		level.text = GameData.level.ToString();
		shots.GetComponent<Text>().text = GameData.shots_made.ToString();
		innocents.GetComponent<Text>().text = GameData.innocents_died.ToString();
		deaths.GetComponent<Text>().text = GameData.deaths.ToString();
		kills.GetComponent<Text>().text = GameData.kills.ToString();
	}
	
	public void Back_From_Statistics() {
		PlayButtonSound();
		
		statistics.SetActive(false);
		main_menu.SetActive(true);
	}
	
	public void Show_Leaderboards() {
		// Works online only. It clears the three lists, then requests each board in pages of 50 at
		// offsets 0, 50, 100 and 150, up to 200 lines per board. Each page is requested from the
		// previous page's callback, so lines are appended in rank order. The three boards run
		// independently of each other.
		if (HeroicLabs.online) {
			logout_button.SetActive(false);
			corner_player_nickname.gameObject.SetActive(false);
		
			lifetime_leaderboard.GetComponent<Text>().text = null;
			monthly_leaderboard.GetComponent<Text>().text = null;
			waves_leaderboard.GetComponent<Text>().text = null;

			PlayButtonSound();
			
			statistics.SetActive(false);
			leaderboards.SetActive(true);
		
			Client.Leaderboard(HeroicLabs.lifetime_leaderboard, 50, 0, false, delegate(Leaderboard l) {
				// Advances the enumerator once per index up to Entries.Length. Each line is the
				// score padded to at least three digits, two spaces, then the name: 7 gives 007,
				// while 1234 stays 1234.
				IEnumerator<Leaderboard.Entry> e = l.GetEnumerator();
			
				for (int i = 0; i < l.Entries.Length; i++) {
					e.MoveNext();
					lifetime_leaderboard.GetComponent<Text>().text += e.Current.Score.ToString("000") + "  " + e.Current.Name + "\n";
				}
			
				// The second page starts at offset 50. A failure at any page stops that board's
				// chain and keeps the lines already added.
				Client.Leaderboard(HeroicLabs.lifetime_leaderboard, 50, 50, false, delegate(Leaderboard l2) {
					IEnumerator<Leaderboard.Entry> e2 = l2.GetEnumerator();
				
					for (int i = 0; i < l2.Entries.Length; i++) {
						e2.MoveNext();
						lifetime_leaderboard.GetComponent<Text>().text += e2.Current.Score.ToString("000") + "  " + e2.Current.Name + "\n";
					}
				
					Client.Leaderboard(HeroicLabs.lifetime_leaderboard, 50, 100, false, delegate(Leaderboard l3) {
						IEnumerator<Leaderboard.Entry> e3 = l3.GetEnumerator();
					
						for (int i = 0; i < l3.Entries.Length; i++) {
							e3.MoveNext();
							lifetime_leaderboard.GetComponent<Text>().text += e3.Current.Score.ToString("000") + "  " + e3.Current.Name + "\n";
						}
					
						Client.Leaderboard(HeroicLabs.lifetime_leaderboard, 50, 150, false, delegate(Leaderboard l4) {
							IEnumerator<Leaderboard.Entry> e4 = l4.GetEnumerator();
						
							for (int i = 0; i < l4.Entries.Length; i++) {
								e4.MoveNext();
								lifetime_leaderboard.GetComponent<Text>().text += e4.Current.Score.ToString("000") + "  " + e4.Current.Name + "\n";
							}
						}, delegate(int status, string reason) {
							if (status >= 500) {
								Debug.LogError(status + ": " + reason);
							} else {
								Debug.LogWarning(status + ": " + reason);
							}
						});
					}, delegate(int status, string reason) {
						if (status >= 500) {
							Debug.LogError(status + ": " + reason);
						} else {
							Debug.LogWarning(status + ": " + reason);
						}
					});
				}, delegate(int status, string reason) {
					if (status >= 500) {
						Debug.LogError(status + ": " + reason);
					} else {
						Debug.LogWarning(status + ": " + reason);
					}
				});
			}, delegate(int status, string reason) {
				if (status >= 500) {
					Debug.LogError(status + ": " + reason);
				} else {
					Debug.LogWarning(status + ": " + reason);
				}
			});
			
			// Monthly board, filled by the same four-page chain.
			Client.Leaderboard(HeroicLabs.monthly_leaderboard, 50, 0, false, delegate(Leaderboard l) {
				IEnumerator<Leaderboard.Entry> e = l.GetEnumerator();
			
				for (int i = 0; i < l.Entries.Length; i++) {
					e.MoveNext();
					monthly_leaderboard.GetComponent<Text>().text += e.Current.Score.ToString("000") + "  " + e.Current.Name + "\n";
				}
			
				Client.Leaderboard(HeroicLabs.monthly_leaderboard, 50, 50, false, delegate(Leaderboard l2) {
					IEnumerator<Leaderboard.Entry> e2 = l2.GetEnumerator();
				
					for (int i = 0; i < l2.Entries.Length; i++) {
						e2.MoveNext();
						monthly_leaderboard.GetComponent<Text>().text += e2.Current.Score.ToString("000") + "  " + e2.Current.Name + "\n";
					}
				
					Client.Leaderboard(HeroicLabs.monthly_leaderboard, 50, 100, false, delegate(Leaderboard l3) {
						IEnumerator<Leaderboard.Entry> e3 = l3.GetEnumerator();
					
						for (int i = 0; i < l3.Entries.Length; i++) {
							e3.MoveNext();
							monthly_leaderboard.GetComponent<Text>().text += e3.Current.Score.ToString("000") + "  " + e3.Current.Name + "\n";
						}
					
						Client.Leaderboard(HeroicLabs.monthly_leaderboard, 50, 150, false, delegate(Leaderboard l4) {
							IEnumerator<Leaderboard.Entry> e4 = l4.GetEnumerator();
						
							for (int i = 0; i < l4.Entries.Length; i++) {
								e4.MoveNext();
								monthly_leaderboard.GetComponent<Text>().text += e4.Current.Score.ToString("000") + "  " + e4.Current.Name + "\n";
							}
						}, delegate(int status, string reason) {
							if (status >= 500) {
								Debug.LogError(status + ": " + reason);
							} else {
								Debug.LogWarning(status + ": " + reason);
							}
						});
					}, delegate(int status, string reason) {
						if (status >= 500) {
							Debug.LogError(status + ": " + reason);
						} else {
							Debug.LogWarning(status + ": " + reason);
						}
					});
				}, delegate(int status, string reason) {
					if (status >= 500) {
						Debug.LogError(status + ": " + reason);
					} else {
						Debug.LogWarning(status + ": " + reason);
					}
				});
			}, delegate(int status, string reason) {
				if (status >= 500) {
					Debug.LogError(status + ": " + reason);
				} else {
					Debug.LogWarning(status + ": " + reason);
				}
			});
			
			// Waves board, filled by the same four-page chain.
			Client.Leaderboard(HeroicLabs.waves_leaderboard, 50, 0, false, delegate(Leaderboard l) {
				IEnumerator<Leaderboard.Entry> e = l.GetEnumerator();
			
				for (int i = 0; i < l.Entries.Length; i++) {
					e.MoveNext();
					waves_leaderboard.GetComponent<Text>().text += e.Current.Score.ToString("000") + "  " + e.Current.Name + "\n";
				}
			
				Client.Leaderboard(HeroicLabs.waves_leaderboard, 50, 50, false, delegate(Leaderboard l2) {
					IEnumerator<Leaderboard.Entry> e2 = l2.GetEnumerator();
				
					for (int i = 0; i < l2.Entries.Length; i++) {
						e2.MoveNext();
						waves_leaderboard.GetComponent<Text>().text += e2.Current.Score.ToString("000") + "  " + e2.Current.Name + "\n";
					}
				
					Client.Leaderboard(HeroicLabs.waves_leaderboard, 50, 100, false, delegate(Leaderboard l3) {
						IEnumerator<Leaderboard.Entry> e3 = l3.GetEnumerator();
					
						for (int i = 0; i < l3.Entries.Length; i++) {
							e3.MoveNext();
							waves_leaderboard.GetComponent<Text>().text += e3.Current.Score.ToString("000") + "  " + e3.Current.Name + "\n";
						}
					
						Client.Leaderboard(HeroicLabs.waves_leaderboard, 50, 150, false, delegate(Leaderboard l4) {
							IEnumerator<Leaderboard.Entry> e4 = l4.GetEnumerator();
						
							for (int i = 0; i < l4.Entries.Length; i++) {
								e4.MoveNext();
								waves_leaderboard.GetComponent<Text>().text += e4.Current.Score.ToString("000") + "  " + e4.Current.Name + "\n";
							}
						}, delegate(int status, string reason) {
							if (status >= 500) {
								Debug.LogError(status + ": " + reason);
							} else {
								Debug.LogWarning(status + ": " + reason);
							}
						});
					}, delegate(int status, string reason) {
						if (status >= 500) {
							Debug.LogError(status + ": " + reason);
						} else {
							Debug.LogWarning(status + ": " + reason);
						}
					});
				}, delegate(int status, string reason) {
					if (status >= 500) {
						Debug.LogError(status + ": " + reason);
					} else {
						Debug.LogWarning(status + ": " + reason);
					}
				});
			}, delegate(int status, string reason) {
				if (status >= 500) {
					Debug.LogError(status + ": " + reason);
				} else {
					Debug.LogWarning(status + ": " + reason);
				}
			});
		}
	}
	
	public void Back_From_Leaderboards() {
		// Restores the logout button and nickname label that Show_Leaderboards hid.
		logout_button.SetActive(true);
		corner_player_nickname.gameObject.SetActive(true);
		
		PlayButtonSound();
		
		leaderboards.SetActive(false);
		statistics.SetActive(true);
	}
	
	public void Show_Achievements() {
		// Works online only. It builds one name Text and one description Text per completed
		// achievement under achievements_1, copying the font from the back button and the name
		// color from the nickname label. Incomplete achievements take no space.
		if (HeroicLabs.online) {
			logout_button.SetActive(false);
			corner_player_nickname.gameObject.SetActive(false);

			PlayButtonSound();
		
			statistics.SetActive(false);
			achievements_list.text = string.Empty;
			achievements.SetActive(true);
			HeroicLabs.session.Achievements(delegate(AchievementList al) {
				IEnumerator<Achievement> a = al.GetEnumerator();
				// Vertical offset of the next completed pair, growing by 120 per pair. The third
				// completed pair has indent 240, so its name sits at y -290 and its description at
				// -335.
				float indent = 0;
			
				// Counts 1 through Length inclusive, so the enumerator advances exactly once per
				// achievement.
				for (ObscuredInt i = 1; i <= al.Achievements.Length; i++) {
					a.MoveNext();
				
					if (a.Current.IsCompleted()) {
						GameObject newAchievementName = new GameObject();
						newAchievementName.transform.SetParent(achievements_1.transform, false);
						newAchievementName.transform.localPosition = new Vector3 (0, -50-indent);
						newAchievementName.AddComponent<Text>();
						newAchievementName.GetComponent<Text>().font = achievements_back_button.GetComponent<Text>().font;
						newAchievementName.GetComponent<Text>().alignByGeometry = true;
						newAchievementName.GetComponent<Text>().horizontalOverflow = UnityEngine.HorizontalWrapMode.Wrap;
						newAchievementName.GetComponent<Text>().verticalOverflow = UnityEngine.VerticalWrapMode.Overflow;
						newAchievementName.GetComponent<Text>().lineSpacing = 1.2f;
						newAchievementName.GetComponent<Text>().fontSize = 50;
						newAchievementName.GetComponent<Text>().alignment = UnityEngine.TextAnchor.UpperCenter;
						newAchievementName.GetComponent<Text>().color = corner_player_nickname.color;
						newAchievementName.GetComponent<Text>().text = a.Current.Name;
						achievement_texts.Add(newAchievementName);
						
						GameObject newAchievementDescription = new GameObject();
						newAchievementDescription.transform.SetParent(achievements_1.transform, false);
						newAchievementDescription.transform.localPosition = new Vector3 (0, -95-indent);
						newAchievementDescription.AddComponent<Text>();
						newAchievementDescription.GetComponent<Text>().font = achievements_back_button.GetComponent<Text>().font;
						newAchievementDescription.GetComponent<Text>().alignByGeometry = true;
						newAchievementDescription.GetComponent<Text>().horizontalOverflow = UnityEngine.HorizontalWrapMode.Wrap;
						newAchievementDescription.GetComponent<Text>().verticalOverflow = UnityEngine.VerticalWrapMode.Overflow;
						newAchievementDescription.GetComponent<Text>().lineSpacing = 1.2f;
						newAchievementDescription.GetComponent<Text>().fontSize = 45;
						newAchievementDescription.GetComponent<Text>().alignment = UnityEngine.TextAnchor.UpperCenter;
						newAchievementDescription.GetComponent<Text>().text = a.Current.Description;
						achievement_texts.Add(newAchievementDescription);
						
						indent = indent + 120;
					}
				}
				Translator.Translate();
			}, delegate(int status, string reason) {
				if (status >= 500) {
					Debug.LogError(status + ": " + reason);
				} else {
					Debug.LogWarning(status + ": " + reason);
				}
			});
		}
	}
	
	public void Back_From_Achievements() {
		// Destroys the created texts and empties the list, so reopening achievements doesn't stack
		// a second copy.
		for (int i = 0; i < achievement_texts.Count; i++) {
			Destroy(achievement_texts[i]);
		}
		achievement_texts.Clear();
		
		logout_button.SetActive(true);
		corner_player_nickname.gameObject.SetActive(true);

		PlayButtonSound();
		
		achievements.SetActive(false);
		statistics.SetActive(true);
	}
	
	public void Show_Credits() {
		PlayButtonSound();
		
		credits.SetActive(true);
		main_menu.SetActive(false);
	}
	
	public void Back_From_Credits() {
		PlayButtonSound();
		
		credits.SetActive(false);
		main_menu.SetActive(true);
	}
	
	public void Quit() {
		if (ready) {
			PlayButtonSound();
		
			Application.Quit();
		}
	}
	
	public void OpenDEULvk() {
		// The link buttons do nothing offline, not even the click.
		if (HeroicLabs.online) {
			PlayButtonSound();
			Application.OpenURL ("http://vk.com/examplegame");
		}
	}
	
	public void OpenDEULTwitter() {
		if (HeroicLabs.online) {
			PlayButtonSound();
			Application.OpenURL ("https://twitter.com/examplegame");
		}
	}
	
	public void OpenLantaZaTwitter() {
		if (HeroicLabs.online) {
			PlayButtonSound();
			Application.OpenURL ("https://twitter.com/examplestudio");
		}
	}
	
	public void PlayButtonSound() {
		// Looks up the Click object by name on every call; GameObject.Find returns null when it is
		// missing, and the next call would then throw.
		GameObject.Find("Click").GetComponent<AudioSource>().Play();
	}

	public void PlayRagdolls() {
		// Unlike the other Play methods, this one neither checks ready nor plays the click.
		GameObject.Find ("LoadingScreen").SendMessage ("LoadLevel", 5);
	}
}
