using System;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

namespace Calvelin_RenroTor_Race_Hub.Services
{
    /// <summary>
    /// Reports errors and messages to Unity's log.
    /// </summary>
    public static class ErrorInformer
    {
        public static void AddErrorMessage(string message)
        {
            Debug.LogError(message);
        }

        public static void AddException(Exception exception)
        {
            Debug.LogException(exception);
        }

        /// <summary>
        /// Logs the message with a stack trace; null takes the caller's.
        /// </summary>
        public static void AddMessageWithTrace(string message, string stackTrace)
        {
            Debug.LogError($"{message}\n{stackTrace ?? new StackTrace(1, true).ToString()}");
        }
    }
}
