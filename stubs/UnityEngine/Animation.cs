// Stand-in for Unity's legacy Animation, the Animator and the ParticleSystem (Unity is not available
// here; nothing is drawn): they hold what was last asked of them. An animation is over at once unless
// the prefab gave its clip a length (AddClip; AddState for an Animator's state); a clip's events
// (AddEvent) are sent with SendMessage to its object in the frame in which their time passes, after
// the coroutines (Engine.Step), again on each loop of a looping clip. The Animation's clip with
// playAutomatically and the Animator's first state start when the object is enabled.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Loop = 2 }

    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public float floatParameter;
    }

    public class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
        readonly List<AnimationEvent> events = new List<AnimationEvent>();

        public void AddEvent(AnimationEvent evt) { events.Add(evt); }

        /// <summary>Sends the events whose time, on any loop, is in (from, to] seconds after the clip started. Not a Unity API.</summary>
        internal void Fire(GameObject go, float from, float to)
        {
            bool loop = wrapMode == WrapMode.Loop && length > 0f;
            for (int k = loop ? System.Math.Max(0, (int)(from / length)) : 0; k <= (loop ? (int)(to / length) : 0); k++)
                foreach (AnimationEvent e in events)
                    if (k * length + e.time > from && k * length + e.time <= to) go.SendMessage(e.functionName, e.floatParameter);
        }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;

        /// <summary>The clip last played, or null. Not a Unity API.</summary>
        public string lastPlayed { get; private set; }

        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        float playingUntil = float.NegativeInfinity;
        AnimationClip playing;
        float startTime, firedUntil;

        public bool isPlaying { get { return Time.time < playingUntil; } }

        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

        void OnEnable() { if (playAutomatically && clip != null) { Stop(); Play(clip.name); } }

        public bool Play() { return Play("default"); }

        public bool Play(string animation)
        {
            // Reported when the clip changes, not at each call of a script that plays it every frame.
            if (animation != lastPlayed) Engine.Report("animation: " + name + " plays " + animation);
            // As in Unity, a clip already playing goes on without rewinding.
            if (animation == lastPlayed && isPlaying) return true;
            lastPlayed = animation;
            clips.TryGetValue(animation, out playing);
            playingUntil = playing == null ? float.NegativeInfinity : playing.wrapMode == WrapMode.Loop ? float.PositiveInfinity : Time.time + playing.length;
            startTime = Time.time;
            firedUntil = -1f;
            return true;
        }

        public void Stop() { playingUntil = float.NegativeInfinity; playing = null; }
        public void Stop(string name) { if (name == lastPlayed) Stop(); }

        /// <summary>Sends the events of the clip playing whose time has come, once a frame. Not a Unity API.</summary>
        internal void Advance()
        {
            if (playing == null) return;
            playing.Fire(gameObject, firedUntil, Time.time - startTime);
            firedUntil = Time.time - startTime;
        }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, AnimationClip> states = new Dictionary<string, AnimationClip>();
        string defaultState;
        AnimationClip playing;
        float startTime, firedUntil;

        /// <summary>The state last played, or null. Not a Unity API.</summary>
        public string lastPlayed { get; private set; }

        /// <summary>Gives the controller a state that plays this clip; the first is its default state. Not a Unity API.</summary>
        public void AddState(AnimationClip clip, string stateName)
        {
            if (defaultState == null) defaultState = stateName;
            states[stateName] = clip;
        }

        void OnEnable() { if (defaultState != null) Play(defaultState, -1, 0f); }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (stateName != lastPlayed) Engine.Report("animation: " + name + " plays " + stateName);
            // As in Unity, with no time given a state already playing goes on; a time restarts it (from its start here).
            if (stateName == lastPlayed && float.IsNegativeInfinity(normalizedTime)) return;
            lastPlayed = stateName;
            states.TryGetValue(stateName, out playing);
            startTime = Time.time;
            firedUntil = -1f;
        }

        /// <summary>Sends the events of the state playing whose time has come, once a frame. Not a Unity API.</summary>
        internal void Advance()
        {
            if (playing == null) return;
            playing.Fire(gameObject, firedUntil, Time.time - startTime);
            firedUntil = Time.time - startTime;
        }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
    }

    public class ParticleSystem : Component
    {
        Color startColorValue = Color.white;
        bool emissionEnabled = true;
        MinMaxCurve rateOverTimeValue = 10f;
        MinMaxCurve velocityY;

        /// <summary>Whether Play was called last rather than Stop. Not a Unity API.</summary>
        public bool playing { get; private set; }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { playing = true; }
        public void Stop() { playing = false; }
        public void Stop(bool withChildren) { playing = false; }
        public void Clear(bool withChildren) { }
        public bool IsAlive(bool withChildren) { return false; }

        public MainModule main { get { return new MainModule(this); } }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public VelocityOverLifetimeModule velocityOverLifetime { get { return new VelocityOverLifetimeModule(this); } }

        public struct MinMaxCurve
        {
            public float constantMin, constantMax;

            public MinMaxCurve(float constant) { constantMin = constantMax = constant; }

            public float constant { get { return constantMax; } set { constantMin = constantMax = value; } }

            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }

        public struct MinMaxGradient
        {
            public Color color;

            public MinMaxGradient(Color color) { this.color = color; }

            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }

            public MinMaxGradient startColor
            {
                get { return system.startColorValue; }
                set { system.startColorValue = value.color; }
            }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }

            public bool enabled { get { return system.emissionEnabled; } set { system.emissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return system.rateOverTimeValue; } set { system.rateOverTimeValue = value; } }
        }

        public struct VelocityOverLifetimeModule
        {
            readonly ParticleSystem system;
            internal VelocityOverLifetimeModule(ParticleSystem system) { this.system = system; }

            public MinMaxCurve y { get { return system.velocityY; } set { system.velocityY = value; } }
        }
    }
}
