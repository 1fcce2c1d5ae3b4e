/*
 * Holds main-form helpers: copying text to the clipboard with one retry, choosing a file through
 * an open dialog, and importing URL lines from a chosen file into a text box.
 * ChooseFileIntoTextBox starts its dialog from GetStartPath, while TryPickFile always starts in
 * the work folder. ImportUrls calls TryPickFile and reads the file's lines. It then either writes
 * the invalid lines to a file in the work folder and opens it, or fills the box with the lines.
 */
using DwrUtility;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tool.Common;
using Tool.Models;
using Tool.Service;

namespace Tool.MainForm
{
    /// <summary>
    /// Coms
    /// </summary>
    class Coms
    {
        /// <summary>
        /// 复制文本到剪切板
        /// </summary>
        /// <param name="txt"></param>
        /// <returns></returns>
        static internal bool CopyTextClipboard(string txt)
        {
            bool success = true;
            string exMsg = "";

            // Any exception on the first attempt leads to one identical retry; only the retry's
            // failure message is kept and shown.
            try
            {
                Clipboard.Clear();
                Clipboard.SetText(txt);
            }
            catch
            {
                try
                {
                    Clipboard.Clear();
                    Clipboard.SetText(txt);
                }
                catch (Exception ex)
                {
                    exMsg = ex.Message;
                    success = false;
                }
            }

            #region
            // A failure is shown in a message box here, so callers only use the false result to
            // skip their own feedback.
            if (!success)
            {
                MessageBox.Show(exMsg);
            }
            #endregion

            return success;
        }

        #region 选择文件将路径显示到输入框
        static internal void SelTxt(TextBox tbx)
        {
            ChooseFileIntoTextBox(tbx, FileDialogTexts.ChooseFile, FileDialogTexts.TextFilter);
        }
        /// <summary>
        /// Starts in the folder typed in the box, or the folder of the file in it, else the default
        /// folder; cancelling leaves the box unchanged.
        /// </summary>
        static internal void ChooseFileIntoTextBox(TextBox tbx,string t,string e)
        {
            string p = GetStartPath(tbx);

            using (OpenFileDialog dig = new OpenFileDialog())
            {
                dig.Title = t;
                // GetStartPath gives an existing folder or the default one, so GetFullPath does not throw.
                dig.InitialDirectory = Path.GetFullPath(p);
                dig.Filter = e;
                dig.FilterIndex = 1;
                // RestoreDirectory makes the dialog put the process's current directory back after
                // it closes.
                dig.RestoreDirectory = true;
                if (dig.ShowDialog() == DialogResult.OK)
                {
                    string fileName = dig.FileName;
                    tbx.Text = fileName;
                }
            }
        }

        #region 选择文件
        /// <summary>
        /// Returns false with a null path when the dialog is cancelled, so callers test the result
        /// before using the path.
        /// </summary>
        internal static bool TryPickFile(out string path)
        {
            using (OpenFileDialog dig = new OpenFileDialog())
            {
                dig.Title = FileDialogTexts.ChooseFile;
                dig.InitialDirectory = AppPaths.WorkDir;
                dig.Filter = FileDialogTexts.TextFilter;
                dig.FilterIndex = 1;
                dig.RestoreDirectory = true;
                if (dig.ShowDialog() == DialogResult.OK)
                {
                    path = dig.FileName;
                    return true;
                }
                else
                {
                    path = null;
                    return false;
                }
            }
        }
        #endregion

        private static string GetStartPath(TextBox tbx)
        {
            // Empty or whitespace text starts the dialog in the work folder.
            if (tbx.Text.IsWhiteSpace())
            {
                return AppPaths.WorkDir;
            }
            // A chosen file starts in its own folder; text that is no folder starts in the default.
            var p = tbx.Text.Trim();
            return Directory.Exists(p) ? p : File.Exists(p) ? Path.GetDirectoryName(p) : AppPaths.WorkDir;
        }

        #endregion

        #region 导入链接
        internal static void ImportUrls(Form form, TextBoxBase tbx)
        {
            if (!TryPickFile(out string path))
            {
                return;
            }

            // Each line counts as invalid when ToUri returns null for it.
            var lines = FileImportReader.ReadLines(path)
                    .ToList();
            var invalid = lines.Where(p => p.ToUri() == null).ToList();
            // A single invalid line aborts the whole import and leaves the box untouched. The
            // invalid lines are written, one per line, to a file under the work folder, which is
            // opened with Process.Start when it exists. If it does not exist, only a message is
            // shown.
            if (invalid.Count > 0)
            {
                string fp = AppPaths.WorkDir + ResourceMessages.ImportFailedFile;
                // Creates the folder of the target path before writing, so WriteAllText does not
                // fail on a missing directory.
                fp.CreateDirByFilePath();
                File.WriteAllText(fp, string.Join("\r\n", invalid));
                if (File.Exists(fp))
                {
                    FormHelper.Message<Form>(form, ResourceMessages.InvalidUrlsListed, 2000);
                    Process.Start(fp);
                }
                else
                {
                    FormHelper.Message<Form>(form, ResourceMessages.InvalidUrlsInFile, 2000);
                }
                return;
            }

            // Reached only when every line parses, so this keeps all the lines; they replace the
            // box's text joined with CRLF.
            var valid = lines.Where(p => p.ToUri() != null).ToList();
            tbx.Text = string.Join("\r\n", valid);
        }
        #endregion
    }
}
