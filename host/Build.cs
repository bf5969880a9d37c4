// Small helpers the scene builders share: they make in code what a Unity scene file would hold.
using UnityEngine;
using UnityEngine.UI;

static class Build
{
    // a GameObject at a local position under parent, with an optional tag
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        if (tag != null)
            go.tag = tag;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }

    // an inactive object (a panel the scripts show later)
    public static GameObject Hidden(string name, GameObject parent = null)
    {
        GameObject go = Obj(name, parent);
        go.SetActive(false);
        return go;
    }

    public static Text Label(string name, GameObject parent = null, string text = "")
    {
        Text t = Add<Text>(Obj(name, parent));
        t.text = text;
        return t;
    }

    public static AudioSource Sound(string name, GameObject parent = null, float length = 0.5f)
    {
        AudioSource s = Add<AudioSource>(Obj(name, parent));
        s.length = length;
        return s;
    }

    // an animator whose states last the given seconds; it rests in defaultState
    public static Animator Anim(GameObject go, string defaultState, params (string name, float seconds)[] states)
    {
        Animator a = Add<Animator>(go);
        a.defaultState = defaultState;
        a.AddState(defaultState, 0);
        foreach (var s in states)
            a.AddState(s.name, s.seconds);
        return a;
    }

    // art is blank: a sprite is a named placeholder
    public static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    public static Sprite[] Arts(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
            sprites[i] = Art(name + i);
        return sprites;
    }

    public static Camera MainCamera(float size = 5)
    {
        GameObject go = Obj("Main Camera", null, 0, 0, "MainCamera");
        Camera cam = Add<Camera>(go);
        cam.orthographicSize = size;
        return cam;
    }

    public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false)
    {
        BoxCollider2D box = Add<BoxCollider2D>(go);
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    public static Rigidbody2D Body(GameObject go, bool kinematic = false)
    {
        Rigidbody2D body = Add<Rigidbody2D>(go);
        body.isKinematic = kinematic;
        return body;
    }

    // a bullet: a sprite with a trail, flying straight by its velocity
    public static GameObject Projectile(GameObject go, float width, string art = null)
    {
        Add<SpriteRenderer>(go).sprite = art == null ? null : Art(art);
        Add<TrailRenderer>(go);
        Body(go, true).gravityScale = 0;
        Box(go, width, 0.1f);
        return go;
    }

    // the shop's bullet trails on the player's bullet, hidden until P_Bullet switches on the worn one
    public static void Trails(GameObject bullet)
    {
        foreach (string trail in new[] { "RainbowBullet", "HeartBullet", "ShadowBullet" })
            Add<ParticleSystem>(Hidden(trail, bullet));
    }

    // the shell prefab a shot ejects
    public static GameObject Shell()
    {
        GameObject shell = Engine.Prefab(Obj("Shell"));
        Add<SpriteRenderer>(shell).sprite = Art("Shell");
        Body(shell, true);
        return shell;
    }
}
