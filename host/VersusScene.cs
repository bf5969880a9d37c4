// Scene 3 (Versus): two players on one screen. Player 1 stands left and aims with clicks on the right half,
// player 2 stands right and aims with clicks on the left half; the bulb hangs over the right half.
using UnityEngine;
using static Build;

static class VersusScene
{
    public static void Create()
    {
        MainCamera();
        Sound("Music", null, 60);
        Label("Score");
        Label("Score2");
        Add<Light>(Obj("Lightb", null, 2, 3.5f));
        Obj("Objects");
        Body(Obj("BulbShard", null, 2, 8), true);
        Sound("Break");
        Add<SpriteRenderer>(Obj("P_Bullet", null, 0, 20)).material = new Material { name = "BulletLight" };
        Blood();

        GameObject tutorial = Obj("VersusTutorial");
        Anim(tutorial, "Idle", ("VersusZones", 2f));
        Add<VersusTutorial>(tutorial);

        GameObject controller = Obj("VersusController");
        Versus v = Add<Versus>(controller);
        v.click = Sound("Click", controller);
        v.reload = Sound("Reload", controller);
        v.misfire = Sound("Misfire", controller);
        v.shot = Sound("Shot", controller);
        v.fade = Hidden("Fade");
        Anim(v.fade, "Clear", ("Fade_Outro", 0.5f));
        v.bulbLight = Obj("BulbLight");
        Add<SpriteRenderer>(v.bulbLight);
        v.bulb = Obj("Bulb", null, 2, 3.5f);
        Add<SpriteRenderer>(v.bulb);
        Box(v.bulb, 0.5f, 0.8f);
        Add<BulbBreak>(v.bulb).versus = v;
        v.newDuelTimer = 1f;
        v.p1_ReloadTimerReset = 0.5f;
        v.p2_ReloadTimerReset = 0.5f;

        // player 1 faces right (tag "Player"), player 2 faces left (tag "Enemy")
        v.p1_armed = Art("P1Armed"); v.p1_arm = Art("P1Arm"); v.p1_gun = Art("P1Gun");
        v.p2_armed = Art("P2Armed"); v.p2_arm = Art("P2Arm"); v.p2_gun = Art("P2Gun");
        v.p1 = Duelist("Player1", -6, 1, "Player", "P_Arm", v.p1_armed,
            out v.p1_Shoulder, out v.p1_pistol, out v.p1_Muzzle, out v.p1_Chamber, out v.p1_Spawner);
        v.p2 = Duelist("Player2", 6, -1, "Enemy", "E_Arm", v.p2_armed,
            out v.p2_Shoulder, out v.p2_pistol, out v.p2_Muzzle, out v.p2_Chamber, out v.p2_Spawner);
        v.p1_Bullet = Bullet("Bullet1", "P_Bullet");
        v.p2_Bullet = Bullet("Bullet2", "E_Bullet");
        v.p1_Shell = Shell();
        v.p2_Shell = Shell();
    }

    // a body of kinematic parts (they fall when it ragdolls) and a shoulder holding the pistol
    static GameObject Duelist(string name, float x, int facing, string tag, string pistolTag, Sprite armed,
        out GameObject shoulder, out GameObject pistol, out GameObject muzzle, out GameObject chamber, out GameObject spawner)
    {
        GameObject p = Obj(name, null, x, 0);
        Limb("Torso", p, 0, 0, 1, 2, tag);
        Limb("Head", p, 0, 1.5f, 0.8f, 0.8f, tag);
        shoulder = Obj("Shoulder", p, 0.3f * facing, 0.6f);
        pistol = Limb("Pistol", shoulder, 0.6f * facing, 0, 0.6f, 0.5f, pistolTag);
        pistol.GetComponent<SpriteRenderer>().sprite = armed;
        Add<HingeJoint2D>(pistol);
        muzzle = Obj("Muzzle", pistol, 0.4f * facing, 0);
        Anim(muzzle, "Off", ("Muzzle", 0.1f));
        chamber = Obj("Chamber", pistol, 0, 0.1f);
        spawner = Obj("Spawner", pistol, 0.9f * facing, 0);
        return p;
    }

    public static GameObject Limb(string name, GameObject parent, float x, float y, float w, float h, string tag)
    {
        GameObject part = Obj(name, parent, x, y, tag);
        Add<SpriteRenderer>(part).sprite = Art(name);
        Box(part, w, h);
        Body(part, true);
        return part;
    }

    // the bullets Versus fires carry P_Bullet, awake, and fly straight
    static GameObject Bullet(string name, string tag)
    {
        GameObject b = Projectile(Obj(name, null, 0, 0, tag), 0.3f);
        Add<P_Bullet>(b);
        return Engine.Prefab(b);
    }

    // the wound template a bullet copies onto the hit part, and the drop it sprays
    static void Blood()
    {
        Blood blood = Add<Blood>(Obj("BloodController", null, 0, -20));
        blood.enabled = false;
        blood.bloodSplats = Arts("Splat", 2);
        blood.fleshWounds = Arts("Wound", 2);
        blood.litres_min = 3;
        blood.litres_max = 6;
        GameObject drop = Obj("BloodDrop", null, 0, -20);
        Add<SpriteRenderer>(drop);
        Add<TrailRenderer>(drop);
        Body(drop, true);
    }
}
