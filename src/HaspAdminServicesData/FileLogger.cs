/*
 * Appends timestamped lines to a fixed log file and creates the file on first use. LogTrivial
 * writes only when a fixed ini file holds the line LogTrivial=1. File errors in AppendLine are
 * swallowed, so a failed write loses the line silently.
 */
using System;
using System.IO;
using System.Linq;

namespace HaspAdminServicesData
{
    public static class FileLogger
    {
        public static void Log(string message)
        {
            AppendLine(message);
        }

        /// <summary>
        /// string.Format runs outside AppendLine's try, so a format string that does not match its
        /// arguments throws to the caller here, unlike in LogTrivial.
        /// </summary>
        public static void Log(string format, params object[] arguments)
        {
            AppendLine(string.Format(format, arguments));
        }

        private static void AppendLine(string line)
        {
            try
            {
                if (!File.Exists(LogFile)) File.Create(LogFile).Close();
                File.AppendAllText(LogFile, string.Format("{0} - {1}\r\n", DateTime.Now, line));
            }
            catch { }
        }

        private static string LogFile { get { return @"C:\Logs\HaspAdminServices.log"; } }


        public static void LogTrivial(string message, params object[] arguments)
        {
            try
            {
                if (!ShouldLogTrivial) return;
                Log(message, arguments);
            }
            catch { }
        }

        private static bool ShouldLogTrivial
        {
            get
            {
                var file = @"C:\Logs\HaspAdminServices.ini";

                if (!File.Exists(file)) return false;

                // The ini file is reread on every call, and a line must equal LogTrivial=1 exactly
                // apart from letter case, so surrounding spaces stop it matching.
                return File.ReadAllLines(file).Any(line => line.Equals("LogTrivial=1", StringComparison.InvariantCultureIgnoreCase));
            }
        }
    }
}
