// Scene 2 (Survival): the duel with Rules, the player, three enemy variants, the HUD and its panels,
// the shops (cosmetics, ammo, lives), blood, fame tokens and a breakable prop.
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Builds scene 2, the duel, in code and wires every object into Rules, Player and Enemy through
/// their fields.
/// </summary>
static class SurvivalScene
{
    /// <summary>
    /// These are static, so the two prefabs outlive a scene load and are built once per process.
    /// </summary>
    static GameObject token, tokenParticles;

    // "token" (Rules, Token) and "token_particles" (Token, also in the Ragdoll scene) for Resources.Load
    public static void Prefabs()
    {
        // The Survival, Bottles and Ragdoll builders each call Prefabs. After the first call this
        // guard makes it a no-op, so "token" and "token_particles" are registered only once.
        if (token != null)
            return;
        // The components are added after Engine.Prefab, on the object it returns, so the
        // registered prefab carries them.
        tokenParticles = Engine.Prefab(Obj("token_particles"));
        Add<ParticleSystem>(tokenParticles);
        token = Engine.Prefab(Obj("token"));
        Add<SpriteRenderer>(token).sprite = Art("Token");
        Add<TrailRenderer>(token);
        Body(token);
        Box(token, 0.3f, 0.3f, true);
        // Each copy of this prefab carries 25 fame.
        Add<Token>(token).fame = 25;
        Engine.AddPrefab("token", token);
        Engine.AddPrefab("token_particles", tokenParticles);
    }

