// Scene 0 (Intro): the intro animation and the objects the game keeps across loads.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using static Build;

static class IntroScene
{
    // the mixers' groups, for scene builders that route their sounds (the music group is not paused)
    public static AudioMixerGroup SoundsGroup, MusicGroup;

    public static void Create()
    {
        Camera cam = MainCamera();
        AudioMixer sounds = new AudioMixer { name = "Sounds" }, music = new AudioMixer { name = "Music" };
        SoundsGroup = new AudioMixerGroup { name = "Sounds", audioMixer = sounds };
        MusicGroup = new AudioMixerGroup { name = "Music", audioMixer = music };

        GameObject intro = Obj("Intro");
        Anim(intro, "Nothing", ("Intro", 2f));
        AudioSource whoosh = Sound("Whoosh", intro);
        whoosh.outputAudioMixerGroup = SoundsGroup;
        Add<Intro>(intro).whooshSound = whoosh;

        GameObject data = Obj("GameData");
        GameData gameData = Add<GameData>(data);
        gameData.sounds_mixer = sounds;
        gameData.music_mixer = music;
        Add<Achievements>(data);

        Add<HeroicLabs>(Obj("HeroicLabs"));
        Add<Translator>(Obj("Translator"));

        GameObject loading = Obj("LoadingScreen");
        Add<Canvas>(loading).worldCamera = cam;
        LoadingScreen screen = Add<LoadingScreen>(loading);
        screen.background = Add<Image>(Obj("Background", loading));
        screen.progressBar = new Texture2D { name = "ProgressBar" };
        screen.progressBarBackground = new Texture2D { name = "ProgressBarBackground" };
        screen.loadingText = Label("LoadingText", loading);
        screen.loadingTextShadow = Label("LoadingTextShadow", loading);

        GameObject canvas = Obj("AchievementCanvas");
        Anim(canvas, "Hidden", ("AchievementTop", 3f));
        Add<Canvas>(canvas).worldCamera = cam;
        Add<FindCamera>(canvas);
        Label("AchievementUnlockedText", canvas);
        Label("AchievementNameText", canvas);
        Label("AchievementDescriptionText", canvas);
    }

    // The online service's own settings name each achievement; GameData fills its tables in its Start,
    // so they are handed to the service on the first frame after that (keys and texts pair by position).
    class Achievements : MonoBehaviour
    {
        void Update()
        {
            for (int i = 0; i < GameData.achievements_keys.Length; i++)
            {
                var text = GameData.achievements_texts.ElementAt(i);
                GameUp.Client.RegisterAchievement(GameData.achievements_keys[i], text.Key, text.Value);
            }
            enabled = false;
        }
    }
}
