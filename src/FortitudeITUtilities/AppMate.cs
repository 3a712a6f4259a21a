using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace FortitudeITUtilities
{
    /// <summary>
    /// Application-wide logging. Errors go to one file a day in NetworkMate.DirectoryErrorLogs, named
    /// from the ErrorLogFileName setting, e.g. ErrorLogFile_20240131.txt.
    /// </summary>
    public static class AppMate
    {
        private static readonly object logLock = new object();

        /// <summary>
        /// Thread-safe and never throws: a failure to write the log is dropped.
        /// </summary>
        public static void HandleException(Exception exc)
        {
            try
            {
                WriteLine(exc.ToString(), "ERROR");
                string logName = SyncroKnightApp.Properties.Settings.Default.ErrorLogFileName;
                string fileName = Path.GetFileNameWithoutExtension(logName) + "_" + DateTime.Now.ToString("yyyyMMdd") + Path.GetExtension(logName);
                string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " thread " + Thread.CurrentThread.ManagedThreadId
                    + Environment.NewLine + exc + Environment.NewLine + Environment.NewLine;
                lock (logLock)
                {
                    File.AppendAllText(Path.Combine(NetworkMate.DirectoryErrorLogs, fileName), text);
                }
            }
            catch (Exception)
            {
            }
        }

        public static void WriteLine(string msg)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + msg);
        }

        public static void WriteLine(string msg, string category)
        {
            WriteLine(category + ": " + msg);
        }

        /// <summary>
        /// False while running under a debugger, so development runs leave no layouts or trial data.
        /// </summary>
        public static bool isDeployed()
        {
            return !Debugger.IsAttached;
        }

        /// <summary>
        /// Suffix that makes an archive copy's name unique, e.g. "_2024-01-31_14-05-09".
        /// </summary>
        public static string getDateArchiveEnd()
        {
            return DateTime.Now.ToString("_yyyy-MM-dd_HH-mm-ss");
        }
    }
}
