using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Tool.Models;

namespace Tool.Common
{
    /// <summary>Flags the start and the jobs share.</summary>
    internal static class AppFlags
    {
        /// <summary>This machine's code.</summary>
        internal static string A7 { get; set; }

        /// <summary>The stored licence keys.</summary>
        internal static string[] A8 { get; set; } = new string[0];

        /// <summary>The stored licence records.</summary>
        internal static List<LicenseRecord> A9 { get; set; } = new List<LicenseRecord>();

        /// <summary>The build the update check asks for.</summary>
        internal static int A10 { get; set; } = IndexConstants.I;

        /// <summary>The start's time in ticks.</summary>
        internal static long A11 { get; set; }

        /// <summary>The background loading that starts with the program.</summary>
        internal static Task Loading { get; set; } = Task.CompletedTask;

        /// <summary>The running job's save folder.</summary>
        internal static string SaveDir { get; set; }

        /// <summary>The running job's mode.</summary>
        internal static ActionMode RunningMode { get; set; }

        /// <summary>The stored licence was revoked.</summary>
        internal static bool A15 { get; set; }

        /// <summary>The update check found a build this one must be upgraded to.</summary>
        internal static bool UpgradeRequired { get; set; }

        /// <summary>The start button's caption when an upgrade is required.</summary>
        internal static string UpgradeCaption { get; set; } = "请先升级软件";

        /// <summary>Registered: set only by a valid licence (LicenseChecker).</summary>
        internal static bool A19 { get; set; }
    }

    internal static class IndexConstants
    {
        /// <summary>This build's number.</summary>
        internal const int I = 1;
        internal const int T = 0;
        internal const int O = 1;
        internal const int Y = 0;
        internal const int P = 1;
    }

    internal static class AppPaths
    {
        /// <summary>The work folder: temporary files and results.</summary>
        internal static string WorkDir { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The data folder's parent: saved state, settings and cached form values.</summary>
        internal static string DataDir { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>A request to stop the running job.</summary>
        internal static bool StopRequested { get; set; }

        /// <summary>The program's version.</summary>
        internal const string Version = "1.0.0";

        /// <summary>The vendor server's address, from the setting Server in the program's .config file.</summary>
        internal static string Server { get; set; } = ConfigurationManager.AppSettings["Server"] ?? "http://localhost:8642/";
    }

    /// <summary>Whether a job is running; the form's worker runs the job through Run.</summary>
    internal static class AppState
    {
        internal static bool IsRunning { get; private set; }

        internal static void Run(Action<DoWorkEventArgs> job, DoWorkEventArgs e, ActionMode mode)
        {
            AppPaths.StopRequested = false;
            AppFlags.RunningMode = mode;
            IsRunning = true;
            job(e);
        }

        internal static void Stop() => IsRunning = false;
    }

    /// <summary>Resets the run state once a job's form has taken its result.</summary>
    internal static class Cleanup
    {
        internal static void Reset()
        {
            AppState.Stop();
            AppPaths.StopRequested = false;
            ReceiveGate.Receiving = false;
            CountTracker.Reset();
        }
    }

    /// <summary>Set while the running job receives data, so the status bar measures it.</summary>
    internal static class ReceiveGate
    {
        internal static bool Receiving { get; set; }
    }

    /// <summary>The bytes the running job has downloaded.</summary>
    internal static class CountTracker
    {
        private static long total;

        internal static void Add(long bytes) => Interlocked.Add(ref total, bytes);

        internal static void Reset() => Interlocked.Exchange(ref total, 0);

        internal static string Total()
        {
            double b = Interlocked.Read(ref total);
            var units = new[] { "B", "K", "M", "G" };
            var i = 0;
            while (b >= 1024 && i < units.Length - 1)
            {
                b /= 1024;
                i++;
            }
            return $"{Math.Round(b, 2)}{units[i]}";
        }
    }

    /// <summary>Announces to the user while the window is minimised (timeout, title, text).</summary>
    internal static class Notifications
    {
        internal static Action<int, string, string> NtfNone { get; set; }
    }

    internal static class SharedSettingsHolder
    {
        internal static AppSettings Current { get; set; } = new AppSettings();
    }

    internal static class StatusFormatter
    {
        internal static string A2() => "（已注册）";
    }

    internal static class FilterConfig
    {
        /// <summary>Hosts the program refuses to download.</summary>
        internal static List<string> BlockedHosts { get; } = new List<string>();
    }

    internal static class StringComparers
    {
        internal static StringComparer IgnoreCase => StringComparer.OrdinalIgnoreCase;
    }

    internal static class Logger
    {
        private static readonly object Sync = new object();

        internal static void Log(this string tag, Exception ex = null)
        {
            try
            {
                lock (Sync)
                {
                    File.AppendAllText(AppPaths.WorkDir + MessageTexts2.LogFile, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} {tag} {ex}{Environment.NewLine}");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
