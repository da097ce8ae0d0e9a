// Stand-in for the Unity engine (UnityEngine.dll): the console log (to standard error) and UnityException.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Write("", message);
        }

        /// <summary>
        /// The context object is ignored, where Unity uses it to highlight that object when the log
        /// entry is selected.
        /// </summary>
        public static void Log(object message, Object context)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogWarning(object message, Object context)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogError(object message, Object context)
        {
            Write("Error: ", message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: ", exception);
        }

        public static void LogException(Exception exception, Object context)
        {
            Write("Exception: ", exception);
        }

        public static void Assert(bool condition)
        {
            if (!condition)
                Write("Assertion failed", "");
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition)
                Write("Assertion failed: ", message);
        }

        /// <summary>
        /// Draws nothing, where Unity draws this line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }

        static void Write(string prefix, object message)
        {
            lock (typeof(Debug))
                Console.Error.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }
    }

    internal sealed class UnityException : Exception
    {
        internal UnityException(string message) : base(message)
        {
        }
    }
}
