using System;
using System.IO;
using System.Text;
using DwrUtility;
using Tool.Common;

namespace Tool.DataAccess
{
    /// <summary>Stores one settings object as JSON in a file of the data folder.</summary>
    internal class SettingsDataAccess<T> where T : new()
    {
        private static string FilePath => AppPaths.DataDir + DirectoryConfig.DataFolder + typeof(T).Name + ".json";

        /// <summary>The stored settings, or the defaults a new T carries.</summary>
        internal T Get()
        {
            try
            {
                if (File.Exists(FilePath)) return JsonHelper.ToDeserialize<T>(File.ReadAllText(FilePath, Encoding.UTF8)) ?? new T();
            }
            catch (Exception ex)
            {
                LogTags.LoadFailed.Log(ex);
            }
            return new T();
        }

        /// <summary>Writes the settings; false when they could not be written.</summary>
        internal bool Save(T t)
        {
            try
            {
                FilePath.CreateDirByFilePath();
                File.WriteAllText(FilePath, JsonHelper.ToSerialize(t), Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                LogTags.LoadFailed.Log(ex);
                return false;
            }
        }
    }
}
