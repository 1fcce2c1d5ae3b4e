using System;
using System.IO;
using System.Text;
using DwrUtility;
using Tool.Common;
using Tool.Models;

namespace Tool.Handler
{
    internal static class SettingHandler
    {
        /// <summary>The choice that keeps what the site has.</summary>
        internal const string Same = ConfigTexts.SameAsSite;

        /// <summary>Turns the form's values into the job the engine runs.</summary>
        internal static DownloadJob GetSetting(PageRecord su, ActionMode mode) => new DownloadJob
        {
            Urls = su.Url,
            Record = su,
            SaveDir = su.DirPath,
            Mode = mode
        };
    }

    /// <summary>The form values cached per URL and mode, one JSON file a key.</summary>
    internal static class CacheStore
    {
        internal static string Dir => AppPaths.DataDir + DirectoryConfig.DataFolder + "cache/";

        private static string FilePath(string key) => Dir + key.ToMd5() + ".json";

        internal static void Save(object value, string key)
        {
            var fp = FilePath(key);
            fp.CreateDirByFilePath();
            File.WriteAllText(fp, JsonHelper.ToSerialize(value), Encoding.UTF8);
        }

        internal static T Get<T>(string key) where T : class
        {
            try
            {
                var fp = FilePath(key);
                return File.Exists(fp) ? JsonHelper.ToDeserialize<T>(File.ReadAllText(fp, Encoding.UTF8)) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal static void Delete(string key) => FileHelper.DeleteFile(FilePath(key), false);
    }

    /// <summary>The defaults of a job form, before cached values are applied.</summary>
    internal static class SettingsStore
    {
        internal static void SetDefaults(Mod m)
        {
            if (m.Depth != null && m.Depth.Text.IsWhiteSpace()) m.Depth.Text = "3";
            if (m.Pn != null && m.Pn.Text.IsWhiteSpace()) m.Pn.Text = "500";
            if (m.DirPath != null && m.DirPath.Text.IsWhiteSpace()) m.DirPath.Text = Path.GetFullPath(AppPaths.WorkDir + "download");
            if (m.ToOutSite != null) m.ToOutSite.Checked = true;
        }
    }
}
