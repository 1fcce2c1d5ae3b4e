using Tool.Common;

namespace Tool.MainForm
{
    internal class TempFileCleaner
    {
        /// <summary>
        /// Deletes four fixed file names directly under AppPaths.WorkDir. Add a name to the list to have
        /// it cleaned as well.
        /// </summary>
        internal static void DeleteTempFiles()
        {
            var list = new System.Collections.Generic.List<string>();
            list.Add(MessageTexts2.InvalidUrlFile);
            list.Add(MessageTexts2.ImportFailedFile);
            list.Add(MessageTexts2.LogFile);
            list.Add(MessageTexts2.CookieFile);
            foreach (var t in list)
            {
                DwrUtility.FileHelper.DeleteFile(AppPaths.WorkDir + t, false);
            }
        }
    }
}
