/*
 * Command-line helper that handles each argument in order, compared case-insensitively: DELISF
 * deletes isolated storage and KILLBUG shuts down running processes named WeatherBug. Unknown
 * arguments are ignored, and the helpers' return values are discarded.
 */
using System;
using System.Diagnostics;
using System.Threading;

using System.IO.IsolatedStorage;

using WeatherBugLib.Utils;

namespace CustomActions
{
    public class Program
    {
        static void Main(string[] args)
        {
            foreach (string s in args)
            {
                if (s.ToUpper() == "DELISF")
                {
                    DeleteIsolatedStorageFile();
                    continue;
                }
                if (s.ToUpper() == "KILLBUG")
                {
                    KillBug();
                    continue;
                }
            }
        }

        private static bool KillBug()
        {
            Process[] processes = Process.GetProcessesByName("WeatherBug");

            foreach(Process p in processes)
            {
                // Each process first waits five seconds and then gets a close-window request. It
                // is killed only if it is still running one second later.
                Thread.Sleep(5 * 1000);
                p.CloseMainWindow();
                p.WaitForExit(1 * 1000);
                if (!p.HasExited)
                    p.Kill();
                p.WaitForExit(1 * 1000);
                // Returns at the first process that outlives the kill, so any later processes are
                // left running.
                if (!p.HasExited)
                    return false;
            }
            return true;
        }

        private static bool DeleteIsolatedStorageFile()
        {
            StorageUtils.DeleteIsolatedStorage();
            return true;
        }


        #region Diagnostic output control
        /// <summary>
        /// Writes debug messages to the console.
        /// </summary>
        [Conditional("DEBUG")]
        private static void WriteDebugMessage(string message)
        {
            Console.WriteLine(message);
        }
        #endregion

    }
}
