// Stand-in for the game engine (the host), not the engine: animation clocks, animator
// parameters, a silent audio device, materials, text and cameras. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public class AnimationState
    {
        /// <summary>
        /// A state lasts 1 second unless its length is set, where Unity takes the length from the
        /// clip.
        /// </summary>
        public float speed = 1, length = 1, time;
        internal bool playing;
    }

    /// <summary>States by name, each a clock that runs for its length at its speed.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode;

        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

        /// <summary>Plays the first state, the object's own clip.</summary>
        public bool Play() => Play(states.Count > 0 ? states.Keys.First() : "default");

        public bool Play(string name)
        {
            foreach (var s in states.Values)
                s.playing = false;
            var state = this[name];
            state.time = 0;
            state.playing = true;
            return true;
        }

        public bool isPlaying => states.Values.Any(s => s.playing);

        internal void Advance(float dt)
        {
            if (!enabled)
                return;
            foreach (var s in states.Values.Where(s => s.playing))
            {
                s.time += dt * Math.Abs(s.speed);
                // A ClampForever state stops here at its end, while Unity keeps it playing.
                s.playing = s.time < s.length || wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong;
            }
        }

        internal override Component Copy()
        {
            var copy = (Animation)base.Copy();
            copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { speed = s.Value.speed, length = s.Value.length });
            return copy;
        }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> values = new Dictionary<string, object>();
        public void SetBool(string name, bool value) { values[name] = value; }
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetInteger(string name, int value) { values[name] = value; }
        public void SetTrigger(string name) { values[name] = true; }
        public bool GetBool(string name) => values.TryGetValue(name, out var v) && (bool)v;

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.values = new Dictionary<string, object>(values);
            return copy;
        }
    }

    public class AudioClip : Object { }

    /// <summary>A silent device: it keeps its settings and plays nothing.</summary>
    public class AudioSource : Behaviour
    {
        float level = 1;
        public float volume { get => level; set => level = Mathf.Clamp(value, 0, 1); }
        public float pitch = 1, maxDistance = 500;
        /// <summary>
        /// Empty here; Unity plays the clip once.
        /// </summary>
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Named colour and number slots; color is the "_Color" slot.</summary>
    public class Material : Object
    {
        internal Dictionary<string, object> slots = new Dictionary<string, object>();
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Color GetColor(string name) => slots.TryGetValue(name, out var v) ? (Color)v : new Color(1, 1, 1, 1);
        public void SetColor(string name, Color value) { slots[name] = value; }
        public float GetFloat(string name) => slots.TryGetValue(name, out var v) ? (float)v : 0;
        public void SetFloat(string name, float value) { slots[name] = value; }
    }

    public class Renderer : Component
    {
        public Material material = new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.material = new Material { name = material.name, slots = new Dictionary<string, object>(material.slots) };
            return copy;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
    }
}
