// Stand-in for Unity's UnityEngine.Debug, outside Unity: the log is the console.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Unity's log.
    /// </summary>
    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);

        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }
}