    public static void Create()
    {
        Prefabs();
        Camera cam = MainCamera();
        cam.transform.position = new Vector3(0, 5, -10);

        GameObject rulesObj = Obj("Rules");
        Rules r = Add<Rules>(rulesObj);
        r.CameraObj = cam.gameObject;

        // timers and tuning: a duel resolves in a few seconds
        r.InnocentTimer = r.DrawTimer = r.ResetTimer = r.EnemyMissedTimer = r.DeathScreenTimer = 1f;
        r.SlomoTimer = r.SlomoTimerReset = 0.5f;

        // sounds (through the sounds mixer, so a pause stops them) and the music tracks, one per background
        r.click = Fx("Click", rulesObj);
        r.purchaseSound = Fx("Purchase", rulesObj);
        r.Shot = Fx("Shot", rulesObj);
        r.FloorHit = Fx("FloorHit", rulesObj);
        r.Misfire = Fx("Misfire", rulesObj);
        r.Reload = Fx("Reload", rulesObj);
        r.Shell = Fx("ShellSound", rulesObj);
        r.Ricochet = Fx("Ricochet", rulesObj);
        r.Blood = Fx("BloodSound", rulesObj);
        r.Flesh = Fx("Flesh", rulesObj);
        r.Pistol = Fx("Pistol", rulesObj);
        // The five tracks go through the music group and carry the "Music" tag, unlike the Fx
        // sounds.
        r.RoomBottles = Music("RoomBottles", rulesObj);
        r.Redeemer = Music("Redeemer", rulesObj);
        r.ChinaWall = Music("ChinaWall", rulesObj);
        r.Russia = Music("Russia", rulesObj);
        r.London = Music("London", rulesObj);
        // These four sounds are root objects that no field keeps.
        Fx("Boo", null);
        Fx("Cheer", null);
        Fx("Coin", null);
        Fx("Splat", null);

        // Six hidden backgrounds, indexed in this order from 0 for "room" to 5 for "london".
        r.Backgrounds = new GameObject[6];
        string[] backgrounds = { "room", "redeemer", "office", "russia", "chinawall", "london" };
        for (int i = 0; i < 6; i++)
            r.Backgrounds[i] = Hidden(backgrounds[i]);

        // A 400-wide floor centred at y -0.5 and 1 tall, so its top lies at y 0, where the lowest
        // body parts begin.
        Box(Obj("Floor", null, 0, -0.5f, "Floor"), 400, 1);
        Obj("Objects");
        r.Hearts = Obj("Hearts", null, -5, 4);
        Add<ParticleSystem>(r.Hearts);

        // the fade that Rules plays (its image is off once the intro fade is over, so the tutorial can
        // show) and the scene's opening fade, whose animator starts with the level load
        r.Fade = Obj("Fade");
        Add<Image>(r.Fade).enabled = false;
        Anim(r.Fade, "Clear", ("Fade_Outro", 0.5f), ("Innocent_Died", 1f));
        GameObject opening = Obj("OpeningFade");
        // FadeIn is selected before the animator is disabled, so that is the state it holds when
        // EnableAnimatorOnLVLLoad switches it on.
        Animator openingAnim = Anim(opening, "New State", ("FadeIn", 0.5f));
        openingAnim.Play("FadeIn");
        openingAnim.enabled = false;
        Add<EnableAnimatorOnLVLLoad>(opening);

        // the HUD
        GameObject hud = r.Canvas = Obj("Canvas");
        // r.Canvas and the local hud name the same object, and every HUD label is its child.
        r.Score = Label("Score", hud, "0");
        r.Reaction = Label("Reaction", hud);
        r.Fame = Label("Fame", hud);
        Anim(r.Fame.gameObject, "Idle", ("GotFame", 0.5f), ("LostFame", 0.5f));
        r.DeulNum = Label("Wave", hud);
        r.DeulNumSh = Label("WaveShadow", hud);
        r.ExpBar = Obj("ExpBar", hud);
        r.expBarParticles = Obj("ExpBarParticles", hud);
        Add<ParticleSystem>(r.expBarParticles);
        r.expBarParticles2 = Obj("ExpBarParticles2", hud);
        Add<ParticleSystem>(r.expBarParticles2);
        r.CurrentAmmoCounter = Label("AmmoCounter", hud);
        r.CurrentAmmoName = Label("AmmoName", hud);

        // between duels: level and difficulty, the lives container, the customize panel
        GameObject note = r.restartNotification = Hidden("RestartNotification");
        // The notification starts hidden. BuyLivesContainer and CustomizeButton are active
        // children, so they show as soon as it does, while Customize stays hidden on its own.
        Label("SwipeUp", note, "SWIPE UP FOR THE NEXT DUEL");
        r.Level = Label("Level", note);
        r.Difficulty = Label("Difficulty", note);
        r.buylivescont = Obj("BuyLivesContainer", note);
        Label("BuyLivesButton", r.buylivescont, "BUY LIVES");
        r.Hide = Obj("CustomizeButton", note);
        r.Customize = Hidden("Customize", note);

        GameObject death = r.DeathScreen = Hidden("DeathScreen");
        r.DeathFade = Hidden("DeathFade");
        r.DeathScreenScore = Label("DeathScreenScore", death);
        r.BuyLifeText = Label("BuyLifeText", death);
        r.BuyLifeTextShadow = Label("BuyLifeTextShadow", death);
        r.Lifes = Label("Lifes", death);
        r.LifesShadow = Label("LifesShadow", death);
        r.buylivesfametokens_deathscreen = Obj("BuyLivesFameTokens", death);
        r.videoAdButton = Obj("VideoAdButton", death);
        r.lives_counter_ds = Obj("LivesCounter", death);

        // the token shop, with the billing script on its lives packs
        r.shop = Hidden("Shop");
        Label("ShopTitle", r.shop, "BUY LIVES AND FAME TOKENS + DISABLE ADS");
        // The billing script sits on an active child of the hidden shop.
        Add<IAP>(Obj("IAP", r.shop));

        GameObject ammo = r.BulletShop = Hidden("BulletShop");
        r.FamePoints = Label("FamePoints", ammo);
        r.ExplosiveAmmo = Label("ExplosiveAmmo", ammo);
        r.AbsorbingAmmo = Label("AbsorbingAmmo", ammo);
        r.InstantAmmo = Label("InstantAmmo", ammo);
        r.AntigravAmmo = Label("AntigravAmmo", ammo);
        r.Lock02 = Obj("Lock02", ammo);
        r.Lock05 = Obj("Lock05", ammo);
        r.Lock10 = Obj("Lock10", ammo);
        r.Lock12 = Obj("Lock12", ammo);

        r.LevelUpScreen = Hidden("LevelUpScreen");
        Anim(r.LevelUpScreen, "Shown", ("LvlUP", 1f));
        r.LvlNum = Label("LvlNum", r.LevelUpScreen);
        r.UnlockBack = Hidden("UnlockBack", r.LevelUpScreen);
        r.UnlockText = Label("UnlockText", r.UnlockBack);
        Label("SpeedButton", r.LevelUpScreen, "BULLET SPEED");
        Label("LuckButton", r.LevelUpScreen, "LUCK");

        r.tutorial = Hidden("Tutorial");
        Label("TutorialText", r.tutorial, "TAP ON THE ENEMY TO SHOOT");
        r.Blocker = Hidden("Blocker");

        // blood: the wound controller (its script starts when a copy is enabled) and the drop template
        GameObject bloodObj = Obj("BloodController", null, 1000, 1000);
        // The controller is parked at (1000, 1000), away from the duel. Its litres_min and
        // litres_max give a range of 3 to 6.
        Blood blood = Add<Blood>(bloodObj);
        blood.enabled = false;
        blood.bloodSplats = Arts("BloodSplat", 3);
        blood.fleshWounds = Arts("FleshWound", 3);
        blood.litres_min = 3;
        blood.litres_max = 6;
        // The drop template is an active scene object parked at the same far point, not a
        // registered prefab.
        GameObject drop = Obj("BloodDrop", null, 1000, 1000);
        Add<SpriteRenderer>(drop).sprite = Art("BloodDrop");
        Add<TrailRenderer>(drop);
        Body(drop, true);
        Box(drop, 0.1f, 0.1f);
        Add<BloodSplat>(drop);

        // what FameGainLoss throws: a token carrying the amount, with a text that floats to the counter
        GameObject gain = r.GainLoss = Hidden("GainLoss");
        // GainLoss starts hidden, and its text child's GoToFamePoints is handed this Rules.
        Add<SpriteRenderer>(gain).sprite = Art("Token");
        Add<TrailRenderer>(gain);
        Body(gain);
        Box(gain, 0.3f, 0.3f, true);
        Add<Token>(gain);
        GameObject gainText = Obj("GainLossText", gain);
        Add<Text>(gainText);
        Add<GoToFamePoints>(gainText).rules = r;

        // One set of three hole sprites is shared by the player's and the enemy's bullets.
        Sprite[] holeArt = Arts("Hole", 3);

        // the player
        GameObject playerObj = Obj("Player");
        Player p = r.Player = Add<Player>(playerObj);
        p.Rules = r;
        p.FireRateReset = 0.5f;
        p.Sprites = new[] { Art("ArmWithGun"), Art("ArmEmpty"), Art("Gun") };
        // The body sits at x -5 and its parts are placed locally, so the head's world position is
        // (-5, 3.6).
        GameObject body = p.Body = Obj("Body", playerObj, -5, 0);
        GameObject head = Part("Head", body, 0, 3.6f, 0.8f, 0.8f, "Player");
        r.PlayerFollowPart = Part("Torso", body, 0, 2.5f, 0.8f, 1.4f, "Player");
        // This lowest part spans y 0 to 1.8, matching the enemy's E_Leg in size and place.
        Part("Head (6)", body, 0, 0.9f, 0.6f, 1.8f, "Player");
        p.Shoulder = Obj("Shoulder", body, 0.3f, 2.9f);
        p.Arm1 = Part("Arm1", p.Shoulder, 0.25f, 0, 0.3f, 0.2f, "Player");
        p.Arm2 = Part("Arm2", p.Shoulder, 0.55f, 0, 0.3f, 0.2f, "Player");
        // Arm and Arm3 name one object, the only player part tagged "P_Arm". It shows the sprite
        // at index 0.
        p.Arm = p.Arm3 = Part("Arm", p.Shoulder, 1f, 0, 0.5f, 0.25f, "P_Arm");
        p.Arm.GetComponent<SpriteRenderer>().sprite = p.Sprites[0];
        p.Muzzle = Obj("Muzzle", p.Arm, 0.4f, 0);
        Anim(p.Muzzle, "Off", ("Muzzle", 0.1f));
        // The chamber and spawner are children of the shoulder, not the arm. The spawner at x 1.6
        // lies past the arm's tip at 1 + 0.25 = 1.25.
        p.Chamber = Obj("Chamber", p.Shoulder, 0.9f, 0.1f);
        p.BulletSpawner = Obj("BulletSpawner", p.Shoulder, 1.6f, 0);
        // The shoulder, and with it the arm and gun, start inactive.
        p.Shoulder.SetActive(false);
        p.PlayerAnimation = Obj("PlayerAnimation", playerObj, -5, 0);
        Add<SpriteRenderer>(p.PlayerAnimation).sprite = Art("PlayerDraw");
        Anim(p.PlayerAnimation, "Idle", ("Player", 0.25f));
        p.Shell = Shell();
        // The bullet prefab is made bare, and Projectile then adds its sprite, trail, body and
        // box.
        p.Bullet = Engine.Prefab(Obj("P_Bullet", null, 0, 0, "P_Bullet"));
        P_Bullet pb = Add<P_Bullet>(Projectile(p.Bullet, 0.2f, "Bullet"));
        pb.enabled = false;
        pb.Rules = r;
        pb.Player = p;
        pb.Holes = holeArt;
        // The player's bullet moves at 30, twice the enemy bullet's 15.
        pb.speed = 30f;
        Trails(p.Bullet);
        Cosmetics(r, head, p.PlayerAnimation);

        // the enemy: one script, three variants of the body named "Enemy" (Rules shows one)
        GameObject enemyObj = Obj("EnemyAI", null, 5, 2);
        // One Enemy instance is shared by Rules, Player and the player's bullet.
        Enemy e = r.Enemy = p.Enemy = pb.Enemy = Add<Enemy>(enemyObj);
        e.Rules = r;
        e.Player = p;
        e.PlayerTop = 0.1f;
        e.PlayerBottom = 0.1f;
        e.AimingSpeed = 5f;
        e.FirstPauseFrom = 0.5f;
        e.FirstPauseTo = 1f;
        e.SecondPause = 2f;
        // Eighteen arm sprites, six per variant: variant i starts with sprite 6 * i, so 0, 6 and
        // 12.
        e.Sprites = Arts("EnemyArm", 18);
        e.Heads = Arts("EnemyHead", 3);
        e.Shell = p.Shell;
        e.Bullet = Engine.Prefab(Obj("E_Bullet", null, 0, 0, "E_Bullet"));
        E_Bullet eb = Add<E_Bullet>(Projectile(e.Bullet, 0.2f, "EnemyBullet"));
        eb.enabled = false;
        eb.Rules = r;
        eb.Player = p;
        eb.Enemy = e;
        eb.Holes = holeArt;
        eb.speed = 15f;
        // Three hidden bodies, all named "Enemy", each placed at world (5, 0) with the same parts.
        // They differ only in head art, arm sprite and whether their glasses serve as FallOffPart.
        r.Enemies = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject v = r.Enemies[i] = Hidden("Enemy");
            v.transform.position = new Vector3(5, 0, 0);
            GameObject eHead = Part("E_Head", v, 0, 3.6f, 0.8f, 0.8f, "Enemy");
            eHead.GetComponent<SpriteRenderer>().sprite = Art("EnemyHeadGlasses" + i);
            GameObject glasses = Obj("Glasses", eHead, 0, 0.1f);
            Add<SpriteRenderer>(glasses).sprite = Art("Glasses");
            Body(glasses, true);
            // Only variant 0's glasses become FallOffPart; no field points to the other variants'
            // glasses.
            if (i == 0)
                e.FallOffPart = glasses;
            Part("E_Torso", v, 0, 2.5f, 0.8f, 1.4f, "Enemy");
            Part("E_Leg", v, 0, 0.9f, 0.6f, 1.8f, "Enemy");
            // Mirrored from the player: negative x offsets point the arm left, toward the player
            // at x -5.
            GameObject shoulder = Obj("E_Shoulder", v, -0.3f, 2.9f);
            Part("E_Arm1", shoulder, -0.25f, 0, 0.3f, 0.2f, "Enemy");
            Part("E_Arm2", shoulder, -0.55f, 0, 0.3f, 0.2f, "Enemy");
            GameObject arm = Part("E_Arm3", shoulder, -1f, 0, 0.5f, 0.25f, "E_Arm");
            arm.GetComponent<SpriteRenderer>().sprite = e.Sprites[6 * i];
            Anim(Obj("E_Muzzle", arm, -0.4f, 0), "Off", ("Muzzle", 0.1f));
            Obj("E_Chamber", shoulder, -0.9f, 0.1f);
            Obj("E_Spawner", shoulder, -1.6f, 0);
        }

