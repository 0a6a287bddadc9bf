// Plain stand-in for the Unity engine's API (written from the game's callers): Debug logging.
// Messages go to standard error with the level in front ("[Log] ...", "[Warning] ...", "[Error] ...").
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public interface ILogHandler
    {
        void LogFormat(LogType logType, Object context, string format, params object[] args);
        void LogException(Exception exception, Object context);
    }

    public interface ILogger : ILogHandler
    {
        ILogHandler logHandler { get; set; }
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        bool IsLogTypeAllowed(LogType logType);
        void Log(LogType logType, object message);
        void Log(object message);
        void Log(string tag, object message);
        void LogWarning(string tag, object message);
        void LogError(string tag, object message);
        void LogException(Exception exception);
    }

    public class Logger : ILogger
    {
        public Logger(ILogHandler logHandler) { this.logHandler = logHandler; logEnabled = true; filterLogType = LogType.Log; }
        public ILogHandler logHandler { get; set; }
        public bool logEnabled { get; set; }
        public LogType filterLogType { get; set; }
        public bool IsLogTypeAllowed(LogType t) => logEnabled && (t == LogType.Exception || filterLogType == LogType.Exception || t <= filterLogType);
        public void Log(LogType logType, object message) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, null, "{0}", Str(message)); }
        public void Log(object message) => Log(LogType.Log, message);
        public void Log(string tag, object message) => Log(LogType.Log, tag + ": " + Str(message));
        public void LogWarning(string tag, object message) => Log(LogType.Warning, tag + ": " + Str(message));
        public void LogError(string tag, object message) => Log(LogType.Error, tag + ": " + Str(message));
        public void LogFormat(LogType logType, Object context, string format, params object[] args) { if (IsLogTypeAllowed(logType)) logHandler.LogFormat(logType, context, format, args); }
        public void LogException(Exception exception) => LogException(exception, null);
        public void LogException(Exception exception, Object context) { if (logEnabled) logHandler.LogException(exception, context); }
        static string Str(object m) => m == null ? "Null" : m.ToString();
    }

    /// <summary>Writes to standard error and raises Application.logMessageReceived.</summary>
    sealed class ConsoleLogHandler : ILogHandler
    {
        public void LogFormat(LogType logType, Object context, string format, params object[] args)
        {
            // With no arguments the format is printed as it stands, so a placeholder such as {0}
            // raises no error here; Unity passes it to string.Format, which throws when the
            // argument is missing.
            string msg = args == null || args.Length == 0 ? format : string.Format(format, args);
            Write(logType, msg, logType == LogType.Error || logType == LogType.Exception ? new StackTrace(3, true).ToString() : "");
        }
        public void LogException(Exception e, Object context) => Write(LogType.Exception, e.GetType().Name + ": " + e.Message, e.StackTrace ?? "");
        static void Write(LogType type, string msg, string stack)
        {
            Console.Error.WriteLine("[" + type + "] " + msg + (type == LogType.Exception ? Environment.NewLine + stack : ""));
            Application.RaiseLog(msg, stack, type);
        }
    }

    public static class Debug
    {
        static readonly ILogger s_logger = new Logger(new ConsoleLogHandler());
        [Obsolete("Use unityLogger")] public static ILogger logger => s_logger;
        /// <summary>False as in a release player; a host may set it.</summary>
        public static bool isDebugBuild { get; set; }

        public static void Log(object message) => s_logger.Log(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => s_logger.LogFormat(LogType.Log, null, format, args);
        public static void LogWarning(object message) => s_logger.Log(LogType.Warning, message);
        public static void LogError(object message) => s_logger.Log(LogType.Error, message);
        public static void LogException(Exception exception) => s_logger.LogException(exception, null);
    }
}
