/*
 * Runs one round of the "Survival" and "Bottles" scenes. Awake sets up the round: the wave count,
 * a random enemy and background, the music and a difficulty step. Update and LateUpdate then judge
 * the outcome each frame from the Player and Enemy flags and a set of countdown timers. The public
 * methods serve UI buttons for the cosmetics shop, the ammo shop, the level-up choices and the
 * death screen. State is shared through the static GameData store and kept in ObscuredPrefs string
 * keys: a cosmetic is bought once ("Yes") and then toggled, and the toggle methods keep at most
 * one head item and one trail switched on. A round ends when RestartLevel raises
 * restartNotification; an upward swipe or NextDuelButton then reloads scene index 2, while a
 * player death opens the death screen, whose continue path spends a life and restores the saved
 * wave, difficulty and score.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using CodeStage.AntiCheat;
using CodeStage.AntiCheat.ObscuredTypes;


/// <summary>
/// Nearly every reference below is assigned in the Inspector, and many are used only in the
/// Survival scene. Only some of them are null-checked before use, among them DeulNum, DeulNumSh,
/// Fade, Reaction, the ammo counter texts and Fame.
/// </summary>
public class Rules : MonoBehaviour
{
	public GameObject shop;
	/// <summary>
	/// Shown by RestartLevel at the end of a round. While it is active, LateUpdate watches for the
	/// upward swipe that loads the next duel, Update stops moving experience, and the Continue
	/// button opens the shop.
	/// </summary>
	public GameObject restartNotification;
	public GameObject FPS;
	public GameObject Mood;
	public GameObject CameraObj;
	public GameObject PlayerFollowPart, EnemyFollowPart;
	public GameObject Fade;
	public GameObject Canvas;
	public GameObject ExpBar;
	public GameObject BulletShop;
	public GameObject LevelUpScreen;
	public GameObject DeathFade;
	/// <summary>
	/// Opened by Update once DeathScreenTimer runs out after the player dies; while it is active,
	/// LateUpdate treats an upward swipe like the Continue button.
	/// </summary>
	public GameObject DeathScreen;
	public GameObject Blocker;
	public GameObject Hearts;
	public GameObject playerBullet;
	public GameObject UnlockBack;
	public GameObject Lock02;
	public GameObject Lock05;
	public GameObject Lock10;
	public GameObject Lock12;
	public GameObject GainLoss;
	public GameObject expBarParticles;
	public GameObject expBarParticles2;
	/// <summary>
	/// Hidden when the death screen opens while HeroicLabs reports offline.
	/// </summary>
	public GameObject videoAdButton;
	public GameObject Customize;
	public GameObject Hide;
	/// <summary>
	/// Container for the buy-lives control. It is hidden while the shop or customization panel is
	/// open, and also whenever the game is offline during the round-end notice.
	/// </summary>
	public GameObject buylivescont;


	/// <summary>
	/// Fourteen preview sprites in the customization menu, matching the fourteen entries of the
	/// CustomizeSprites arrays in declaration order; goldfp1 and goldfp2 belong to one item and use
	/// indices 7 and 8. Each sprite swaps between the Enabled and Disabled arrays.
	/// </summary>
	public GameObject elfEars;
	public GameObject ears;
	public GameObject pruzin;
	public GameObject santahat;
	public GameObject diadema;
	public GameObject horsemask;
	public GameObject witchhat;
	public GameObject goldfp1;
	public GameObject goldfp2;
	public GameObject totemmask;
	public GameObject aquamsk;
	public GameObject horns;
	public GameObject robot;
	public GameObject snakes;


	/// <summary>
	/// Trail previews in the menu; CheckCustomize shows the equipped trail by giving its particles
	/// full alpha and the others 0.3.
	/// </summary>
	public GameObject rainbowbul;
	public GameObject heartbul;
	public GameObject shadowbul;

	/// <summary>
	/// Worn objects that CheckCustomize switches on or off in Survival. Each head item has one
	/// object here and its twin in the ...2 list below; the gold item has two pairs.
	/// </summary>
	public GameObject elfelf;
	public GameObject earsears;
	public GameObject pruzinpruzin;
	public GameObject santasanta;
	public GameObject diadia;
	public GameObject horhor;
	public GameObject witchwitch;
	public GameObject gol1;
	public GameObject gol2;
	public GameObject totmsk;
	public GameObject aquams;
	public GameObject horn;
	public GameObject robo;
	public GameObject snake;

	public GameObject elfelf2;
	public GameObject earsears2;
	public GameObject pruzinpruzin2;
	public GameObject santasanta2;
	public GameObject diadia2;
	public GameObject horhor2;
	public GameObject witchwitch2;
	public GameObject gol12;
	public GameObject gol22;
	public GameObject totmsk2;
	public GameObject aquams2;
	public GameObject horn2;
	public GameObject robo2;
	public GameObject snake2;

	/// <summary>
	/// Price or lock labels, one per item including the three trails, hidden by CheckCustomize once
	/// that item is bought.
	/// </summary>
	public GameObject elftext;
	public GameObject earstext;
	public GameObject pruzintext;
	public GameObject santatext;
	public GameObject diatext;
	public GameObject hortext;
	public GameObject witchtext;
	public GameObject goldfptext;
	public GameObject totemtext;
	public GameObject aquatext;
	public GameObject hornstext;
	public GameObject robotext;
	public GameObject snakestext;
	public GameObject rainbtext;
	public GameObject hearttext;
	public GameObject shadowtext;

	public GameObject tutorial;

	public Text DeulNum;
	public Text DeulNumSh;
	public Text Score;
	public Text Reaction;
	public Text Fame;
	public Text DeathScreenScore;
	public Text FamePoints;
	public Text ExplosiveAmmo;
	public Text AbsorbingAmmo;
	public Text AntigravAmmo;
	public Text InstantAmmo;
	public Text Level;
	public Text LvlNum;
	public Text Difficulty;
	public Text CurrentAmmoCounter;
	public Text CurrentAmmoName;
	public Text UnlockText;
	public Text BuyLifeText;
	public Text BuyLifeTextShadow;
	public Text Lifes;
	public Text LifesShadow;

	public BulbBreak bulb;
	public P_Bullet pBullet;

	/// <summary>
	/// y1 and y2 are the screen heights in pixels where the last press started and ended; dist is
	/// their last difference, and an upward swipe counts once it reaches 60.
	/// </summary>
	public float y1, y2;
	public float dist;

	/// <summary>
	/// Condition flags that Update reads while online to decide which achievements to unlock.
	/// </summary>
	public bool enemyLostGunAfterDeath;
	public bool hitHundredBottles;
	public bool glassesOff;
	public bool smashedBottle;
	public bool instantKill;
	public bool absorbed;
	public bool blewHead;
	public bool blewHand;
	public bool blewLeg;
	public bool bottleKill;
	public bool FpsOn;
	public bool BulletsCollideHappened;
	public bool pause;
	/// <summary>
	/// CalculatedWin1, 2 and 3 make each one-time experience bonus in Update pay only once per
	/// scene.
	/// </summary>
	public bool CalculatedWin;
	public bool CalculatedWin1;
	public bool CalculatedWin2;
	public bool CalculatedWin3;
	/// <summary>
	/// Once-per-death guards: the fame loss and the death screen setup each run a single time.
	/// </summary>
	public bool CalculatedDeathFame;
	public bool CalculatedDeath;
	/// <summary>
	/// Set when the final score beats the high score; it picks the death screen's text for the rest
	/// of the scene.
	/// </summary>
	public bool NewHiScore;
	public bool Slowmo;

	/// <summary>
	/// Rolled in Awake with a 1 in 5 chance; only in such rounds does LateUpdate slow time after a
	/// death.
	/// </summary>
	public bool WillHappen;
	public bool once;
	public bool hitAllThree;

	public bool bullet;
	public bool enemyPistol;
	public bool enemy;
	public bool floor;
	public bool gotAchievement;

	public bool FirstEnemy;
	public bool SecondEnemy;
	public bool ThirdEnemy;
	public bool antigravKill;

	ObscuredBool adshown;

	/// <summary>
	/// Starts at 1 from Awake and drains only while its achievement condition holds in Update.
	/// </summary>
	public float AchievementTimer;
	public float ReactionTimer;
	public float InnocentTimer;			// Таймер, устанавливающий победу игрока (1 секунда).
	public float DrawTimer;				// Таймер, устанавливающий ничью (1 секунда).
	public float ResetTimer;			// Таймер, рестартующий дуэль (1 секунда);
	/// <summary>
	/// EnemyMissedTimer, DeathScreenTimer and the three commented timers above count down in Update
	/// only while their condition holds; while the player is dead, Update holds the Innocent, Draw
	/// and Reset timers at 1.
	/// </summary>
	public float EnemyMissedTimer;
	public float DeathScreenTimer;
	public float NextFunTimer;
	/// <summary>
	/// SlomoTimer is the game time still allowed in slow motion; SlomoTimerReset is the value it is
	/// refilled to once both sides are alive again.
	/// </summary>
	public float SlomoTimer;
	public float SlomoTimerReset;
	public float achievementTimer;


	/// <summary>
	/// Difficulty saved when the death screen opens, so that continuing with a life gives it back
	/// instead of the 0.9 set on death.
	/// </summary>
	ObscuredFloat difficultyToRestore;

	/// <summary>
	/// Wave number saved alongside the difficulty, because GameData.wave is zeroed on death.
	/// </summary>
	public ObscuredInt waveToRestore;

	AudioSource[] AllAudioSources;


	/// <summary>
	/// The duel's two fighters; their Dead, ShotMade, Misfired, GunLost, Innocent and DecisionMade
	/// flags drive every round outcome in Update.
	/// </summary>
	public Player Player;
	public Enemy Enemy;

	/// <summary>
	/// Survival indexes Enemies 0 to 2 and Backgrounds 0 to 5 directly, so those arrays need at
	/// least three and six entries.
	/// </summary>
	public GameObject[] Enemies;
	/// <summary>
	/// Refilled each frame in Survival by tag search, for the bullet proximity slow-down and the
	/// collision ignore pass.
	/// </summary>
	public GameObject[] P_Bullets;
	public GameObject[] E_Bullets;
	public GameObject[] Backgrounds;

	Text[] Texts;

	/// <summary>
	/// Sound sources: click and purchaseSound serve the buttons, Reload plays in Awake, and the
	/// last five are location tracks picked by background.
	/// </summary>
	public AudioSource click, purchaseSound, Shot, FloorHit, Misfire, Reload, Shell, Ricochet, Blood, Flesh, Pistol, RoomBottles, Redeemer, ChinaWall, Russia, London;

	/// <summary>
	/// bulletLastPosition is where the fame token appears when bullets collide; Awake resets both
	/// positions to the origin.
	/// </summary>
	public Vector2 bulletLastPosition;
	public Vector2 enemyBulletLastPosition;

	/// <summary>
	/// Parallel sprite sets for the fourteen previews: the Enabled entry marks a worn item and the
	/// Disabled entry an owned but unworn one.
	/// </summary>
	public Sprite[] CustomizeSprites, CustomizeSpritesDisabled, CustomizeSpritesEnabled;

	string innocent_died_before;

	public GameObject buylivesfametokens_deathscreen;

    public GameObject lives_counter_ds;



    public void HideTutorial()
    {
		// The key is written before the panel closes because LateUpdate pauses the game and
		// re-shows the tutorial on every frame until TutorialShown reads "True".
		ObscuredPrefs.SetString ("TutorialShown", "True");
        tutorial.SetActive(false);
        GameData.UnPause();
    }

    /// <summary>
    /// Resets the static bottle combo, syncs the customization menu with the saved prefs and draws
    /// the ammo counter. In Survival it also scatters a random number of fame token clones, each
    /// with its trail off and kinematic so it stays put, over x 1 to 18 and y -3 to 17, before the
    /// UI texts are translated.
    /// </summary>
    void Start () {
        bottle_combo = 1;
        CheckCustomize ();
		// Clears the global AudioListener pause so sound plays even if a previous scene left it
		// paused.
		AudioListener.pause = false;
		CountAmmo ();
        if (SceneManager.GetActiveScene().name == "Survival")
        {
            for (int i = 0; i < Random.Range(0, 11); i ++)
            {
                var tokenClone = (GameObject)Instantiate(Resources.Load("token"), this.transform.position, this.transform.rotation);
                tokenClone.GetComponent<TrailRenderer>().enabled = false;
                tokenClone.transform.position = new Vector2(Random.Range(1f, 18f), Random.Range(-3f, 17f));
                tokenClone.GetComponent<Rigidbody2D>().isKinematic = true;
            }
        }

        Translator.Translate();
    }

	/// <summary>
	/// Head items follow one pattern, repeated by the next twelve methods with other keys, prices
	/// and sprite indices. If the item is not bought and the player has at least 1000 tokens, they
	/// pay and it is marked bought but not yet worn; with fewer tokens the shop opens. If it is
	/// bought, a press puts it on, setting every other head key to "No" and dimming the other
	/// previews, or takes it off when it was already on.
	/// </summary>
	public void cElfEars()
	{
		if (GameData.bought_elf_ears != "Yes") {
			if (GameData.fame_tokens >= 1000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 1000;
				GameData.bought_elf_ears = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("ElfEarsEnabled") != "Yes") {
				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [0];
				ObscuredPrefs.SetString ("ElfEarsEnabled", "Yes");
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
			}

		}
		// Runs on every path, including a purchase or a failed one, so labels, previews and worn
		// objects match the prefs just written.
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern as cElfEars for preview index 1, at a price of 1500 tokens.
	/// </summary>
	public void cEars()
	{
		if (GameData.bought_cat_ears != "Yes") {
			if (GameData.fame_tokens >= 1500) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 1500;
				GameData.bought_cat_ears = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("EarsEnabled") != "Yes") {
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [1];
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("EarsEnabled", "Yes");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
			}

		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern for preview index 2, at 3000 tokens.
	/// </summary>
	public void cPruzin()
	{
		if (GameData.bought_alien_antennas != "Yes") {
			if (GameData.fame_tokens >= 3000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 3000;
				GameData.bought_alien_antennas = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("PruzinEnabled") != "Yes") {
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [2];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "Yes");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
			}

		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern for preview index 3, at 3500 tokens.
	/// </summary>
	public void cSantaHat()
	{
		if (GameData.bought_santa_hat != "Yes") {
			if (GameData.fame_tokens >= 3500) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 3500;
				GameData.bought_santa_hat = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("SantaHatEnabled") != "Yes") {
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [3];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "Yes");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
			}

		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern for preview index 4, at 5000 tokens.
	/// </summary>
	public void cDiadema()
	{
		if (GameData.bought_diadem != "Yes") {
			if (GameData.fame_tokens >= 5000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 5000;
				GameData.bought_diadem = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("DiademaEnabled") != "Yes") {
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [4];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "Yes");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern for preview index 5, at 10000 tokens.
	/// </summary>
	public void cHorseMask()
	{
		if (GameData.bought_horse_mask != "Yes") {
			if (GameData.fame_tokens >= 10000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 10000;
				GameData.bought_horse_mask = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("HorseMaskEnabled") != "Yes") {
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [5];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "Yes");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern for preview index 6, at 15000 tokens.
	/// </summary>
	public void cWitchHat()
	{
		if (GameData.bought_witch_hat != "Yes") {
			if (GameData.fame_tokens >= 15000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 15000;
				GameData.bought_witch_hat = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("WitchHatEnabled") != "Yes") {
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [6];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "Yes");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern at 25000 tokens, except that this item owns two previews, indices 7 and 8,
	/// which are lit and dimmed together.
	/// </summary>
	public void cGoldFp()
	{
		if (GameData.bought_gold_ft_necklace != "Yes") {
			if (GameData.fame_tokens >= 25000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 25000;
				GameData.bought_gold_ft_necklace = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("GoldFpEnabled") != "Yes") {
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [8];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "Yes");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern for preview index 9, at 30000 tokens.
	/// </summary>
	public void cTotemMask()
	{
		if (GameData.bought_totem_mask != "Yes") {
			if (GameData.fame_tokens >= 30000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 30000;
				GameData.bought_totem_mask = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("TotemMaskEnabled") != "Yes") {
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [9];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "Yes");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern for preview index 10, at 8000 tokens.
	/// </summary>
	public void cAquaMask()
	{
		if (GameData.bought_diving_mask != "Yes") {
			if (GameData.fame_tokens >= 8000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 8000;
				GameData.bought_diving_mask = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("AquaEnabled") != "Yes") {
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [10];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "Yes");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				ObscuredPrefs.SetString ("AquaEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern for preview index 11, at 20000 tokens.
	/// </summary>
	public void cHorns()
	{
		if (GameData.bought_devil_horns != "Yes") {
			if (GameData.fame_tokens >= 20000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 20000;
				GameData.bought_devil_horns = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("HornsEnabled") != "Yes") {
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [11];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "Yes");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				ObscuredPrefs.SetString ("HornsEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern for preview index 12, at 22000 tokens.
	/// </summary>
	public void cRobot()
	{
		if (GameData.bought_terminator_mask != "Yes") {
			if (GameData.fame_tokens >= 22000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 22000;
				GameData.bought_terminator_mask = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("RobotEnabled") != "Yes") {
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [12];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "Yes");
				ObscuredPrefs.SetString ("SnakesEnabled", "No");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
			} else {
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
				ObscuredPrefs.SetString ("RobotEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same pattern for the last preview, index 13, at 28000 tokens, so its enable branch dims
	/// indices 0 to 12.
	/// </summary>
	public void cSnakes()
	{
		if (GameData.bought_medusa_hat != "Yes") {
			if (GameData.fame_tokens >= 28000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 28000;
				GameData.bought_medusa_hat = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("SnakesEnabled") != "Yes") {
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [13];
				ObscuredPrefs.SetString ("EarsEnabled", "No");
				ObscuredPrefs.SetString ("ElfEarsEnabled", "No");
				ObscuredPrefs.SetString ("PruzinEnabled", "No");
				ObscuredPrefs.SetString ("SantaHatEnabled", "No");
				ObscuredPrefs.SetString ("DiademaEnabled", "No");
				ObscuredPrefs.SetString ("HorseMaskEnabled", "No");
				ObscuredPrefs.SetString ("WitchHatEnabled", "No");
				ObscuredPrefs.SetString ("GoldFpEnabled", "No");
				ObscuredPrefs.SetString ("TotemMaskEnabled", "No");
				ObscuredPrefs.SetString ("AquaEnabled", "No");
				ObscuredPrefs.SetString ("HornsEnabled", "No");
				ObscuredPrefs.SetString ("RobotEnabled", "No");
				ObscuredPrefs.SetString ("SnakesEnabled", "Yes");

				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [0];
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [1];
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [2];
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [3];
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [4];
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [5];
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [6];
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [7];
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [8];
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [9];
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [10];
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [11];
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [12];
			} else {
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesDisabled [13];
				ObscuredPrefs.SetString ("SnakesEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Trail version of the shop pattern, at 5000 tokens. Turning a trail on writes it to
	/// GameData.equipped_trail and switches the other two trail keys off; turning it off sets the
	/// trail to "Default". The previews are left to CheckCustomize, which sets their particle
	/// alpha.
	/// </summary>
	public void cRainbowBullet()
	{
		if (GameData.bought_rainbow_trail != "Yes") {
			if (GameData.fame_tokens >= 5000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 5000;
				GameData.bought_rainbow_trail = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("RainbowBulletEnabled") != "Yes") {
				GameData.equipped_trail = "RainbowBullet";
				ObscuredPrefs.SetString ("RainbowBulletEnabled", "Yes");
				ObscuredPrefs.SetString ("HeartBulletEnabled", "No");
				ObscuredPrefs.SetString ("ShadowBulletEnabled", "No");
			} else {
				GameData.equipped_trail = "Default";
				ObscuredPrefs.SetString ("RainbowBulletEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same trail pattern for the heart trail, at 8000 tokens.
	/// </summary>
	public void cHeartBullet()
	{
		if (GameData.bought_love_trail != "Yes") {
			if (GameData.fame_tokens >= 8000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 8000;
				GameData.bought_love_trail = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("HeartBulletEnabled") != "Yes") {
				GameData.equipped_trail = "HeartBullet";
				ObscuredPrefs.SetString ("HeartBulletEnabled", "Yes");
				ObscuredPrefs.SetString ("RainbowBulletEnabled", "No");
				ObscuredPrefs.SetString ("ShadowBulletEnabled", "No");
			} else {
				GameData.equipped_trail = "Default";
				ObscuredPrefs.SetString ("HeartBulletEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	/// <summary>
	/// Same trail pattern for the shadow trail, at 10000 tokens.
	/// </summary>
	public void cShadowBullet()
	{
		if (GameData.bought_shadow_trail != "Yes") {
			if (GameData.fame_tokens >= 10000) {
				purchaseSound.Play ();
				GameData.fame_tokens -= 10000;
				GameData.bought_shadow_trail = "Yes";
			} else {
				showShop ();
			}
		} else {
			click.Play ();
			if (ObscuredPrefs.GetString ("ShadowBulletEnabled") != "Yes") {
				GameData.equipped_trail = "ShadowBullet";
				ObscuredPrefs.SetString ("ShadowBulletEnabled", "Yes");
				ObscuredPrefs.SetString ("HeartBulletEnabled", "No");
				ObscuredPrefs.SetString ("RainbowBulletEnabled", "No");
			} else {
				GameData.equipped_trail = "Default";
				ObscuredPrefs.SetString ("ShadowBulletEnabled", "No");
			}
		}
		CheckCustomize ();
	}

	public void hideShop()
	{
		click.Play ();
		// The lives container returns only if the customization panel is closed, matching
		// ShowHideCustomize, which hides it while that panel is open.
		buylivescont.SetActive (!Customize.activeSelf);
		shop.SetActive(false);
	}

	public void showShop()
	{
		// Offline, the shop stays shut and not even the click sounds; every purchase without
		// enough tokens and every continue at zero lives comes through here.
		if (HeroicLabs.online) {
			click.Play ();
			buylivescont.SetActive (false);
			shop.SetActive (true);
		}
	}

	/// <summary>
	/// Toggles the customization panel, with the Hide object and the lives container always in the
	/// opposite state.
	/// </summary>
	public void ShowHideCustomize()
	{
		click.Play ();
		if (Customize.activeSelf) {
			buylivescont.SetActive (true);
			Hide.SetActive (true);
			Customize.SetActive (false);
		} else {
			buylivescont.SetActive (false);
			Hide.SetActive (false);
			Customize.SetActive (true);
		}
	}

	/// <summary>
	/// Death screen button. With a life left, it has the LoadingScreen object load scene index 2,
	/// takes the score back from LastScore, spends one life and restores the wave and difficulty
	/// saved when the death screen opened. Example: dying on wave 7 with 3 lives restores wave 7
	/// and leaves 2; if the loaded scene is Survival, its Awake then raises the wave to 8. At zero
	/// lives the shop opens instead.
	/// </summary>
	public void Continue()
	{
		click.Play ();

		if (DeathScreen.activeSelf) {
			if (GameData.lives > 0) {
				GameObject.Find ("LoadingScreen").SendMessage ("LoadLevel", 2);
				GameData.score = ObscuredPrefs.GetInt ("LastScore");
				GameData.lives -= 1;

				GameData.difficulty = difficultyToRestore;
				GameData.wave = waveToRestore;
			} else {
				showShop ();
			}

		}

		// While the round-end notice is showing, this same button opens the shop.
		if (restartNotification.activeSelf) {
			showShop ();
		}

		Translator.Translate ();
	}


	/// <summary>
	/// Sets up the round before Start runs. Order matters: the wave is raised before the DeulNum
	/// labels show it, and difficulty gains 0.1 on every load, so the 0.9 set on death becomes 1.0
	/// in the next round.
	/// </summary>
	void Awake()
	{

        if (SceneManager.GetActiveScene().name == "Survival")
        {
            GameData.wave += 1;
        }

        // The wave labels are optional, so scenes without them skip these writes.
        if (DeulNum != null)
        {
            DeulNum.text = GameData.wave.ToString();
        }
        if (DeulNumSh != null)
        {
            DeulNumSh.text = GameData.wave.ToString();
        }

        bulletLastPosition = new Vector2 (0, 0);
		enemyBulletLastPosition = new Vector2 (0, 0);
		AchievementTimer = 1f;
		// The Bottles scene always plays with default ammo. The equipped type is saved under
		// RememberAmmoType, and Update writes it back once the player dies there.
		if(SceneManager.GetActiveScene().name == "Bottles")
		{
			ObscuredPrefs.SetString ("RememberAmmoType", GameData.equipped_ammo);
			GameData.equipped_ammo = "DefaultAmmo";
		}
		// Random.Range with int bounds excludes the maximum, so this is a 1 in 5 chance.
		if (Random.Range (0, 5) == 0) {
			WillHappen = true;
		}
		Reload.Play();
		if(SceneManager.GetActiveScene().name == "Survival")
		{
			if(Enemy != null)
			{
				// The int maximum is exclusive: below level 4 only Enemies[0] can appear, levels 4
				// to 6 pick index 0 or 1, and level 7 and up pick 0, 1 or 2. The unlock messages
				// Update shows at levels 4 and 7 match these steps.
				if(GameData.level < 4)
				{
					Enemies[Random.Range (0, 1)].SetActive (true);
				}
				else if(GameData.level >= 4 && GameData.level < 7)
				{
					Enemies[Random.Range(0, 2)].SetActive(true);
				}
				else if(GameData.level >= 7)
				{
					Enemies[Random.Range(0, 3)].SetActive(true);
				}

			}

			// Records which enemy is active, testing index 0 first, so exactly one of the three
			// flags is set when one enemy was activated.
			if(Enemies[0].gameObject.activeSelf)
			{
				FirstEnemy = true;
			}
			else if(Enemies[1].gameObject.activeSelf)
			{
				SecondEnemy = true;
			}
			else if(Enemies[2].gameObject.activeSelf)
			{
				ThirdEnemy = true;
			}
		}

		// Any background may be picked; the Survival music block below assumes the pick is among
		// indices 0 to 5.
		Backgrounds[UnityEngine.Random.Range (0, Backgrounds.Length)].SetActive (true);

		// Each channel is rolled separately: red, green and blue between 0.2 and 0.5, alpha
		// between 0.1 and 0.5.
		CameraObj.GetComponent<Camera> ().backgroundColor = new Color (UnityEngine.Random.Range (0.2f, 0.5f), UnityEngine.Random.Range (0.2f, 0.5f), UnityEngine.Random.Range (0.2f, 0.5f), UnityEngine.Random.Range (0.1f, 0.5f));
		// Applied on every scene load, including reloads for the next duel, so difficulty grows by
		// 0.1 per round.
		GameData.difficulty += 0.1f;
		if(Fade != null)
		{
			Fade.SetActive (true);
			Fade.GetComponent<Animator> ().Play ("Fade_Outro");
		}
		if(Reaction != null)
		{
			Reaction.text = string.Empty;
		}

		// Plays the track that belongs to the chosen background and deactivates the other location
		// tracks. Backgrounds 0 and 2 share RoomBottles, 1 uses Redeemer, 3 Russia, 4 ChinaWall
		// and 5 London. Other scenes play the object named Music instead.
		if(SceneManager.GetActiveScene().name == "Survival")
		{
			if(Backgrounds[0].gameObject.activeSelf)
			{
				RoomBottles.Play ();
				Redeemer.gameObject.SetActive(false);
				Russia.gameObject.SetActive(false);
				ChinaWall.gameObject.SetActive(false);
				London.gameObject.SetActive (false);
			}
			if(Backgrounds[1].gameObject.activeSelf)
			{
				Redeemer.Play();
				RoomBottles.gameObject.SetActive (false);
				Russia.gameObject.SetActive (false);
				ChinaWall.gameObject.SetActive (false);
				London.gameObject.SetActive (false);
			}
			if(Backgrounds[2].gameObject.activeSelf)
			{
				RoomBottles.Play ();
				Redeemer.gameObject.SetActive(false);
				Russia.gameObject.SetActive(false);
				ChinaWall.gameObject.SetActive(false);
				London.gameObject.SetActive (false);

			}
			if(Backgrounds[3].gameObject.activeSelf)
			{
				Russia.Play ();
				RoomBottles.gameObject.SetActive (false);
				Redeemer.gameObject.SetActive(false);
				ChinaWall.gameObject.SetActive(false);
				London.gameObject.SetActive (false);
			}
			if(Backgrounds[4].gameObject.activeSelf)
			{
				ChinaWall.Play ();
				RoomBottles.gameObject.SetActive (false);
				Redeemer.gameObject.SetActive(false);
				Russia.gameObject.SetActive(false);
				London.gameObject.SetActive (false);
			}
			if(Backgrounds[5].gameObject.activeSelf)
			{
				London.Play ();
				ChinaWall.gameObject.SetActive(false);
				Redeemer.gameObject.SetActive(false);
				Russia.gameObject.SetActive(false);
				RoomBottles.gameObject.SetActive (false);
			}
		}
		else
		{
			GameObject.Find("Music").GetComponent<AudioSource>().Play ();
		}

	}

	/// <summary>
	/// Brings the scene in line with the saved choices; runs from Start and after every shop
	/// button, and only the Survival scene is affected. The first pass hides the price label of
	/// each bought item, lights the preview of each enabled item and sets the trail preview alpha;
	/// it never dims a preview and leaves that to the toggle methods. The second pass turns each
	/// item's worn objects on or off from the same keys.
	/// </summary>
	void CheckCustomize()
	{
		if (SceneManager.GetActiveScene().name == "Survival") {
			if (GameData.bought_elf_ears == "Yes") {
				elftext.SetActive (false);
			}

			if (GameData.bought_cat_ears == "Yes") {
				earstext.SetActive (false);
			}

			if (GameData.bought_alien_antennas == "Yes") {
				pruzintext.SetActive (false);
			}

			if (GameData.bought_santa_hat == "Yes") {
				santatext.SetActive (false);
			}

			if (GameData.bought_diadem == "Yes") {
				diatext.SetActive (false);
			}

			if (GameData.bought_horse_mask == "Yes") {
				hortext.SetActive (false);
			}

			if (GameData.bought_witch_hat == "Yes") {
				witchtext.SetActive (false);
			}

			if (GameData.bought_gold_ft_necklace == "Yes") {
				goldfptext.SetActive (false);
			}

			if (GameData.bought_totem_mask == "Yes") {
				totemtext.SetActive (false);
			}

			if (GameData.bought_diving_mask == "Yes") {
				aquatext.SetActive (false);
			}

			if (GameData.bought_devil_horns == "Yes") {
				hornstext.SetActive (false);
			}

			if (GameData.bought_terminator_mask == "Yes") {
				robotext.SetActive (false);
			}

			if (GameData.bought_medusa_hat == "Yes") {
				snakestext.SetActive (false);
			}

			if (GameData.bought_rainbow_trail == "Yes") {
				rainbtext.SetActive (false);
			}

			if (GameData.bought_love_trail == "Yes") {
				hearttext.SetActive (false);
			}

			if (GameData.bought_shadow_trail == "Yes") {
				shadowtext.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("ElfEarsEnabled") == "Yes") {
				elfEars.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [0];
			} 

			if (ObscuredPrefs.GetString ("EarsEnabled") == "Yes") {
				ears.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [1];
			} 

			if (ObscuredPrefs.GetString ("PruzinEnabled") == "Yes") {
				pruzin.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [2];
			} 

			if (ObscuredPrefs.GetString ("SantaHatEnabled") == "Yes") {
				santahat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [3];
			}

			if (ObscuredPrefs.GetString ("DiademaEnabled") == "Yes") {
				diadema.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [4];
			}

			if (ObscuredPrefs.GetString ("HorseMaskEnabled") == "Yes") {
				horsemask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [5];
			}

			if (ObscuredPrefs.GetString ("WitchHatEnabled") == "Yes") {
				witchhat.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [6];
			}

			if (ObscuredPrefs.GetString ("GoldFpEnabled") == "Yes") {
				goldfp1.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [7];
			}

			if (ObscuredPrefs.GetString ("GoldFpEnabled") == "Yes") {
				goldfp2.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [8];
			}

			if (ObscuredPrefs.GetString ("TotemMaskEnabled") == "Yes") {
				totemmask.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [9];
			}

			if (ObscuredPrefs.GetString ("AquaEnabled") == "Yes") {
				aquamsk.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [10];
			}

			if (ObscuredPrefs.GetString ("HornsEnabled") == "Yes") {
				horns.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [11];
			}

			if (ObscuredPrefs.GetString ("RobotEnabled") == "Yes") {
				robot.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [12];
			}

			if (ObscuredPrefs.GetString ("SnakesEnabled") == "Yes") {
				snakes.GetComponent<SpriteRenderer> ().sprite = CustomizeSpritesEnabled [13];
			}

			// An enabled trail gets full alpha and becomes GameData.equipped_trail; a disabled one
			// gets alpha 0.3. When no trail key is "Yes", equipped_trail keeps whatever value it
			// had.
			if (ObscuredPrefs.GetString ("RainbowBulletEnabled") == "Yes") {
				rainbowbul.GetComponent<ParticleSystem> ().startColor = new Color (1f, 1f, 1f, 1f);
				GameData.equipped_trail = "RainbowBullet";
			} else {
				rainbowbul.GetComponent<ParticleSystem> ().startColor = new Color (1f, 1f, 1f, 0.3f);
			}

			if (ObscuredPrefs.GetString ("HeartBulletEnabled") == "Yes") {
				heartbul.GetComponent<ParticleSystem> ().startColor = new Color (1f, 1f, 1f, 1f);
				GameData.equipped_trail = "HeartBullet";
			} else {
				heartbul.GetComponent<ParticleSystem> ().startColor = new Color (1f, 1f, 1f, 0.3f);
			}

			if (ObscuredPrefs.GetString ("ShadowBulletEnabled") == "Yes") {
				shadowbul.GetComponent<ParticleSystem> ().startColor = new Color (1f, 1f, 1f, 1f);
				GameData.equipped_trail = "ShadowBullet";
			} else {
				shadowbul.GetComponent<ParticleSystem> ().startColor = new Color (1f, 1f, 1f, 0.3f);
			}
		}

		// Worn objects follow the keys exactly: each "Yes" key activates both objects of its pair
		// and any other value deactivates them.
		if (SceneManager.GetActiveScene ().name == "Survival") {
			if (ObscuredPrefs.GetString ("ElfEarsEnabled") == "Yes") {
				elfelf.SetActive (true);
				elfelf2.SetActive (true);
			} else {
				elfelf.SetActive (false);
				elfelf2.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("EarsEnabled") == "Yes") {
				earsears.SetActive (true);
				earsears2.SetActive (true);
			} else {
				earsears.SetActive (false);
				earsears2.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("PruzinEnabled") == "Yes") {
				pruzinpruzin.SetActive (true);
				pruzinpruzin2.SetActive (true);
			} else {
				pruzinpruzin.SetActive (false);
				pruzinpruzin2.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("SantaHatEnabled") == "Yes") {
				santasanta.SetActive (true);
				santasanta2.SetActive (true);
			} else {
				santasanta.SetActive (false);
				santasanta2.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("DiademaEnabled") == "Yes") {
				diadia.SetActive (true);
				diadia2.SetActive (true);
			} else {
				diadia.SetActive (false);
				diadia2.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("HorseMaskEnabled") == "Yes") {
				horhor.SetActive (true);
				horhor2.SetActive (true);
			} else {
				horhor.SetActive (false);
				horhor2.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("WitchHatEnabled") == "Yes") {
				witchwitch.SetActive (true);
				witchwitch2.SetActive (true);
			} else {
				witchwitch.SetActive (false);
				witchwitch2.SetActive (false);
			}

			// The gold item has two pairs of worn objects, switched together.
			if (ObscuredPrefs.GetString ("GoldFpEnabled") == "Yes") {
				gol1.SetActive (true);
				gol12.SetActive (true);

				gol2.SetActive (true);
				gol22.SetActive (true);
			} else {
				gol1.SetActive (false);
				gol12.SetActive (false);

				gol2.SetActive (false);
				gol22.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("TotemMaskEnabled") == "Yes") {
				totmsk.SetActive (true);
				totmsk2.SetActive (true);
			} else {
				totmsk.SetActive (false);
				totmsk2.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("AquaEnabled") == "Yes") {
				aquams.SetActive (true);
				aquams2.SetActive (true);
			} else {
				aquams.SetActive (false);
				aquams2.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("HornsEnabled") == "Yes") {
				horn.SetActive (true);
				horn2.SetActive (true);
			} else {
				horn.SetActive (false);
				horn2.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("RobotEnabled") == "Yes") {
				robo.SetActive (true);
				robo2.SetActive (true);
			} else {
				robo.SetActive (false);
				robo2.SetActive (false);
			}

			if (ObscuredPrefs.GetString ("SnakesEnabled") == "Yes") {
				snake.SetActive (true);
				snake2.SetActive (true);
			} else {
				snake.SetActive (false);
				snake2.SetActive (false);
			}
		}

	}

    /// <summary>
    /// Handles swipes on the round-end and death screens, the slow motion after a death, the music
    /// fade after the player dies, and the first-run tutorial. Because it runs after Update, it
    /// sees the death flags and any restartNotification raised earlier in the same frame.
    /// </summary>
    void LateUpdate()
	{
		if (restartNotification != null) {
			if (restartNotification.activeSelf) {
				
				// Offline, the lives purchase container is forced hidden on every frame of the
				// round-end notice.
				if (!HeroicLabs.online && buylivescont.activeSelf) {
					buylivescont.SetActive (false);
				}
				// Desktop and editor read the mouse; mobile reads the first touch. A press stores
				// y1 and a release stores y2, and dist becomes y2 - y1 only when both are nonzero.
				// A release at least 60 pixels above the press, for example a press at 200 and a
				// release at 270 (dist 70), loads the next duel.
				if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
					if (Input.GetMouseButtonDown (0)) {
						y1 = Input.mousePosition.y;
					}

					if (Input.GetMouseButtonUp (0)) {
						y2 = Input.mousePosition.y;

						if (y1 != 0 && y2 != 0) {
							dist = y2 - y1;
						}

						if (dist >= 60) {
							NextDuelButton ();
						}
					}
				} else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {
					if (Input.touchCount > 0) {
						if (Input.GetTouch (0).phase == TouchPhase.Began) {
							y1 = Input.GetTouch (0).position.y;
						}
						if (Input.GetTouch (0).phase == TouchPhase.Ended) {
							y2 = Input.GetTouch (0).position.y;

							if (y1 != 0 && y2 != 0) {
								dist = y2 - y1;
							}

							if (dist >= 60) {
								NextDuelButton ();
							}
						}
					}
				}
			}
		}

		if (DeathScreen != null) {
			if (DeathScreen.activeSelf) {
				// The death screen's fame-token lives button is likewise hidden while offline.
				if (!HeroicLabs.online && buylivesfametokens_deathscreen.activeSelf) {
					buylivesfametokens_deathscreen.SetActive (false);
				}
				// The same swipe on the death screen, with mobile checked first. It runs the
				// Continue logic without the click sound or the Translator call: spend a life and
				// restore score, difficulty and wave, or open the shop at zero lives.
				if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {
					if (Input.touchCount > 0) {
						if (Input.GetTouch (0).phase == TouchPhase.Began) {
							y1 = Input.GetTouch (0).position.y;
						}
						if (Input.GetTouch (0).phase == TouchPhase.Ended) {
							y2 = Input.GetTouch (0).position.y;

							if (y1 != 0 && y2 != 0) {
								dist = y2 - y1;
							}

							if (dist >= 60) {
								if (GameData.lives > 0) {
									GameObject.Find ("LoadingScreen").SendMessage ("LoadLevel", 2);
									GameData.score = ObscuredPrefs.GetInt ("LastScore");
									GameData.lives -= 1;

									GameData.difficulty = difficultyToRestore;
									GameData.wave = waveToRestore;
								} else {
                                    showShop ();
								}
							}
						}
					}
				} else if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
					if (Input.GetMouseButtonDown (0)) {
						y1 = Input.mousePosition.y;
					}

					if (Input.GetMouseButtonUp (0)) {
						y2 = Input.mousePosition.y;

						if (y1 != 0 && y2 != 0) {
							dist = y2 - y1;
						}

						if (dist >= 60) {
							if (GameData.lives > 0) {
								GameObject.Find ("LoadingScreen").SendMessage ("LoadLevel", 2);
								GameData.score = ObscuredPrefs.GetInt ("LastScore");
								GameData.lives -= 1;

								GameData.difficulty = difficultyToRestore;
								GameData.wave = waveToRestore;
							} else {
                                showShop ();
							}
						}
					}
				}
			}
		}


		// Only in the 1 in 5 rounds picked in Awake. While either fighter is dead and SlomoTimer
		// has time left, the game runs at quarter speed. SlomoTimer shrinks by scaled deltaTime,
		// so a value of 1 lasts about 4 real seconds.
		if(WillHappen && Enemy != null)
		{
			if((Player.Dead || Enemy.Dead) && !GameData.pause && SlomoTimer > 0)
			{
				Slowmo = true;
				SlomoTimer -= Time.deltaTime;
				Time.timeScale = 0.25f;
			}
			else if(SlomoTimer <= 0 && !GameData.pause)
			{
				if(Time.timeScale < 1f)
				{
					// Once the timer is used up, speed comes back gradually at 2 per second of
					// unscaled frames. Example: from 0.25, at deltaTime 0.02 it takes roughly 19
					// frames to pass 1. It then snaps to exactly 1; the timer is refilled for the
					// next kill only once both sides are alive, so one death slows time once.
					Time.timeScale += 2 * Time.deltaTime;
				}
				if(Time.timeScale > 1f)
				{
					if(!GameData.pause)
					{
						Time.timeScale = 1f;
					}
					if(!Player.Dead && !Enemy.Dead)
					{
						SlomoTimer = SlomoTimerReset;
					}
					Slowmo = false;
				}
			}
		}

		// Lowers the track tagged Music by about 0.1 per second of game time, so full volume fades
		// to silence in roughly 10 seconds.
		if(SceneManager.GetActiveScene().name == "Survival" && Player.Dead)
		{
			GameObject.FindWithTag("Music").GetComponent<AudioSource>().volume -= Time.deltaTime / 10;
		}

		// Until TutorialShown reads "True", and once the Fade image is disabled, the game is
		// paused and the tutorial is shown on every frame; HideTutorial ends this.
		if(SceneManager.GetActiveScene().name == "Survival" && ObscuredPrefs.GetString("TutorialShown") != "True" && !Fade.GetComponent<Image>().enabled)
		{
            GameData.Pause();
            if (tutorial != null)
            {
                tutorial.SetActive(true);
            }
		}


	}

	/// <summary>
	/// Per-frame rules: achievements and tilt physics first; then, in Survival, the experience bar,
	/// camera, round-outcome timers, death handling and HUD; then the ammo fallbacks, the lives
	/// labels and the Bottles death handling. Most checks run on every frame, so one-shot effects
	/// depend on the CalculatedWin and CalculatedDeath flags and the do_once fields.
	/// </summary>
	void Update()
	{
		// Achievement checks run only while online, and are skipped entirely once
		// GameData.achievement_unlocked is true. Each condition reads this frame's Player, Enemy
		// and flag state and passes its number to GameData.UnlockAchievement, so a condition that
		// stays true is reported on every frame.
		if(!GameData.achievement_unlocked)
		{
			if(HeroicLabs.online && SceneManager.GetActiveScene().name == "Survival")
			{

				if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player)
				{
					// On mobile, tilting beyond 0.4 either way while the player is dead meets this
					// condition.
					if(Input.acceleration.x < -0.4f || Input.acceleration.x > 0.4f)
					{
						if(Player.Dead)
						{
							GameData.UnlockAchievement(1);
						}
					}
				}



				if(Enemy.Dead)
				{
					GameData.UnlockAchievement(2);
				}

				if(floor)
				{
					GameData.UnlockAchievement(3);
				}

				if(Enemy.Misfired && Player.Misfired)
				{
					GameData.UnlockAchievement(4);
				}

				if(Enemy.Dead && enemyLostGunAfterDeath)
				{
					GameData.UnlockAchievement(5);
				}

				if(Player.GunLost)
				{
					GameData.UnlockAchievement(6);
				}

				if(!Enemy.Dead && Enemy.GunLost)
				{
					GameData.UnlockAchievement(7);
				}

				if(InnocentTimer <= 0 && !Player.Dead && !Enemy.Dead)
				{
					GameData.UnlockAchievement(8);
				}

				if(Enemy.Innocent && Enemy.Dead)
				{
					GameData.UnlockAchievement(9);
				}

				if(Player.Misfired)
				{
					GameData.UnlockAchievement(10);
				}

				if(Player.Dead)
				{
					GameData.UnlockAchievement(11);
				}

				if(bullet && enemyPistol && Enemy.Dead)
				{
					GameData.UnlockAchievement(12);
				}

				if(BulletsCollideHappened)
				{
					GameData.UnlockAchievement(13);
				}

				// AchievementTimer starts at 1 and drains only while the player has misfired and a
				// guilty enemy has shot; it unlocks once it reaches zero with the player alive and
				// still holding the gun.
				if(!Player.Dead && Player.Misfired && Enemy.ShotMade && !Enemy.Innocent)
				{
					AchievementTimer -= Time.deltaTime;
					if(!Player.Dead && !Player.GunLost && AchievementTimer <= 0)
					{
						GameData.UnlockAchievement(14);
					}
				}

				// Level milestones are checked while the level-up screen is showing; levels 2, 5,
				// 10 and 12 are also the ones whose locks OpenBulletShop removes.
				if(LevelUpScreen.activeSelf)
				{
					if(GameData.level == 2)
					{
						GameData.UnlockAchievement(16);
					}
					if(GameData.level == 5)
					{
						GameData.UnlockAchievement(20);
					}
					if(GameData.level == 10)
					{
						GameData.UnlockAchievement(22);
					}
					if(GameData.level == 12)
					{
						GameData.UnlockAchievement(31);
					}
				}

				if(blewHead)
				{
					GameData.UnlockAchievement(17);
				}

				if(blewLeg)
				{
					GameData.UnlockAchievement(18);
				}

				if(blewHand)
				{
					GameData.UnlockAchievement(19);
				}

				if(absorbed)
				{
					GameData.UnlockAchievement(21);
				}

				if(instantKill)
				{
					GameData.UnlockAchievement(23);
				}

				if(glassesOff)
				{
					GameData.UnlockAchievement(26);
				}

				// Both dead and both disarmed while alive are separate conditions, and both can
				// hold in the same round only in different frames.
				if(Player.Dead && Enemy.Dead)
				{
					GameData.UnlockAchievement(29);
				}

				if(!Player.Dead && !Enemy.Dead && Player.GunLost && Enemy.GunLost)
				{
					GameData.UnlockAchievement(28);
				}

				if(!Player.Dead && !Player.ShotMade && Enemy.ShotMade && !Enemy.Dead && restartNotification.activeSelf)
				{
					GameData.UnlockAchievement(37);
				}

				if(antigravKill)
				{
					GameData.UnlockAchievement(32);
				}

			}

			// The Bottles scene has its own three flags, checked under the same online rule.
			if(HeroicLabs.online && SceneManager.GetActiveScene().name  == "Bottles")
			{
				if(smashedBottle)
				{
					GameData.UnlockAchievement(24);
				}

				if(bottleKill)
				{
					GameData.UnlockAchievement(15);
				}

				if(hitHundredBottles)
				{
					GameData.UnlockAchievement(25);
				}
			}
		}

		// Tilt pushes loose bodies sideways: non-kinematic bodies tagged Player gain horizontal
		// velocity in proportion to the tilt, outside a dead zone of ±0.15. Example: a tilt of 0.5
		// at deltaTime 0.02 adds 0.5 × 18 × 0.02 = 0.18 per frame.
		if(SystemInfo.supportsAccelerometer)
		{
			Rigidbody2D[] rigidbodies = GameObject.FindObjectsOfType<Rigidbody2D>();
			if(Input.acceleration.x < -0.15f)
			{
				foreach (Rigidbody2D rigidbody in rigidbodies)
				{
					if(rigidbody.transform.tag == "Player" && !rigidbody.isKinematic && rigidbody.tag != "P_Bullet" && rigidbody.tag != "E_Bullet")
					{
						rigidbody.velocity += new Vector2 (Input.acceleration.x * 18f * Time.deltaTime, 0f);
					}
				}			
			}
			else if(Input.acceleration.x > 0.15f)
			{
				foreach (Rigidbody2D rigidbody in rigidbodies)
				{
					if(rigidbody.transform.tag == "Player" && !rigidbody.isKinematic && rigidbody.tag != "P_Bullet" && rigidbody.tag != "E_Bullet")
					{
						rigidbody.velocity += new Vector2 (Input.acceleration.x * 18f * Time.deltaTime, 0f);
					}
				}				
			}
		}

		if(SceneManager.GetActiveScene().name  == "Survival")
		{
			// Experience moves only while the player lives. Facing a living innocent enemy, it
			// grows and the heart and gain particles play. Otherwise, until the round ends, it
			// drains by 10/(level/2) per second (5 per second at level 4) with the loss particles
			// on.
			if(!Player.Dead && GameData.experience >= 0)
			{
				if(Enemy.Innocent && !Enemy.Dead && !restartNotification.activeSelf)
				{
					// level / 2f is float division, so level 1 gives a divisor of 0.5. The
					// 1/level term is not scaled by deltaTime. Example at level 4, deltaTime 0.02:
					// 0.25 + 10/2 × 0.02 = 0.35 per frame.
					GameData.experience += (1f / GameData.level + 10f / (GameData.level / 2f) * Time.deltaTime);
					// Hearts is looked up by name each time; the Hearts field is not used here.
					if(!GameObject.Find ("Hearts").GetComponent<ParticleSystem>().isPlaying)
					{
						GameObject.Find ("Hearts").GetComponent<ParticleSystem>().Play ();
					}
					if(!expBarParticles.GetComponent<ParticleSystem>().isPlaying)
					{
						expBarParticles.GetComponent<ParticleSystem>().Play ();
					}
					if(expBarParticles2.GetComponent<ParticleSystem>().isPlaying)
					{
						expBarParticles2.GetComponent<ParticleSystem>().Stop ();
					}
				}
				else
				{
					if(!restartNotification.activeSelf)
					{
						GameData.experience -= 10f / (GameData.level / 2f) * Time.deltaTime;
						if(GameObject.Find ("Hearts").GetComponent<ParticleSystem>().isPlaying)
						{
							GameObject.Find ("Hearts").GetComponent<ParticleSystem>().Stop ();
						}
						if(!expBarParticles2.GetComponent<ParticleSystem>().isPlaying)
						{
							expBarParticles2.GetComponent<ParticleSystem>().Play ();
						}
						if(expBarParticles.GetComponent<ParticleSystem>().isPlaying)
						{
							expBarParticles.GetComponent<ParticleSystem>().Stop ();
						}
					}
				}
			}
			// Once the round is over, both bar particle systems stop.
			if(restartNotification.activeSelf)
			{
				if(expBarParticles2.GetComponent<ParticleSystem>().isPlaying)
				{
					expBarParticles2.GetComponent<ParticleSystem>().Stop ();
				}
				if(expBarParticles.GetComponent<ParticleSystem>().isPlaying)
				{
					expBarParticles.GetComponent<ParticleSystem>().Stop ();
				}
			}

			// Found by name on every frame, so whichever enemy Awake activated supplies the torso
			// the camera follows.
			EnemyFollowPart = GameObject.Find	("E_Torso");

			// On background 2 the camera never follows. Otherwise it covers 5 × deltaTime of the
			// remaining gap per frame toward whoever died, or toward the midpoint of both bodies
			// when both are dead.
			if(!Backgrounds[2].gameObject.activeSelf)
			{

				if(!Player.Dead && Enemy.Dead)
				{
					CameraObj.transform.position = Vector3.Lerp (CameraObj.transform.position, EnemyFollowPart.transform.position, 5f * Time.deltaTime);
				}
				if(Player.Dead && !Enemy.Dead)
				{
					CameraObj.transform.position = Vector3.Lerp (CameraObj.transform.position, PlayerFollowPart.transform.position, 5f * Time.deltaTime);
				}

				if(Player.Dead && Enemy.Dead)
				{
					if(CameraObj.transform.position.x != 0)
					{
						CameraObj.transform.position = Vector3.Lerp (CameraObj.transform.position, Vector3.Lerp (EnemyFollowPart.transform.position, PlayerFollowPart.transform.position, 0.5f), 5 * Time.deltaTime);
					}
				}
			}

			// Only x survives the easing: y is pinned at 5 and z at -10 on every frame.
			CameraObj.transform.position = new Vector3 (CameraObj.transform.position.x, 5, -10);


			// One-time bonuses scaled by 2/level: killing a guilty enemy gives 100/(level/2), for
			// example 50 at level 4; disarming a living enemy gives 50/(level/2); colliding
			// bullets give 150/(level/2), plus a 200-fame token at the last player bullet position
			// and 3 score.
			if(Enemy.Dead && !Enemy.Innocent && !CalculatedWin1)
			{
				GameData.experience += (100f / (GameData.level / 2f));
				CalculatedWin1 = true;
			}

			if(!Enemy.Dead && Enemy.GunLost && !CalculatedWin2)
			{
				GameData.experience += (50f / (GameData.level / 2f));
				CalculatedWin2 = true;
			}

			if(BulletsCollideHappened && !CalculatedWin3)
			{
				GameData.experience += (150f / (GameData.level / 2f));
				FameGainLoss(bulletLastPosition, 200, true);
				GameData.score += 3;
				CalculatedWin3 = true;
			}

			// The bar's x scale is experience / 1000, so 250 shows a quarter bar. The floor of
			// 0.01 is applied after the scaling and keeps the value positive, so the drain
			// condition experience >= 0 keeps holding.
			ExpBar.GetComponent<RectTransform>().localScale = new Vector3(GameData.experience / 1000, 1, 1);
			if(GameData.experience <= 0.01f)
			{
				GameData.experience = 0.01f;
			}
			// At 1000 the game pauses and the level-up screen opens; experience restarts at 0.1
			// and the level rises by one. Unlock text is set for levels 2, 4, 5, 7, 10 and 12 and
			// cleared for any other level. The Canvas stays hidden until IncreaseBulletSpeed or
			// IncreaseLuckSkill closes the screen. Example: reaching 1000 at level 4 gives level 5
			// with absorbing bullets unlocked.
			if(GameData.experience >= 1000)
			{
				if(HeroicLabs.online)
				{
					// Sent only while online; the player's nickname is built into the event key
					// and the new level is the value.
					Analytics.CustomEvent("Level Up", new Dictionary<string, object>
						{
							{"Player " + GameData.nickname + " just level up. Level: ", GameData.level},
						}
					);
				}
				GameData.Pause();

				GameData.experience = 0.1f;
				GameData.level += 1;
				if(GameData.level == 2)
				{
					UnlockText.text = "RAZOR BULLETS UNLOCKED";
					UnlockBack.SetActive(true);
				}
				else if(GameData.level == 4)
				{
					UnlockText.text = "ENEMY FRANK UNLOCKED";
					UnlockBack.SetActive(true);
				}
				else if(GameData.level == 5)
				{
					UnlockText.text = "ABSORBING BULLETS UNLOCKED";
					UnlockBack.SetActive(true);
				}
				else if(GameData.level == 7)
				{
					UnlockText.text = "ENEMY GILZA UNLOCKED";
					UnlockBack.SetActive(true);
				}
				else if(GameData.level == 10)
				{
					UnlockText.text = "INSTANT BULLETS UNLOCKED";
					UnlockBack.SetActive(true);
				}
				else if(GameData.level == 12)
				{
					UnlockText.text = "ANTIGRAVI BULLETS UNLOCKED";
					UnlockBack.SetActive(true);
				}
				else
				{
					UnlockText.text = string.Empty;
				}
				LevelUpScreen.SetActive(true);
				LevelUpScreen.GetComponent<Animator>().Play ("LvlUP");

				// Russian and Portuguese shrink the font to 80 and move the label to y 15 to fit
				// longer text; any other language leaves the label as it was.
				if(GameData.language_settings == "English")
				{
					LvlNum.text = "YOU'RE NOW LEVEL " + GameData.level + "!";
				}
				else if(GameData.language_settings == "Russian")
				{
					LvlNum.fontSize = 80;
					LvlNum.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(LvlNum.gameObject.GetComponent<RectTransform>().localPosition.x, 15f, LvlNum.gameObject.GetComponent<RectTransform>().localPosition.z);
					LvlNum.text = "ПОЛУЧЕН УРОВЕНЬ " + GameData.level + "!";
				}
				else if(GameData.language_settings == "Portuguese")
				{
					LvlNum.fontSize = 80;
					LvlNum.gameObject.GetComponent<RectTransform>().localPosition = new Vector3(LvlNum.gameObject.GetComponent<RectTransform>().localPosition.x, 15f, LvlNum.gameObject.GetComponent<RectTransform>().localPosition.z);
					LvlNum.text = "Você está " + "agora no "  + "nível " + GameData.level + "!";
				}
				Translator.Translate();
				Canvas.SetActive(false);
			}

			// Player death. The 200 fame loss is taken once, and the three round timers are held
			// at 1 so that no win, draw or reset fires. DeathScreenTimer then counts down to the
			// death screen.
			if(Player.Dead)
			{
				if(!CalculatedDeathFame)
				{
					if(SceneManager.GetActiveScene().name == "Survival")
					{
						FameGainLoss(Player.Body.transform.position, 200, false);
					}
					CalculatedDeathFame = true;
				}
				InnocentTimer = 1f;
				DrawTimer = 1f;
				ResetTimer = 1f;

				DeathScreenTimer -= Time.deltaTime;

				// Runs once per death, guarded by CalculatedDeath. It saves wave and difficulty
				// for Continue, drops difficulty to 0.9, counts the death and raises the high
				// score and high wave. Score and wave are zeroed only after the leaderboards and
				// LastScore have taken their values.
				if(DeathScreenTimer <= 0 && !CalculatedDeath)
				{
					if(!HeroicLabs.online)
					{
						videoAdButton.SetActive(false);
					}
					DeathFade.SetActive(true);
					DeathScreen.SetActive(true);
					Canvas.SetActive (false);


					difficultyToRestore = GameData.difficulty;
					waveToRestore = GameData.wave;

					GameData.difficulty = 0.9f;

					GameData.deaths += 1;


					if(GameData.score > GameData.high_score)
					{
						GameData.high_score = GameData.score;
						NewHiScore = true;
					}

					if(GameData.wave > GameData.high_wave)
					{
						GameData.high_wave = GameData.wave;
					}

					// Posts the wave to one leaderboard and the score to the monthly and lifetime
					// boards. Success callbacks do nothing; a failure logs a warning below status
					// 500 and an error from 500 up. Nothing is posted offline, without a session,
					// or for an account marked Cheater.
					if(HeroicLabs.session != null && HeroicLabs.online && GameData.account != "Cheater")
					{
						HeroicLabs.session.UpdateLeaderboard(HeroicLabs.waves_leaderboard, GameData.wave, delegate(GameUp.Rank success) {} ,
							delegate (int status, string reason) {
								if (status < 500) {
									Debug.LogWarning(status + ": " + reason);
								} else {
									Debug.LogError(status + ": " + reason);
								}
							}
						);
						HeroicLabs.session.UpdateLeaderboard(HeroicLabs.monthly_leaderboard, GameData.score, delegate(GameUp.Rank success) {} ,
							delegate (int status, string reason) {
								if (status < 500) {
									Debug.LogWarning(status + ": " + reason);
								} else {
									Debug.LogError(status + ": " + reason);
								}
							}
						);
						HeroicLabs.session.UpdateLeaderboard(HeroicLabs.lifetime_leaderboard, GameData.score, delegate(GameUp.Rank success) {} ,
							delegate (int status, string reason) {
								if (status < 500) {
									Debug.LogWarning(status + ": " + reason);
								} else {
									Debug.LogError(status + ": " + reason);
								}
							}
						);
					}
					ObscuredPrefs.SetInt("LastScore", GameData.score);
					GameData.score = 0;
					GameData.wave = 0;

					CalculatedDeath = true;
				}
			}
			// With a new high score the text shows high_score; otherwise it reads LastScore,
			// because GameData.score is already zero once the death screen is up.
			if(NewHiScore)
			{
				if(GameData.language_settings == "English")
				{
					DeathScreenScore.text = "NEW HI-SCORE: " + GameData.high_score;
				}
				else if(GameData.language_settings == "Russian")
				{
					DeathScreenScore.text = "НОВЫЙ РЕКОРД: " + GameData.high_score;
				}
				else if(GameData.language_settings == "Portuguese")
				{
					DeathScreenScore.fontSize = 40;
					DeathScreenScore.text = "NOVA PONTUAÇÃO MÁXIMA: " + GameData.high_score;
				}
			}
			else
			{
				if(GameData.language_settings == "English")
				{
					DeathScreenScore.text = "SCORE: " + ObscuredPrefs.GetInt("LastScore");
				}
				else if(GameData.language_settings == "Russian")
				{
					DeathScreenScore.text = "ВАШ СЧЕТ: " + ObscuredPrefs.GetInt("LastScore");
				}
				else if(GameData.language_settings == "Portuguese")
				{
					DeathScreenScore.text = "SUA PONTUAÇÃO: " + ObscuredPrefs.GetInt("LastScore");
				}
			}

			// The live score turns orange (RGB 255, 145, 40) only while it beats the high score,
			// and white when it is zero or below it; a score exactly equal to a nonzero high score
			// keeps its previous colour.
			if(GameData.score == 0 || GameData.score < GameData.high_score)
			{
				Score.color = Color.white;
			}

			if(GameData.score > GameData.high_score)
			{
				Score.color = new Color(255f / 255f, 145f / 255f, 40f / 255f, 255f / 255f);
			}

			Score.text = GameData.score.ToString();

			Fame.text = GameData.fame_tokens.ToString();

			// Reaction time counts from the enemy's decision until either side fires. Once the
			// player has fired without a misfire it is shown with three decimals, so 0.4567
			// appears as "0.457s".
			if(!Player.ShotMade && Enemy.DecisionMade && !Enemy.ShotMade)
			{
				ReactionTimer += Time.deltaTime;
			}
			else if(!Player.Misfired && Player.ShotMade && Enemy.DecisionMade)
			{
				Reaction.text = ReactionTimer.ToString("0.000s");
			}

			// Each pair of player and enemy bullets is checked: before any collision, a pair
			// within 4 units slows time to 0.05, and otherwise any slowdown is lifted back to 1. A
			// pause leaves timeScale alone.
			P_Bullets = GameObject.FindGameObjectsWithTag ("P_Bullet");
			E_Bullets = GameObject.FindGameObjectsWithTag ("E_Bullet");

			foreach (GameObject P_Bullet in P_Bullets) {
				foreach (GameObject E_Bullet in E_Bullets) {
					if (!BulletsCollideHappened) {
						if ((Vector3.Distance (P_Bullet.transform.position, E_Bullet.transform.position) <= 4)) {
							if (!GameData.pause) {
								Time.timeScale = 0.05f;
							}
						} else {
							if (!GameData.pause) {
								if (Time.timeScale < 1) {
									Time.timeScale = 1;
								}
							}
						}
					} else {
						if (!GameData.pause) {
							if (Time.timeScale < 1) {
								Time.timeScale = 1;
							}
						}
					}
				}
			}

			// After a collision, the bullets still present ignore each other's colliders.
			if (BulletsCollideHappened) {
				foreach (GameObject p_bullet in P_Bullets) {
					foreach (GameObject e_bullet in E_Bullets) {
						if ((p_bullet != null) && (e_bullet != null)) {
							Physics2D.IgnoreCollision (p_bullet.GetComponent<Collider2D> (), e_bullet.GetComponent<Collider2D> ());
						}
					}
				}
			}

			// A guilty enemy fired and the player has neither fired nor died: when
			// EnemyMissedTimer runs out, the round ends.
			if(!Enemy.Dead && Enemy.ShotMade && !Enemy.Innocent && !Player.ShotMade && !Player.Dead)
			{
				EnemyMissedTimer -= Time.deltaTime;

				if(EnemyMissedTimer <= 0 && !Player.Dead && !Enemy.Dead)
				{
					RestartLevel();
				}
			}

			// When an innocent enemy's shot is followed by both surviving the timer, the player
			// gets 1 score, a 100-fame token at the enemy and a cheer. do_once4 keeps this to one
			// award per scene.
			if(Enemy.ShotMade && Enemy.Innocent)
			{
				InnocentTimer -= Time.deltaTime;

				if(InnocentTimer <= 0 && !Player.Dead && !Enemy.Dead && !do_once4)
				{	
					GameData.score += 1;
					if(Enemy != null)
					{
						FameGainLoss(Enemy.transform.position, 100, true);
					}
					RestartLevel();
					GameObject.Find ("Cheer").GetComponent<AudioSource>().Play();
					do_once4 = true;
				}
			}

			// Draw cases: both fired at a guilty enemy, both misfired, either side lost a gun, or
			// the enemy misfired before the player fired. The round ends when DrawTimer expires
			// with both alive.
			if((Player.ShotMade && Enemy.ShotMade && !Enemy.Innocent) || (Player.Misfired && Enemy.Misfired) || Player.GunLost || Enemy.GunLost || (!Player.ShotMade && Enemy.Misfired))
			{
				DrawTimer -= Time.deltaTime;

				if(DrawTimer <= 0 && !Player.Dead && !Enemy.Dead)
				{
					RestartLevel();
				}
			}


			// Once the enemy is dead, the round ends when ResetTimer expires. RestartLevel is then
			// called on every later frame, and its Translate step runs only on the first of those
			// calls.
			if(SceneManager.GetActiveScene().name == "Survival" && Enemy.Dead)
			{
				ResetTimer -= Time.deltaTime;

				if(ResetTimer <= 0) {
					RestartLevel();
				}
			}
		}


		// Escape, which is also the Android back key in Unity, loads scene index 1 from any state.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GameObject.Find ("LoadingScreen").SendMessage ("LoadLevel", 1);
		}

		// In every scene, an equipped special ammo type with no rounds left falls back to default.
		if (GameData.equipped_ammo == "ExplosiveAmmo" && GameData.razor_ammo == 0) {
			GameData.equipped_ammo = "DefaultAmmo";
		}

		if (GameData.equipped_ammo == "AbsorbingAmmo" && GameData.absorbing_ammo == 0) {
			GameData.equipped_ammo = "DefaultAmmo";
		}

		if (GameData.equipped_ammo == "InstantAmmo" && GameData.instant_ammo == 0) {
			GameData.equipped_ammo = "DefaultAmmo";
		}

		if (GameData.equipped_ammo == "AntigravAmmo" && GameData.antigravity_ammo == 0) {
			GameData.equipped_ammo = "DefaultAmmo";
		}

		if(SceneManager.GetActiveScene().name == "Survival")
		{
			FamePoints.text = GameData.fame_tokens.ToString();

			ExplosiveAmmo.text = "X " + GameData.razor_ammo;
			AbsorbingAmmo.text = "X " + GameData.absorbing_ammo;
			InstantAmmo.text = "X " + GameData.instant_ammo;
			AntigravAmmo.text = "X " + GameData.antigravity_ammo;

			// Lives labels. Offline with no lives, everything is hidden; online with no lives, the
			// label reads BUY LIVES; with lives, it reads CONTINUE with a count such as "x3".
			// do_once_1 and do_once_2 write each English label once per scene, so a translated
			// label is not reset every frame.
			if(GameData.lives <= 0)
			{
				if(HeroicLabs.online)
				{
					if(!do_once_1)
					{
						BuyLifeText.text = "BUY LIVES";
						BuyLifeTextShadow.text = "BUY LIVES";
						do_once_1 = true;
					}
					Lifes.gameObject.SetActive(false);
					LifesShadow.gameObject.SetActive(false);
				}
				else
				{
					BuyLifeText.gameObject.SetActive(false);
					BuyLifeTextShadow.gameObject.SetActive(false);
                    Lifes.gameObject.SetActive(false);
                    LifesShadow.gameObject.SetActive(false);
                }
			}
			else
			{
				if(!do_once_2)
				{
					BuyLifeText.text = "CONTINUE";
					BuyLifeTextShadow.text = "CONTINUE";
					do_once_2 = true;
				}
				Lifes.gameObject.SetActive (true);
				LifesShadow.gameObject.SetActive (true);
				Lifes.text = "x" + GameData.lives;
				LifesShadow.text = "x" + GameData.lives;
			}

			if(DeathScreen.activeSelf)
			{
				// Translator.Translate runs again for as long as the label still holds one of the
				// two English strings set above.
				if(BuyLifeText.text == "CONTINUE" || BuyLifeText.text == "BUY LIVES")
				{
					Translator.Translate();
				}
			}
		}

		// Bottles scene after the player dies: a slow camera ease toward the player at 0.5 ×
		// deltaTime, a pinned height, and the ammo type saved in Awake written back every frame.
		if (SceneManager.GetActiveScene().name == "Bottles" && Player.Dead) {
			CameraObj.transform.position = Vector3.Lerp (CameraObj.transform.position, PlayerFollowPart.transform.position, 0.5f * Time.deltaTime);

			CameraObj.transform.position = new Vector3 (CameraObj.transform.position.x, 5, -10);

			GameData.equipped_ammo = ObscuredPrefs.GetString ("RememberAmmoType");
		}
	}


	public bool bulb_shot = false;

    /// <summary>
    /// Let the BUY LIVES and CONTINUE labels be written only once each per scene.
    /// </summary>
    bool do_once_1 = false;
    bool do_once_2 = false;

    /// <summary>
    /// Static, so its value is shared across instances and survives scene loads until Start resets
    /// it to 1.
    /// </summary>
    public static int bottle_combo;

    /// <summary>
    /// Ends the round. In Survival it shows the level and the difficulty to two decimals (1.3
    /// appears as 1.30), then raises restartNotification, which LateUpdate turns into a
    /// swipe-to-continue and which stops experience changes in Update. It may run on every frame:
    /// the translate step fires only while the ammo counter is still visible, that is on the first
    /// call, and the counter and name are hidden afterward.
    /// </summary>
    public void RestartLevel()
	{
		if(SceneManager.GetActiveScene().name == "Survival")
		{
			Level.text = GameData.level.ToString();
			Difficulty.text = GameData.difficulty.ToString("0.00");
		}
		restartNotification.SetActive(true);
		if(CurrentAmmoCounter.gameObject.activeSelf)
		{
			Translator.Translate();
		}
		CurrentAmmoCounter.gameObject.SetActive (false);
		CurrentAmmoName.gameObject.SetActive (false);
	}

	/// <summary>
	/// Loads scene index 2 through the LoadingScreen object's LoadLevel message; the upward swipe
	/// in LateUpdate also calls it.
	/// </summary>
	public void NextDuelButton()
	{
		click.Play ();
		GameObject.Find ("LoadingScreen").SendMessage ("LoadLevel", 2);
	}

	/// <summary>
	/// Hides the Canvas while the ammo shop is open and removes the lock overlays once the level
	/// reaches 2, 5, 10 and 12. Locks are never restored here.
	/// </summary>
	public void OpenBulletShop()
	{
		BulletShop.SetActive (true);
		Canvas.SetActive (false);
		click.Play ();
		if(GameData.level >= 2)
		{
			Lock02.SetActive(false);
		}
		if(GameData.level >= 5)
		{
			Lock05.SetActive(false);
		}
		if(GameData.level >= 10)
		{
			Lock10.SetActive(false);
		}
		if(GameData.level >= 12)
		{
			Lock12.SetActive(false);
		}
		
	}

	/// <summary>
	/// Always allowed; closing the shop redraws the counter, and CountAmmo clears the ammo name for
	/// default ammo.
	/// </summary>
	public void ChooseDefaultAmmo()
	{
		GameData.equipped_ammo = "DefaultAmmo";
		CloseBulletShop ();

	}

	/// <summary>
	/// do_once3 lets CountAmmo write the ammo name only while it is false, and CloseBulletShop
	/// clears it; do_once4 stops the innocent-enemy reward from repeating.
	/// </summary>
	bool do_once3;
	bool do_once4;

	public void BuyExplosiveBullet()
	{
		if(GameData.fame_tokens >= 0)
		{
			click.Play ();
			GameData.fame_tokens += 100;
			GameData.razor_ammo += 1;
		}
	}

	/// <summary>
	/// Equips only when at least one round is left; with none, the shop stays open and nothing
	/// changes. The other Choose methods follow the same rule.
	/// </summary>
	public void ChooseExplosiveAmmo()
	{
		if(GameData.razor_ammo > 0)
		{
			GameData.equipped_ammo = "ExplosiveAmmo";
			CloseBulletShop();
		}
		
	}

	public void BuyAbsorbingBullet()
	{
		if(GameData.fame_tokens >= 0)
		{
			click.Play ();
			GameData.fame_tokens += 200;
			GameData.absorbing_ammo += 1;
		}
	}

	public void ChooseAbsorbingAmmo()
	{
		if(GameData.absorbing_ammo > 0)
		{
			GameData.equipped_ammo = "AbsorbingAmmo";
			CloseBulletShop();
		}
		
	}

	public void BuyInstantBullet()
	{
		if(GameData.fame_tokens >= 0)
		{
			click.Play ();
			GameData.fame_tokens += 500;
			GameData.instant_ammo += 1;
		}
	}

	public void ChooseInstantAmmo()
	{
		if(GameData.instant_ammo > 0)
		{
			GameData.equipped_ammo = "InstantAmmo";
			CloseBulletShop();
		}
		
	}

	public void BuyAntigravAmmo()
	{
		if(GameData.fame_tokens >= 0)
		{
			click.Play ();
			GameData.fame_tokens += 150;
			GameData.antigravity_ammo += 1;
		}
	}

	public void ChooseAntigravAmmo()
	{
		if(GameData.antigravity_ammo > 0)
		{
			GameData.equipped_ammo = "AntigravAmmo";
			CloseBulletShop();
		}
		
	}

	/// <summary>
	/// Order matters: do_once3 is cleared before CountAmmo so the new ammo name gets written, and
	/// Translate runs afterward so it sees that name.
	/// </summary>
	public void CloseBulletShop()
	{
		purchaseSound.Play ();
		BulletShop.SetActive (false);
		Canvas.SetActive (true);
		do_once3 = false;
		CountAmmo();
		Translator.Translate();
	}

	/// <summary>
	/// One of the two level-up choices; either one closes the screen that Update opened, restores
	/// the Canvas and unpauses the game.
	/// </summary>
	public void IncreaseBulletSpeed()
	{
		click.Play ();
		GameData.bullet_speed_augment += 1;
		LevelUpScreen.SetActive(false);
		Canvas.SetActive(true);
		GameData.UnPause();
	}

	public void IncreaseLuckSkill()
	{
		click.Play ();
		GameData.luck_augment += 1;
		LevelUpScreen.SetActive(false);
		Canvas.SetActive (true);
		GameData.UnPause();
	}

	/// <summary>
	/// Ends the round the same way a timer would, raising the restart notification.
	/// </summary>
	public void PlayAgain()
	{
		click.Play ();
		RestartLevel();
	}

	/// <summary>
	/// The click plays only if an object named Click exists; then scene index 1 loads, as with
	/// Escape.
	/// </summary>
	public void Quit()
	{
		if(GameObject.Find ("Click"))
		{
			GameObject.Find ("Click").GetComponent<AudioSource>().Play();
		}
		GameObject.Find ("LoadingScreen").SendMessage("LoadLevel", 1);
	}

	/// <summary>
	/// Draws one "|" per round of the equipped ammo. Example: 3 rounds gives "|||". The ammo name
	/// is written only on the first call after CloseBulletShop clears do_once3, so its translation
	/// stays on each shot, and is cleared for default ammo.
	/// </summary>
	public void CountAmmo()
	{
		if(CurrentAmmoCounter != null && CurrentAmmoName != null)
		{
			CurrentAmmoCounter.text = string.Empty;
			if(GameData.equipped_ammo == "ExplosiveAmmo")
			{
				if(!do_once3)
				{
					CurrentAmmoName.text = "RAZOR AMMO";
					do_once3 = true;
				}
				for(int i = 0; i < GameData.razor_ammo; i ++)
				{
					while(CurrentAmmoCounter.text.Length <= i)
					{
						CurrentAmmoCounter.text += "|";
					}
				}
			}
			if(GameData.equipped_ammo == "AbsorbingAmmo")
			{
				if(!do_once3)
				{
					CurrentAmmoName.text = "ABSORBING AMMO";
					do_once3 = true;
				}
				for(int i = 0; i < GameData.absorbing_ammo; i ++)
				{
					while(CurrentAmmoCounter.text.Length <= i)
					{
						CurrentAmmoCounter.text += "|";
					}
				}
			}
			if(GameData.equipped_ammo == "InstantAmmo")
			{
				if(!do_once3)
				{
					CurrentAmmoName.text = "INSTANT AMMO";
					do_once3 = true;
				}
				for(int i = 0; i < GameData.instant_ammo; i ++)
				{
					while(CurrentAmmoCounter.text.Length <= i)
					{
						CurrentAmmoCounter.text += "|";
					}
				}
			}
			if(GameData.equipped_ammo == "AntigravAmmo")
			{
				if(!do_once3)
				{
					CurrentAmmoName.text = "ANTIGRAV AMMO";
					do_once3 = true;
				}
				for(int i = 0; i < GameData.antigravity_ammo; i ++)
				{
					while(CurrentAmmoCounter.text.Length <= i)
					{
						CurrentAmmoCounter.text += "|";
					}
				}
			}

			// These fallbacks run after drawing, so an empty type draws nothing and then reverts
			// to default, which clears the name just below.
			if (GameData.equipped_ammo == "ExplosiveAmmo" && GameData.razor_ammo == 0) {
				GameData.equipped_ammo = "DefaultAmmo";
			}

			if (GameData.equipped_ammo == "AbsorbingAmmo" && GameData.absorbing_ammo == 0) {
				GameData.equipped_ammo = "DefaultAmmo";
			}

			if (GameData.equipped_ammo == "InstantAmmo" && GameData.instant_ammo == 0) {
				GameData.equipped_ammo = "DefaultAmmo";
			}

			if (GameData.equipped_ammo == "AntigravAmmo" && GameData.antigravity_ammo == 0) {
				GameData.equipped_ammo = "DefaultAmmo";
			}

			if(GameData.equipped_ammo == "DefaultAmmo")
			{
				CurrentAmmoName.text = string.Empty;
			}
		}
	}


	/// <summary>
	/// A gain spawns an active clone of GainLoss at the position, pushed by a random impulse (x
	/// from -5 to 5, y from 0.5 to 5), and hands the amount to its Token; GameData.fame_tokens is
	/// not changed here. A loss subtracts the amount at once and plays the LostFame animation when
	/// the Fame label exists.
	/// </summary>
	public void FameGainLoss(Vector2 position, int fame, bool isGain)
	{
		if(isGain)
		{
			GameObject token = Instantiate(GainLoss, position, GainLoss.transform.rotation) as GameObject;
			token.SetActive(true);
			token.GetComponent<Rigidbody2D>().AddForce(new Vector2 (Random.Range(-5.0f, 5.0f), Random.Range(0.5f, 5f)), ForceMode2D.Impulse);
			token.GetComponent<Token>().fame = fame;
		}
		else
		{
			if(Fame != null)
			{
				Fame.GetComponent<Animator>().Play ("LostFame");
			}
			GameData.fame_tokens -= fame;
		}
	}
}