        // a breakable prop high on the wall, with a part that rings once any prop is broken
        GameObject prop = Obj("Window", null, -4, 6.5f);
        // A PolygonCollider2D given a 2 by 1.5 size. The two glass panes get kinematic bodies and
        // no colliders.
        Add<Breakable>(prop);
        Add<PolygonCollider2D>(prop).size = new Vector2(2, 1.5f);
        Add<AudioSource>(prop).outputAudioMixerGroup = IntroScene.SoundsGroup;
        Body(Obj("Glass1", prop, -0.5f, 0), true);
        Body(Obj("Glass2", prop, 0.5f, 0), true);
        GameObject frame = Obj("Frame", prop, 0, -1);
        Box(frame, 2, 0.2f);
        // The frame's hit sound also goes through the sounds group.
        Add<BreakableHitSound>(frame).sound = Fx("FrameHit", frame);
    }

    // the 14 head items (goldfp has two sprites) with their worn copies on the posed rig and the draw
    // animation, the three trail previews and the price labels, all in the customize panel
    static void Cosmetics(Rules r, GameObject head, GameObject drawn)
    {
        // buttons and worn pair by index, 14 each. prices has 16 entries (13 head labels with
        // goldfp sharing one, then the three trails) and pairs with fame, so "goldfptext" shows
        // 25000 and "rainbtext" shows 5000.
        string[] buttons = { "elfEars", "ears", "pruzin", "santahat", "diadema", "horsemask", "witchhat", "goldfp1", "goldfp2", "totemmask", "aquamsk", "horns", "robot", "snakes" };
        string[] worn = { "elfelf", "earsears", "pruzinpruzin", "santasanta", "diadia", "horhor", "witchwitch", "gol1", "gol2", "totmsk", "aquams", "horn", "robo", "snake" };
        string[] prices = { "elftext", "earstext", "pruzintext", "santatext", "diatext", "hortext", "witchtext", "goldfptext", "totemtext", "aquatext", "hornstext", "robotext", "snakestext", "rainbtext", "hearttext", "shadowtext" };
        int[] fame = { 1000, 1500, 3000, 3500, 5000, 10000, 15000, 25000, 30000, 8000, 20000, 22000, 28000, 5000, 8000, 10000 };
        // Three parallel sprite arrays of 14 each; every button starts with its disabled sprite.
        r.CustomizeSprites = Arts("Cosmetic", 14);
        r.CustomizeSpritesDisabled = Arts("CosmeticOff", 14);
        r.CustomizeSpritesEnabled = Arts("CosmeticOn", 14);
        for (int i = 0; i < 14; i++)
        {
            GameObject button = Obj(buttons[i], r.Customize);
            Add<SpriteRenderer>(button).sprite = r.CustomizeSpritesDisabled[i];
            Set(r, buttons[i], button);
            // Each item yields three objects: the button, a worn copy on the head, and a copy with
            // a "2" suffix on the draw animation, such as "santasanta" and "santasanta2".
            Set(r, worn[i], Worn(worn[i], head));
            Set(r, worn[i] + "2", Worn(worn[i] + "2", drawn));
        }
        foreach (string trail in new[] { "rainbowbul", "heartbul", "shadowbul" })
        {
            GameObject preview = Obj(trail, r.Customize);
            Add<ParticleSystem>(preview);
            Set(r, trail, preview);
        }
        // Each price label's text is its fame number.
        for (int i = 0; i < prices.Length; i++)
            Set(r, prices[i], Label(prices[i], r.Customize, fame[i].ToString()).gameObject);
    }

    static GameObject Worn(string name, GameObject on)
    {
        GameObject go = Obj(name, on);
        Add<SpriteRenderer>(go).sprite = Art(name);
        return go;
    }

    static void Set(Rules r, string field, GameObject value)
    {
        // Fields are set by name through reflection. GetField finds only public fields and returns
        // null for a name Rules lacks, so SetValue then throws; every string passed here must
        // match a public Rules field exactly.
        typeof(Rules).GetField(field).SetValue(r, value);
    }

    // a body part: sprite, kinematic body (freed on ragdoll), box and, but for the torso, its joint
    static GameObject Part(string name, GameObject parent, float x, float y, float w, float h, string tag)
    {
        GameObject go = Obj(name, parent, x, y, tag);
        SpriteRenderer sprite = Add<SpriteRenderer>(go);
        sprite.sprite = Art(name);
        // The bounds are centred on the world position after parenting, so a head on the body at x
        // -5 gets its centre at (-5, 3.6).
        sprite.bounds = new Bounds(go.transform.position, new Vector3(w, h, 0));
        Body(go, true);
        Box(go, w, h);
        if (!name.Contains("Torso"))
            Add<HingeJoint2D>(go);
        return go;
    }

    static AudioSource Fx(string name, GameObject parent, float length = 0.5f)
    {
        AudioSource s = Sound(name, parent, length);
        s.outputAudioMixerGroup = IntroScene.SoundsGroup;
        return s;
    }

    static AudioSource Music(string name, GameObject parent)
    {
        // Music sources are 60 seconds long, against the 0.5-second default of the effects.
        AudioSource s = Sound(name, parent, 60);
        s.gameObject.tag = "Music";
        s.outputAudioMixerGroup = IntroScene.MusicGroup;
        return s;
    }
}
