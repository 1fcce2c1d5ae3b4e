using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using DwrUtility;
using JWT;
using Tool.Common;
using Tool.DataAccess;
using Tool.Models;

namespace Tool.Handler
{
    /// <summary>Runs on the UI thread before the background loading.</summary>
    internal static class AppBootstrap
    {
        internal static void ConfigureNetwork()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
            ServicePointManager.DefaultConnectionLimit = 16;
        }
    }

    /// <summary>Loads the stored options so jobs use them without the dialog being opened.</summary>
    internal static class IndexLoader
    {
        internal static void Load() => SharedSettingsHolder.Current = new SettingsDataAccess<AppSettings>().Get();
    }

    /// <summary>Loads the licence store, when this machine has one.</summary>
    internal static class ResourceLoader
    {
        internal static string StorePath => AppPaths.DataDir + DirectoryConfig.DataFolder + "license.json";

        internal static void A()
        {
            if (!File.Exists(StorePath)) return;
            var store = JsonHelper.ToDeserialize<LicenseStore>(File.ReadAllText(StorePath, Encoding.UTF8));
            AppFlags.A8 = store?.Keys ?? new string[0];
            AppFlags.A9 = store?.Records ?? AppFlags.A9;
            AppFlags.A15 = store?.Revoked ?? false;
        }

        private class LicenseStore
        {
            public string[] Keys { get; set; }

            public System.Collections.Generic.List<LicenseRecord> Records { get; set; }

            public bool Revoked { get; set; }
        }
    }

    /// <summary>Registered only with a valid stored licence.</summary>
    internal static class ConfigValidator
    {
        internal static void Gv() => AppFlags.A19 = LicenseChecker.G();
    }

    /// <summary>Loads the menu images once, off the UI thread.</summary>
    internal static class IconCache
    {
        internal static void Load() => MainForm.Properties.Resources.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true);
    }

    internal static class SessionStarter
    {
        internal static void A()
        {
            AppFlags.A7 = LicenseChecker.MachineCode();
            AppFlags.A11 = DateTime.Now.Ticks;
        }
    }

    /// <summary>Creates the work folders once the window shows.</summary>
    internal static class BackgroundInitializer
    {
        internal static void CreateWorkFolders() => (AppPaths.WorkDir + BatTexts.TempDir).CreateDir();
    }

    /// <summary>Keeps the UI thread's context, so a job's end can be announced from the worker.</summary>
    internal class StartupContext
    {
        internal static SynchronizationContext Ui { get; private set; }

        internal StartupContext()
        {
            Ui = SynchronizationContext.Current;
        }
    }

    internal static class LicenseChecker
    {
        internal static string MachineCode()
        {
            return (Environment.MachineName + "|" + Environment.UserName + "|" + Environment.ProcessorCount).ToMd5().Substring(0, 16).ToUpperInvariant();
        }

        /// <summary>Whether the stored licence is valid for this machine now.</summary>
        internal static bool G()
        {
            try
            {
                if (AppFlags.A15 || AppFlags.A9.Count <= IndexConstants.O || AppFlags.A8.Length <= IndexConstants.Y + IndexConstants.P) return false;
                var records = AppFlags.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                var secret = AppFlags.A8[IndexConstants.Y + IndexConstants.P] + records[IndexConstants.O].B;
                var payload = new JwtDecoder(new JsonSerializerAdapter(), new Base64UrlEncoder()).GetModel<TokenPayload>(records[IndexConstants.T].A, secret);
                return payload.McId == MachineCode() && payload.End > DateTime.Now.Ticks;
            }
            catch (Exception ex)
            {
                LogTags.Gc.Log(ex);
                return false;
            }
        }
    }
}
