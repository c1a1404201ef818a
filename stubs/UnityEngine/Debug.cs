// Stand-in for UnityEngine.Debug (Unity is not available here): logs go to the start's output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Engine.Report(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Engine.Report("Warning: " + message); }
        public static void LogError(object message) { Engine.Report("Error: " + message); }
    }
}
