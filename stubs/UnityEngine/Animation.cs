// Stand-in for Unity's legacy Animation, the Animator and the ParticleSystem (Unity is not available
// here; nothing is drawn): they hold what was last asked of them. An animation is over at once unless
// the prefab gave its clip a length (AddClip); its events are fired by the start's "event" command,
// as a clip would fire them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last played, or null. Not a Unity API.</summary>
        public string lastPlayed { get; private set; }

        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        float playingUntil = float.NegativeInfinity;

        public bool isPlaying { get { return Time.time < playingUntil; } }

        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

        public bool Play() { return Play("default"); }

        public bool Play(string animation)
        {
            // Reported when the clip changes, not at each call of a script that plays it every frame.
            if (animation != lastPlayed) Engine.Report("animation: " + name + " plays " + animation);
            // As in Unity, a clip already playing goes on without rewinding.
            if (animation == lastPlayed && isPlaying) return true;
            lastPlayed = animation;
            AnimationClip clip;
            playingUntil = clips.TryGetValue(animation, out clip) ? Time.time + clip.length : float.NegativeInfinity;
            return true;
        }

        public void Stop() { playingUntil = float.NegativeInfinity; }
        public void Stop(string name) { if (name == lastPlayed) Stop(); }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>The state last played, or null. Not a Unity API.</summary>
        public string lastPlayed { get; private set; }

        public void Play(string stateName) { Play(stateName, -1, 0f); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (stateName != lastPlayed) Engine.Report("animation: " + name + " plays " + stateName);
            lastPlayed = stateName;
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
