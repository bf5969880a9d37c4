/*
 * Drives the player's gun in the Survival, Versus and Bottles scenes. A click or tap aims the
 * shoulder at the pointer and starts the aim animation, and once that animation leaves its
 * "Player" state, LateUpdate fires the opening shot or records a misfire. After the opening shot,
 * Update runs a countdown in FireRate, after which each click fires again, while Misfire lets a
 * misfired Survival gun keep clicking without firing. The boolean fields are the state shared
 * between these per-frame methods and the public LoseGun, GoRagdoll and ShowPlayer, which drop the
 * gun, turn the body into a ragdoll and re-enable its sprites.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityEngine.Analytics;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Expects Rules, Enemy and the body part objects to be assigned in the Inspector, since every
/// method uses them directly.
/// </summary>
public class Player : MonoBehaviour
{
    /// <summary>
    /// Only its online flag is read, to decide whether GoRagdoll sends the game-over analytics
    /// event.
    /// </summary>
    public HeroicLabs HeroicLabs;

    /// <summary>
    /// Supplies the restart notification, blocker, fame display, FameGainLoss and the shot and
    /// misfire sounds used here.
    /// </summary>
    public Rules Rules;
    /// <summary>
    /// Read for its DecisionMade, Innocent, Dead and GunLost flags, which gate firing and the
    /// achievement.
    /// </summary>
    public Enemy Enemy;

    public GameObject Body;
    public GameObject Shoulder;
    public GameObject Arm;
    /// <summary>
    /// These three segments are made non-kinematic when the gun drops, after which physics moves
    /// them.
    /// </summary>
    public GameObject Arm3;
    public GameObject Arm2;
    public GameObject Arm1;
    /// <summary>
    /// Bullets appear at BulletSpawner and shells at Chamber, and both take the shoulder's
    /// rotation.
    /// </summary>
    public GameObject BulletSpawner;
    public GameObject Chamber;
    public GameObject Muzzle;
    public GameObject Bullet;
    public GameObject Shell;

    /// <summary>
    /// Animated figure shown while aiming; LateUpdate hides it and shows Shoulder once its Animator
    /// leaves the "Player" state.
    /// </summary>
    public GameObject PlayerAnimation;
    public GameObject HorseHead;
    public GameObject HorseHead2;
    
    /// <summary>
    /// Set by an aim click or tap; LateUpdate waits for it before firing the opening shot.
    /// </summary>
    public bool DecisionMade;
    /// <summary>
    /// Set once the opening shot fires or misfires, which ends initial aiming and opens the
    /// countdown-gated follow-up fire.
    /// </summary>
    public bool ShotMade;
    /// <summary>
    /// While true, Update calls Misfire every frame and follow-up fire stays blocked.
    /// </summary>
    public bool Misfired;
    public bool GunLost;
    public bool Dead;
    public bool JustDied;
    /// <summary>
    /// Guards the one-time caching of Ragdoll in GoRagdoll.
    /// </summary>
    public bool GotRagdollParts;
    /// <summary>
    /// Makes LoseGun apply the fame change at most once.
    /// </summary>
    public bool Calculated;
    /// <summary>
    /// Latched by a click after the countdown. While it is set, the aim angle is not recomputed,
    /// and it clears once the shot spawns.
    /// </summary>
    public bool ReadyForNewShot;
    public bool KeepShooting;
    /// <summary>
    /// Read and cleared in LateUpdate, so achievement 38 is unlocked at most once each time it
    /// becomes true.
    /// </summary>
    public bool windowShot;

    /// <summary>
    /// Aim angle in radians from the shoulder to the last accepted pointer position, converted to
    /// degrees whenever it is applied to the shoulder.
    /// </summary>
    public ObscuredFloat PointToRotateTo;
    /// <summary>
    /// Seconds left before a follow-up click is accepted; counts down by Time.deltaTime and is
    /// refilled from FireRateReset in Start and after every follow-up shot.
    /// </summary>
    public ObscuredFloat FireRate;
    public ObscuredFloat FireRateReset;

    /// <summary>
    /// Index 0 is the arm sprite that allows a gun drop, 1 replaces it on the arm when the gun
    /// drops, and 2 goes on the thrown copy.
    /// </summary>
    public Sprite[] Sprites;

    /// <summary>
    /// Filled from Body's children on the first GoRagdoll call and reused on later calls.
    /// </summary>
    Rigidbody2D[] Ragdoll;
    
    /// <summary>
    /// Records a new best wave and fills the countdown, so the first follow-up shot waits one full
    /// FireRateReset.
    /// </summary>
    void Start()
    {
        if (GameData.wave > GameData.high_wave)
        {
            GameData.high_wave = GameData.wave;
        }

        FireRate = FireRateReset;
    }

    /// <summary>
    /// Runs after Update and the Animator update, so a Play("Player") from this frame's click is
    /// already the current state and the shot waits for that animation to end.
    /// </summary>
    void LateUpdate()
    {

        if (SceneManager.GetActiveScene().name == "Survival")
        {
            // Needs the flag, a living player, the restart notification on screen and an enemy
            // that is not Innocent; clearing windowShot stops the unlock from repeating next
            // frame.
            if (windowShot && !Dead && Rules.restartNotification.activeSelf && !Enemy.Innocent)
            {
                GameData.UnlockAchievement(38); windowShot = false;
            }
        }

        if (SceneManager.GetActiveScene().name == "Survival" || SceneManager.GetActiveScene().name == "Versus")
        {
            // Fires or misfires the opening shot once the aim animation has finished; the ShotMade
            // check below limits this to one pass.
            if (DecisionMade)
            {
                // IsName checks layer 0 only, and nothing happens while the aim clip is still
                // playing.
                if (!PlayerAnimation.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player"))
                {
                    PlayerAnimation.SetActive(false);
                    Shoulder.SetActive(true);
                    ShowPlayer();
                    // DecisionMade is already true here, so Dead, GunLost and ShotMade are the
                    // real gates: they stop a dead or disarmed player and a second opening shot.
                    if (DecisionMade && !Dead && !GunLost && !ShotMade)
                    {
                        // Within this branch the scene is Survival or Versus, so Versus always
                        // fires, while Survival fires only if the enemy has also decided and
                        // misfires otherwise.
                        if (SceneManager.GetActiveScene().name == "Bottles" || (SceneManager.GetActiveScene().name == "Versus" || Enemy.DecisionMade))
                        {
                            GameData.shots_made += 1;
                            // The shell gets a random impulse with x in -1..1 and y in 3..6 plus a
                            // small spin, so it flies up out of the chamber.
                            GameObject ShellSpawn = Instantiate(Shell, Chamber.transform.position, Shoulder.transform.rotation) as GameObject;
                            ShellSpawn.GetComponent<Rigidbody2D>().isKinematic = false;
                            ShellSpawn.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(-1f, 1f), Random.Range(3f, 6f), 0), ForceMode2D.Impulse);
                            ShellSpawn.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.6f, 0.6f), ForceMode2D.Impulse);
                            // The bullet is aimed by copying the shoulder's rotation, and its
                            // physics and P_Bullet are switched on for the copy.
                            GameObject BulletSpawn = Instantiate(Bullet, BulletSpawner.transform.position, Shoulder.transform.rotation) as GameObject;
                            BulletSpawn.GetComponent<Rigidbody2D>().isKinematic = false;
                            BulletSpawn.GetComponent<P_Bullet>().enabled = true;
                            Muzzle.GetComponent<Animator>().Play("Muzzle");
                            Rules.Shot.Play();
                        }
                        else
                        {
                            Misfired = true;
                            Rules.Misfire.Play();
                        }

                        // Set on both outcomes, so a misfire also ends the opening shot and hands
                        // control to Misfire through Misfired.
                        ShotMade = true;
                    }
                }
            }
        }
        else if (SceneManager.GetActiveScene().name == "Bottles")
        {
            // Same opening-shot flow as above, but here the scene test always passes, so the shot
            // always fires and never misfires.
            if (DecisionMade)
            {
                if (!PlayerAnimation.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Player"))
                {
                    PlayerAnimation.SetActive(false);
                    Shoulder.SetActive(true);
                    ShowPlayer();
                    if (DecisionMade && !Dead && !GunLost && !ShotMade)
                    {
                        if (SceneManager.GetActiveScene().name == "Bottles" || Enemy.DecisionMade)
                        {
                            GameData.shots_made += 1;
                            GameObject ShellSpawn = Instantiate(Shell, Chamber.transform.position, Shoulder.transform.rotation) as GameObject;
                            ShellSpawn.GetComponent<Rigidbody2D>().isKinematic = false;
                            ShellSpawn.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(-1f, 1f), Random.Range(3f, 6f), 0), ForceMode2D.Impulse);
                            ShellSpawn.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.6f, 0.6f), ForceMode2D.Impulse);
                            GameObject BulletSpawn = Instantiate(Bullet, BulletSpawner.transform.position, Shoulder.transform.rotation) as GameObject;
                            BulletSpawn.GetComponent<Rigidbody2D>().isKinematic = false;
                            BulletSpawn.GetComponent<P_Bullet>().enabled = true;
                            Muzzle.GetComponent<Animator>().Play("Muzzle");
                            Rules.Shot.Play();
                        }
                        else
                        {
                            Misfired = true;
                            Rules.Misfire.Play();
                        }

                        ShotMade = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles aim input before the opening shot and, once that shot is made, the countdown-gated
    /// follow-up fire for the current scene.
    /// </summary>
    void Update()
    {
        // Runs before input handling, so a misfired Survival gun reacts to this frame's click.
        if (Misfired) { Misfire(); }
        // Until the opening shot, each new click or tap restarts the aim animation and re-aims, so
        // the last one before the animation ends sets the direction.
        if (!Dead && !ShotMade && !GunLost)
        {
            // Only the editor platforms and the Windows player read the mouse here, and clicks
            // over UI elements are ignored.
            if (Application.platform == RuntimePlatform.LinuxEditor || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
                {
                    PlayerAnimation.GetComponent<Animator>().Play("Player");
                    // Atan2 returns the angle in radians, from -π to π, from the shoulder to the
                    // pointer in world space. Multiplying by Mathf.Rad2Deg (180/π) converts it to
                    // degrees, so a point straight above the shoulder gives π/2 ≈ 1.571 and
                    // rotates the arm to 90°.
                    PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Shoulder.transform.position.x);
                    Shoulder.transform.eulerAngles = new Vector3(0, 0, PointToRotateTo * Mathf.Rad2Deg);
                    DecisionMade = true;
                }
            }
            // On the listed mobile players only the first touch is read, and only in the frame it
            // began.
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player)
            {
                if (Input.touchCount > 0)
                {
                    if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            PlayerAnimation.GetComponent<Animator>().Play("Player");
                            PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x - Shoulder.transform.position.x);
                            Shoulder.transform.eulerAngles = new Vector3(0, 0, PointToRotateTo * Mathf.Rad2Deg);
                            DecisionMade = true;
                        }
                    }
                }
            }
        }
        
        // Follow-up fire: once the opening shot is made, the enemy has decided and nothing has
        // failed, FireRate counts down while the restart notification is hidden.
        if (SceneManager.GetActiveScene().name == "Survival" || SceneManager.GetActiveScene().name == "Versus")
        {
            if (!Rules.restartNotification.activeSelf)
            {
                if (Enemy.DecisionMade && ShotMade && !Misfired && !GunLost && !Dead)
                {
                    // With FireRateReset at 0.5 and 60 frames per second, about 30 frames pass
                    // before FireRate reaches zero; it then keeps falling below zero until a click
                    // spawns a shot and refills it.
                    FireRate -= Time.deltaTime;
                    if (FireRate <= 0)
                    {
                        if (Application.platform == RuntimePlatform.LinuxEditor || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer)
                        {
                            if (!EventSystem.current.IsPointerOverGameObject() && Input.GetMouseButtonDown(0))
                            {
                                // The angle is taken from a click only when no shot is pending, so
                                // a pending shot keeps its first aim.
                                if (!ReadyForNewShot) { PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Shoulder.transform.position.x); }
                                ReadyForNewShot = true;
                                KeepShooting = true;
                            }
                        }
                        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player)
                        {
                            if (Input.touchCount > 0)
                            {
                                if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                                {
                                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                                    {
                                        if (!ReadyForNewShot) { PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x - Shoulder.transform.position.x); }
                                        ReadyForNewShot = true;
                                        KeepShooting = true;
                                    }
                                }
                            }
                        }
                        // Applied every frame once the countdown is over, so the arm holds the
                        // last accepted aim between shots.
                        Shoulder.transform.eulerAngles = new Vector3(0, 0, PointToRotateTo * Mathf.Rad2Deg);
                        // Spawns the same shell, bullet, muzzle flash and sound as the opening
                        // shot, then refills the countdown and clears the latch so the next shot
                        // needs a new click.
                        if (ReadyForNewShot)
                        {
                            GameData.shots_made += 1;
                            GameObject ShellSpawn = Instantiate(Shell, Chamber.transform.position, Shoulder.transform.rotation) as GameObject;
                            ShellSpawn.GetComponent<Rigidbody2D>().isKinematic = false;
                            ShellSpawn.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(-1f, 1f), Random.Range(3f, 6f), 0), ForceMode2D.Impulse);
                            ShellSpawn.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.6f, 0.6f), ForceMode2D.Impulse);
                            GameObject BulletSpawn = Instantiate(Bullet, BulletSpawner.transform.position, Shoulder.transform.rotation) as GameObject;
                            BulletSpawn.GetComponent<Rigidbody2D>().isKinematic = false;
                            BulletSpawn.GetComponent<P_Bullet>().enabled = true;
                            Muzzle.GetComponent<Animator>().Play("Muzzle");
                            Rules.Shot.Play();
                            FireRate = FireRateReset;
                            ReadyForNewShot = false;
                        }
                    }
                }
            }
        }
        else if (SceneManager.GetActiveScene().name == "Bottles")
        {
            // The follow-up fire window needs a living, armed player who has not misfired, even
            // after bullets collided. Inside the group the scene test is always true, which makes
            // Enemy.Dead, Enemy.GunLost and Rules.BulletsCollideHappened irrelevant.
            if (ShotMade && !Misfired && !GunLost && !Dead && (SceneManager.GetActiveScene().name == "Bottles" || Enemy.Dead || Enemy.GunLost || Rules.BulletsCollideHappened))
            {
                FireRate -= Time.deltaTime;
                if (FireRate <= 0)
                {
                    // With the camera right of x = 0, the Rules blocker is hidden every frame and
                    // clicks and taps are taken even over UI elements; otherwise input over UI is
                    // ignored, as in the other scenes.
                    if (Camera.main.transform.position.x > 0)
                    {
                        Rules.Blocker.SetActive(false);
                        if (Application.platform == RuntimePlatform.LinuxEditor || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer)
                        {
                            if (Input.GetMouseButtonDown(0))
                            {
                                if (!ReadyForNewShot) { PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Shoulder.transform.position.x); }
                                ReadyForNewShot = true;
                                KeepShooting = true;
                            }
                        }
                        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player)
                        {
                            if (Input.touchCount > 0)
                            {
                                if (Input.GetTouch(0).phase == TouchPhase.Began)
                                {
                                    if (!ReadyForNewShot) { PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x - Shoulder.transform.position.x); }
                                    ReadyForNewShot = true;
                                    KeepShooting = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (Application.platform == RuntimePlatform.LinuxEditor || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer)
                        {
                            if (!EventSystem.current.IsPointerOverGameObject() && Input.GetMouseButtonDown(0))
                            {
                                if (!ReadyForNewShot) { PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Shoulder.transform.position.x); }
                                ReadyForNewShot = true;
                                KeepShooting = true;
                            }
                        }
                        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player)
                        {
                            if (Input.touchCount > 0)
                            {
                                if (!EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                                {
                                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                                    {
                                        if (!ReadyForNewShot) { PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x - Shoulder.transform.position.x); }
                                        ReadyForNewShot = true;
                                        KeepShooting = true;
                                    }
                                }
                            }
                        }
                    }

                    // Same aim and spawn step as in Survival and Versus.
                    Shoulder.transform.eulerAngles = new Vector3(0, 0, PointToRotateTo * Mathf.Rad2Deg);
                    if (ReadyForNewShot)
                    {
                        GameData.shots_made += 1;
                        GameObject ShellSpawn = Instantiate(Shell, Chamber.transform.position, Shoulder.transform.rotation) as GameObject;
                        ShellSpawn.GetComponent<Rigidbody2D>().isKinematic = false;
                        ShellSpawn.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(-1f, 1f), Random.Range(3f, 6f), 0), ForceMode2D.Impulse);
                        ShellSpawn.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-0.6f, 0.6f), ForceMode2D.Impulse);
                        GameObject BulletSpawn = Instantiate(Bullet, BulletSpawner.transform.position, Shoulder.transform.rotation) as GameObject;
                        BulletSpawn.GetComponent<Rigidbody2D>().isKinematic = false;
                        BulletSpawn.GetComponent<P_Bullet>().enabled = true;
                        Muzzle.GetComponent<Animator>().Play("Muzzle");
                        Rules.Shot.Play();
                        FireRate = FireRateReset;
                        ReadyForNewShot = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Lets a misfired gun keep clicking in Survival: each click or tap plays the misfire sound and
    /// re-aims the shoulder, with no bullet and no UI check. In other scenes it does nothing.
    /// </summary>
    public void Misfire()
    {
        if (SceneManager.GetActiveScene().name == "Survival")
        {
            if (!Rules.restartNotification.activeSelf && !Dead && !GunLost)
            {
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player)
                {
                    if (Input.touchCount > 0)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Began)
                        {
                            Rules.Misfire.Play();
                            PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x - Shoulder.transform.position.x);
                        }
                    }
                }
                if (Application.platform == RuntimePlatform.LinuxEditor || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsPlayer)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        Rules.Misfire.Play();
                        PointToRotateTo = Mathf.Atan2(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - Shoulder.transform.position.y, Camera.main.ScreenToWorldPoint(Input.mousePosition).x - Shoulder.transform.position.x);
                    }
                }
                // Applied every frame, so the shoulder keeps pointing at the last click.
                Shoulder.transform.eulerAngles = new Vector3(0, 0, PointToRotateTo * Mathf.Rad2Deg);
            }
        }
    }

    /// <summary>
    /// Disarms the player: shows the body, sets GunLost, throws a copy of the arm as a loose pistol
    /// and applies the fame change once.
    /// </summary>
    public void LoseGun()
    {
        ShowPlayer();
        GunLost = true;
        // Only an arm still showing Sprites[0] can drop a gun. Swapping it to Sprites[1] first
        // means a repeat call, or a later GoRagdoll, finds no gun to drop.
        if (Arm.GetComponent<SpriteRenderer>().sprite == Sprites[0])
        {
            Arm.GetComponent<SpriteRenderer>().sprite = Sprites[1];
            // The copy is detached by disabling its hinge, made dynamic and tagged P_Pistol, and
            // its Muzzle child is hidden so no flash shows on the thrown gun.
            GameObject GunLose = Instantiate(Arm, Arm.transform.position, Arm.transform.rotation) as GameObject;
            GunLose.transform.tag = "P_Pistol";
            GunLose.GetComponent<SpriteRenderer>().sprite = Sprites[2];
            GunLose.GetComponent<HingeJoint2D>().enabled = false;
            GunLose.GetComponent<Rigidbody2D>().isKinematic = false;
            foreach (var child in GunLose.GetComponentsInChildren<Transform>())
            {
                if (child != null)
                {
                    if (child.name == "Muzzle")
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }

            // The original arm segments are handed to physics, so the empty arm hangs.
            Arm3.GetComponent<Rigidbody2D>().isKinematic = false;
            Arm2.GetComponent<Rigidbody2D>().isKinematic = false;
            Arm1.GetComponent<Rigidbody2D>().isKinematic = false;
            // Random throw with an x impulse in -4..4, a y impulse in 0..6 and a spin in -5..5.
            GunLose.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), Random.Range(0f, 6f)), ForceMode2D.Impulse);
            GunLose.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-5f, 5f), ForceMode2D.Impulse);
        }

        // GunLost was set above, so only Calculated decides; the fame call with 50 at the body
        // position and the LostFame animation run on the first call only.
        if (!Calculated)
        {
            if (GunLost)
            {
                Rules.FameGainLoss(Body.transform.position, 50, false);
                Rules.Fame.GetComponent<Animator>().Play("LostFame");
                Calculated = true;
            }
        }
    }

    /// <summary>
    /// Can be called more than once: the death bookkeeping runs only the first time, while the
    /// gun-drop roll and the release of body parts repeat on every call.
    /// </summary>
    public void GoRagdoll()
    {
        PlayerAnimation.SetActive(false);
        // Recorded here as well as in Start, so a wave reached in this run counts as the best one
        // at death.
        if (GameData.wave > GameData.high_wave)
        {
            GameData.high_wave = GameData.wave;
        }
        
        if (!Dead)
        {
            // Sends one custom analytics event only when HeroicLabs reports online. Its single key
            // holds the nickname and its value the score and wave, for example "Score: 120 Wave:
            // 4".
            if (HeroicLabs.online == true)
            {
                string text = "Score: " + GameData.score + " Wave: " + GameData.wave;
                string eventName = "Game Over";
                Analytics.CustomEvent(eventName, new Dictionary<string, object>
                {
                    {"Player " + GameData.nickname + " died.", text }
                });
            }
            PlayerAnimation.SetActive(false);
            Shoulder.SetActive(true);
            ShowPlayer();
            Dead = true;
        }
        // With int arguments Random.Range excludes the upper bound, so it returns 0, 1 or 2, and
        // an armed arm drops its gun on one call in three; unlike LoseGun, this neither sets
        // GunLost nor changes fame.
        if (Random.Range(0, 3) == 0 && Arm.GetComponent<SpriteRenderer>().sprite == Sprites[0])
        {
            Arm.GetComponent<SpriteRenderer>().sprite = Sprites[1];
            GameObject GunLose = Instantiate(Arm, Arm.transform.position, Arm.transform.rotation) as GameObject;
            GunLose.transform.tag = "P_Pistol";
            GunLose.GetComponent<SpriteRenderer>().sprite = Sprites[2];
            GunLose.GetComponent<HingeJoint2D>().enabled = false;
            GunLose.GetComponent<Rigidbody2D>().isKinematic = false;
            foreach (var child in GunLose.GetComponentsInChildren<Transform>())
            {
                if (child != null)
                {
                    if (child.name == "Muzzle")
                    {
                        child.gameObject.SetActive(false);
                    }
                }
            }

            Arm3.GetComponent<Rigidbody2D>().isKinematic = false;
            Arm2.GetComponent<Rigidbody2D>().isKinematic = false;
            Arm1.GetComponent<Rigidbody2D>().isKinematic = false;
            GunLose.GetComponent<Rigidbody2D>().AddForce(new Vector2(Random.Range(-4f, 4f), Random.Range(0f, 6f)), ForceMode2D.Impulse);
            GunLose.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-5f, 5f), ForceMode2D.Impulse);
        }
        // Body's rigidbodies are collected once; GetComponentsInChildren skips inactive objects,
        // so parts inactive at that moment stay out of the cache.
        if (!GotRagdollParts)
        {
            Ragdoll = Body.GetComponentsInChildren<Rigidbody2D>();

            GotRagdollParts = true;
        }
        // Making every cached body part non-kinematic hands the whole figure to the physics
        // engine.
        foreach (Rigidbody2D Ragg in Ragdoll)
        {
            Ragg.GetComponent<Rigidbody2D>().isKinematic = false;
        }
    }
    
    /// <summary>
    /// Turns on every SpriteRenderer found under Body, including Body's own; called when the
    /// shoulder is shown, when the gun drops and at death.
    /// </summary>
    public void ShowPlayer()
    {
        SpriteRenderer[] BodyRenderers = Body.GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer SPR in BodyRenderers)
        {
            SPR.GetComponent<SpriteRenderer>().enabled = true;
        }
    }
}
