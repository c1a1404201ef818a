// Stand-in for UnityEngine.Time (Unity is not available here): frames of 1/60 s scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        internal const float frameTime = 1f / 60f;
        internal static float timeValue, deltaTimeValue;

        public static float time { get { return timeValue; } }
        public static float deltaTime { get { return deltaTimeValue; } }
        public static float unscaledDeltaTime { get { return frameTime; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
        public static float timeScale = 1f;
    }
}
