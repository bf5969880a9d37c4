// Scene 4 (Bottles): the player stands left on the floor, bottles are thrown at him from the right.
// Rules and Player hold only what their Bottles paths read. The camera sits at y 5, where Rules keeps it.
using UnityEngine;
using static Build;

static class BottlesScene
{
    public static void Create()
    {
        Camera cam = MainCamera();
        cam.transform.position = new Vector3(0, 5, -10);
        Sound("Music", null, 60);
        Sound("Coin");
        Box(Obj("Floor", null, 0, 0.5f, "Floor"), 400, 1);
        SurvivalScene.Prefabs();

        GameObject background = Hidden("Background");
        Add<SpriteRenderer>(background);
        Add<ApplyRandomColor>(background);

        Rules rules = Add<Rules>(Obj("Rules"));
        rules.Backgrounds = new[] { background };
        rules.CameraObj = cam.gameObject;
        rules.Reload = Sound("Reload", rules.gameObject);
        rules.Shot = Sound("Shot", rules.gameObject);
        rules.FloorHit = Sound("FloorHit", rules.gameObject);
        rules.Fame = Label("Fame");
        Anim(rules.Fame.gameObject, "Idle", ("LostFame", 0.5f), ("GotFame", 0.5f));
        rules.GainLoss = Token("FameToken");
        rules.Blocker = Hidden("Blocker");

        // the player: body parts, the draw animation, and the shoulder with the arm and pistol shown once he draws
        GameObject po = Obj("Player", null, -6, 0);
        Player player = Add<Player>(po);
        player.Rules = rules;
        rules.Player = player;
        player.Body = Obj("Body", po);
        rules.PlayerFollowPart = VersusScene.Limb("Torso", player.Body, 0, 2, 1, 2, "Player");
        VersusScene.Limb("Head", player.Body, 0, 3.5f, 0.8f, 0.8f, "Player");
        player.PlayerAnimation = Obj("PlayerAnimation", po);
        Anim(player.PlayerAnimation, "Idle", ("Player", 0.05f));
        player.Shoulder = Hidden("Shoulder", player.Body);
        player.Shoulder.transform.localPosition = new Vector3(0.3f, 2.6f, 0);
        player.Arm1 = VersusScene.Limb("Arm1", player.Shoulder, 0.1f, 0, 0.2f, 0.2f, "P_Arm");
        player.Arm2 = VersusScene.Limb("Arm2", player.Shoulder, 0.3f, 0, 0.2f, 0.2f, "P_Arm");
        player.Arm3 = VersusScene.Limb("Arm3", player.Shoulder, 0.5f, 0, 0.2f, 0.2f, "P_Arm");
        player.Sprites = new[] { Art("Armed"), Art("Arm"), Art("Gun") };
        player.Arm = VersusScene.Limb("Arm", player.Shoulder, 0.8f, 0, 0.4f, 0.3f, "P_Arm");
        player.Arm.GetComponent<SpriteRenderer>().sprite = player.Sprites[0];
        Add<HingeJoint2D>(player.Arm);
        player.Muzzle = Obj("Muzzle", player.Arm, 0.3f, 0);
        Anim(player.Muzzle, "Off", ("Muzzle", 0.1f));
        player.Chamber = Obj("Chamber", player.Arm, 0, 0.1f);
        player.BulletSpawner = Obj("BulletSpawner", player.Arm, 0.6f, 0);
        player.Shell = Shell();
        player.FireRateReset = 0.2f;

        GameObject bullet = Projectile(Obj("Bullet", null, 0, 0, "P_Bullet"), 0.3f);
        P_Bullet shot = Add<P_Bullet>(bullet);
        shot.enabled = false;
        shot.Rules = rules;
        shot.Player = player;
        shot.Holes = Arts("Hole", 2);
        shot.speed = 1000;
        Trails(bullet);
        player.Bullet = Engine.Prefab(bullet);

        // the thrower, its bottle (Break) and the shards a bottle leaves; a bottle leaves at 30 to 75 units a
        // second (impulse over mass), so a heavy gravity keeps its arc on screen, and the bullet above is fast
        // enough to reach it within a frame
        GameObject thrower = Obj("BottleThrower", null, 8, 3);
        ThrowingBottles t = Add<ThrowingBottles>(thrower);
        t.player = player;
        t.rules = rules;
        t.quit_button = Label("QuitButton", null, "QUIT").gameObject;
        t.repeat_canvas = Hidden("RetryCanvas");
        Label("RetryText", t.repeat_canvas, "TRY AGAIN");
        t.swosh = Sound("Swoosh", thrower);
        t.throwTimer = 1;
        t.resettimer = 1;

        GameObject bottle = Obj("Bottle", null, 0, 0, "Bottle");
        Add<SpriteRenderer>(bottle);
        Box(bottle, 0.6f, 1.6f);
        Body(bottle, true).gravityScale = 16;
        Break b = Add<Break>(bottle);
        b.rules = rules;
        b.player = player;
        b.glassbreak = Sound("GlassBreak");
        GameObject shard = Obj("Shard", null, 0, 0, "Shard");
        Add<SpriteRenderer>(shard);
        Body(shard, true);
        b.shards = Engine.Prefab(shard);
        t.bottleToClone = Engine.Prefab(bottle);
    }

    // a fame token: falls, and pays its fame when it touches the floor
    public static GameObject Token(string name)
    {
        GameObject token = Obj(name);
        Add<SpriteRenderer>(token);
        Box(token, 0.4f, 0.4f, true);
        Body(token);
        Add<Token>(token);
        return Engine.Prefab(token);
    }
}
