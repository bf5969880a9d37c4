// Stands in for the Unity engine's renderers, Animator, AudioSource, Camera and the other plain components, the asset
// types (Sprite, Texture2D, Material, Font), GUI, and UnityEngine.Audio. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using UnityEngine.Audio;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Bounds bounds;
        public Material material;
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class TrailRenderer : Renderer
    {
        public float startWidth;
    }

    // Play(state) makes that state current for its length, then the animator is back in its default state.
    public class Animator : Behaviour
    {
        public string defaultState;
        Dictionary<string, float> lengths = new Dictionary<string, float>();
        string current;
        float left;

        public void AddState(string name, float seconds) => lengths[name] = seconds;

        public void Play(string stateName)
        {
            current = stateName;
            lengths.TryGetValue(stateName, out left);
        }

        /// <summary>
        /// layerIndex is ignored here and the one state is reported for every layer, unlike Unity,
        /// which gives the state of the layer asked for.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(current ?? defaultState);

        internal override void Tick(float deltaTime)
        {
            if (enabled && current != null)
            {
                left -= deltaTime;
                if (left <= 0)
                {
                    current = null;
                }
            }
        }

        internal override void Cloned() => lengths = new Dictionary<string, float>(lengths);
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) => this.state = state;

        public bool IsName(string name) => state == name;
    }

    // Play prints the object's name; the source is playing for its length of scaled time.
    public sealed class AudioSource : Behaviour
    {
        public float length = 1f;
        public float volume = 1f;
        public float pitch = 1f;
        public AudioMixerGroup outputAudioMixerGroup;
        float left;
        bool paused;

        public bool isPlaying => left > 0 && !paused;

        public void Play()
        {
            if (enabled && gameObject.activeInHierarchy)
            {
                Console.WriteLine("sound: " + gameObject.name);
                left = length;
                paused = false;
            }
        }

        public void Pause() => paused = true;

        public void UnPause() => paused = false;

        internal override void Tick(float deltaTime)
        {
            if (!paused && left > 0)
            {
                left -= deltaTime;
            }
        }

        internal override void Cloned()
        {
            left = 0;
            paused = false;
        }
    }

    public sealed class AudioListener : Behaviour
    {
        /// <summary>
        /// Setting pause here changes nothing else: AudioSource.Tick never reads it, so playing
        /// sources keep counting down and isPlaying stays true. In Unity it pauses the audio
        /// sources.
        /// </summary>
        public static bool pause;
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public Color backgroundColor;

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (Component c in Engine.components)
                {
                    if (c is Camera camera && camera.enabled && !camera.destroyed && camera.tag == "MainCamera"
                        && camera.gameObject.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        // Orthographic, centred on the camera: 2 * orthographicSize world units over the screen's height; z passes through.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 center = transform.position;
            return new Vector3(center.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                center.y + (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
        }
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public sealed class Light : Behaviour
    {
        public float intensity = 1f;
        public float range = 10f;
    }

    public sealed class ParticleSystem : Component
    {
        public Color startColor = Color.white;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public sealed class Sprite : Object
    {
    }

    public sealed class Texture2D : Object
    {
    }

    public class Material : Object
    {
    }

    public class Font : Object
    {
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture2D image)
        {
        }
    }
}

namespace UnityEngine.Audio
{
    // Keeps its exposed float parameters.
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => parameters[name] = value;

        /// <summary>
        /// A name gives false here until SetFloat has been called for it. In Unity, GetFloat gives
        /// true and the mixer's current value for any exposed parameter, even one never set.
        /// </summary>
        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer;
    }
}
