using System;
using System.Diagnostics;
using System.IO;

namespace BelroRia
{
    public enum LogLevel
    {
        NONE = 0,
        MINIMUM = 1,
        NORMAL = 2,
        DEBUG = 3,
        Debug = DEBUG,
        MostVerbose = DEBUG
    }

    /// <summary>
    /// The program's log file: errors at MINIMUM, messages at NORMAL, the detailed (I) lines at DEBUG.
    /// </summary>
    public static class Logger
    {
        private static readonly object sync = new object();
        private static LogLevel level = LogLevel.MINIMUM;
        private static StreamWriter writer;
        private static string fullFilename;
        private static string eventSource;

        public static bool Init(string folder, string fileName, string applicationName)
        {
            lock (sync)
            {
                try
                {
                    Close();
                    eventSource = applicationName;
                    Directory.CreateDirectory(folder);
                    fullFilename = Path.Combine(folder, fileName);
                    writer = new StreamWriter(fullFilename, true) { AutoFlush = true };
                    return true;
                }
                catch (Exception ex)
                {
                    WriteEventLog(ex.ToString());
                    return false;
                }
            }
        }

        public static void SetLogLevel(LogLevel logLevel)
        {
            level = logLevel;
        }

        public static string GetFullFilename()
        {
            return fullFilename;
        }

        public static void LogError(string message)
        {
            Write(LogLevel.MINIMUM, "ERROR", message);
        }

        public static void LogException(Exception ex)
        {
            LogException(ex, true, null);
        }

        public static void LogException(Exception ex, bool withStackTrace)
        {
            LogException(ex, withStackTrace, null);
        }

        public static void LogException(Exception ex, bool withStackTrace, string message)
        {
            string text = (message != null ? message + ": " : string.Empty) + (ex == null ? "(null)" : ex.GetType().Name + ": " + ex.Message);
            if (withStackTrace && ex != null)
            {
                text += Environment.NewLine + ex.StackTrace;
            }
            Write(LogLevel.MINIMUM, "EXCEPTION", text);
        }

        public static void LogMessage(string message)
        {
            Write(LogLevel.NORMAL, "MESSAGE", message);
        }

        public static void LogInfo(string message)
        {
            Write(LogLevel.NORMAL, "INFO", message);
        }

        public static void LogMessageI(string message)
        {
            Write(LogLevel.DEBUG, "MESSAGE", message);
        }

        public static void LogInfoI(string message)
        {
            Write(LogLevel.DEBUG, "INFO", message);
        }

        public static void WriteEventLog(string message)
        {
            try
            {
                EventLog.WriteEntry(eventSource ?? "Application", message, EventLogEntryType.Error);
            }
            catch (Exception)
            {
                Console.Error.WriteLine(message);
            }
        }

        public static void Close()
        {
            lock (sync)
            {
                if (writer != null)
                {
                    writer.Close();
                    writer = null;
                }
            }
        }

        private static void Write(LogLevel minimum, string kind, string message)
        {
            if (level < minimum)
            {
                return;
            }
            lock (sync)
            {
                if (writer != null)
                {
                    writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + kind + " " + message);
                }
            }
        }
    }
}
