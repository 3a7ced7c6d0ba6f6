// Stand-in for Unity's Debug (UnityEngine): plain, writes to the console; not Unity's code.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(Text(message)); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + Text(message)); }
        public static void LogError(object message) { Console.WriteLine("Error: " + Text(message)); }
        // Like Unity's console: "Type: message" and the script's stack (the stand-in's reflection frames left out).
        public static void LogException(Exception exception)
        {
            string stack = string.Join("\n", Array.FindAll((exception.StackTrace ?? "").Split('\n'),
                line => !line.Contains("System.Reflection.") && !line.Contains("InvokeStub_") && !line.Contains("UnityEngine.Engine.")));
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message + (stack.Length > 0 ? "\n" + stack.TrimEnd() : ""));
        }
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }
    }
}
