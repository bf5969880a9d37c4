// Scene 5 (Ragdoll): the player's ragdoll "Player" (left) against the computer's "Player (1)" (right),
// in a box of four walls placed at the screen's bounds. The limbs float (gravity 0): the stand-in's physics
// has no joints nor collision response to hold a ragdoll up.
using UnityEngine;
using static Build;

static class RagdollScene
{
    public static void Create()
    {
        MainCamera();
        foreach (string s in new[] { "GirlGasp", "Cheer", "Boo", "Punch", "Block", "Coin" })
            Sound(s);
        SurvivalScene.Prefabs();
        foreach (string side in new[] { "t", "l", "r", "b" })
        {
            GameObject wall = Obj("Wall_" + side, null, 0, 0, side == "b" ? "Floor" : null);
            Box(wall, side == "t" || side == "b" ? 40 : 1, side == "t" || side == "b" ? 1 : 40);
            Add<GoToScreenBound>(wall).param = side;
        }
        GameObject token = BottlesScene.Token("Token");

        // each fighter: torso and head take hits, the hand deals them
        Fighter("Player", -1, "Player", "Enemy", 5, false, "YOU LOSE", token);
        Fighter("Player (1)", 1, "Enemy", "Player", 3, true, "YOU WIN", token);

        // the opening animation ends in an event that lets both fighters move
        GameObject opening = Obj("Opening");
        Add<AllowRagdollsMove>(opening);
        Add<OpeningEvent>(opening);
    }

    static void Fighter(string name, int side, string tag, string hits, int health, bool ai, string result, GameObject token)
    {
        GameObject root = Obj(name);
        RagdollFight f = Add<RagdollFight>(root);
        f.health = health;
        f.ai = ai;
        f.max_power = 1;
        f.canv = Hidden(name + " Canvas");
        Label(name + " Result", f.canv, result);
        Limb(side > 0 ? "Tors2" : "Tors1", root, 3 * side, 0, 1, 2, tag);
        Limb("Head", root, 3 * side, 1.6f, 0.8f, 0.8f, tag);
        HitRagdoll hand = Add<HitRagdoll>(Limb("Hand", root, side, 0.5f * -side, 0.5f, 0.5f, tag));
        hand.tag_to_hit = hits;
        hand.token = token;
    }

    static GameObject Limb(string name, GameObject parent, float x, float y, float w, float h, string tag)
    {
        GameObject part = VersusScene.Limb(name, parent, x, y, w, h, tag);
        Rigidbody2D body = part.GetComponent<Rigidbody2D>();
        body.isKinematic = false;
        body.gravityScale = 0;
        Add<HingeJoint2D>(part);
        return part;
    }

    // a second into the scene, the opening animation's event: allowmove to this object
    class OpeningEvent : MonoBehaviour
    {
        float time;

        void Update()
        {
            if ((time += Time.deltaTime) >= 1)
            {
                enabled = false;
                gameObject.SendMessage("allowmove");
            }
        }
    }
}
