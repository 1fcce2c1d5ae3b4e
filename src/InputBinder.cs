/*
 * Prepares one wizard step's input box and action button. The button stays disabled until every
 * AppFlags.Loading task finishes on a background worker, which also runs the step's FinishAction
 * back on the UI thread through a progress report. On completion, the box gets its usage tip and
 * any previously saved text, then the button is wired either to validate and advance or to open
 * the upgrade dialog. Validation depends on panel type: single-URL panels check one address, and
 * batch panels check each non-blank line and show the failing lines in a text file. Accepted input
 * is saved to a per-panel file and restored on the next Bind.
 */
using DwrUtility;
using Tool.Handler;
using Tool.Models;
using Tool.Common;
using DwrUi.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Tool.MainForm
{
    internal class InputBinder
    {
        internal static void Bind(WizardStep model)
        {
            //不获取焦点 无法滚动
            model.Panel.MouseEnter += (a, b) => { model.InputBox.Focus(); };
            // Stays disabled, showing the loading text, until RunWorkerCompleted sets its final
            // text and Click handler.
            model.Btn.Enabled = false;
            model.Btn.Text = MessageTexts2.Loading;
            BackgroundWorker bgw = new BackgroundWorker() { WorkerReportsProgress = true };
            bgw.DoWork += (a, b) =>
            {
                Task.WaitAll(AppFlags.Loading);
                if (((WizardStep)b.Argument).FinishAction != null)
                {
                    // FinishAction touches controls, so it is handed to ProgressChanged, which
                    // BackgroundWorker raises on the thread that started the worker instead of
                    // this pool thread; the value 50 is not read.
                    bgw.ReportProgress(50, b.Argument);
                }
                b.Result = b.Argument;
            };
            bgw.ProgressChanged += (a, b) =>
            {
                ((WizardStep)b.UserState).FinishAction?.Invoke();
            };
            bgw.RunWorkerCompleted += (a, b) =>
            {
                WizardStep step = (WizardStep)b.Result;
                // Tip and RestoreInput always run. Input is enabled unless UpgradeRequired is set and A10
                // differs from IndexConstants.I, in which case only the upgrade path is offered.
                bool upgradeRequired = AppFlags.UpgradeRequired;
                bool sameBuild = AppFlags.A10 == IndexConstants.I;
                Tip(step);
                RestoreInput(step);
                if (!upgradeRequired)
                {
                    EnableInput(step);
                }
                else if (!sameBuild)
                {
                    RequireUpgrade(step);
                }
                else
                {
                    EnableInputUpToDate(step);
                }
            };
            bgw.RunWorkerAsync(model);
        }

        private static void EnableInput(WizardStep m)
        {
            BindNextButton(m);
            BindEnterKey(m);
        }

        private static void RequireUpgrade(WizardStep m)
        {
            // No validation or save is attached here. Each click, like the automatic call below,
            // opens a new UpgradeDialog.
            m.Btn.Text = AppFlags.UpgradeCaption;
            m.Btn.Enabled = true;
            m.Btn.Click += (a, b) =>
            {
                FormHelper.ShowDialog(m.Panel, new UpgradeDialog(true));
            };
            FormHelper.ShowDialog(m.Panel, new UpgradeDialog(true));
        }

        private static void EnableInputUpToDate(WizardStep m)
        {
            // Wires the same Next button and Enter key as the path taken when no upgrade is
            // required.
            EnableInput(m);
        }

        private static void BindNextButton(WizardStep m)
        {
            m.Btn.Text = SaveMessages.Next;
            m.Btn.Enabled = true;
            m.Btn.Click += (a, b) =>
            {
                // These panel groups match the ones in Tip. Any other panel type advances without
                // URL checks.
                if (m.Panel is SiteManagerPanel || m.Panel is SiteImagePanel || m.Panel is GenerateLinkPanel || m.Panel is DealLinkPanel)
                {
                    if (!CheckSingleUrl(m))
                    {
                        return;
                    }
                }
                else if (m.Panel is PageBatchPanel || m.Panel is SiteBatchPanel || m.Panel is DownloadFilePanel)
                {
                    if (!CheckUrlList(m))
                    {
                        return;
                    }
                }
                // Input is saved only when Next reports success, so a rejected step leaves the
                // previously saved text in place.
                if (m.Next())
                {
                    SaveInput(m);
                }
            };
        }

        /// <summary>
        /// Checks run in order: blank text, IsHttpUrl, then Uri parsing and the BlockedHosts scan,
        /// and a Uri constructor exception lands in the catch as UrlMalformed. Each false result
        /// shows a message and refocuses the box, except a blocked host, which empties the box with
        /// no message.
        /// </summary>
        static bool CheckSingleUrl(WizardStep m)
        {
            string clipText = m.InputBox.Text.Trim();
            if (string.IsNullOrWhiteSpace(clipText))
            {
                FormHelper.Message(m.Panel.ParentForm, SaveMessages.EnterUrl, 1500);
                m.InputBox.Focus();
                return false;
            }
            else if (!JsonHelper.IsHttpUrl(clipText))
            {
                FormHelper.Message(m.Panel.ParentForm, SaveMessages.UrlNeedsScheme, 1500);
                m.InputBox.Focus();
                return false;
            }
            else
            {
                try
                {
                    Uri uri = new Uri(clipText);
                    if (FilterConfig.BlockedHosts.Exists(p => { return uri.Host.IsContains(p); }))
                    {
                        m.InputBox.Text = "";
                        m.InputBox.Focus();
                        return false;
                    }
                }
                catch (Exception)
                {
                    FormHelper.Message(m.Panel.ParentForm, SaveMessages.UrlMalformed, 1500);
                    m.InputBox.Focus();
                    return false;
                }
            }
            return true;
        }

        static bool CheckUrlList(WizardStep m)
        {
            if (string.IsNullOrWhiteSpace(m.InputBox.Text.Trim()))
            {
                FormHelper.Message(m.Panel.ParentForm, SaveMessages.EnterUrl, 1500);
                m.InputBox.Focus();
                return false;
            }
            else
            {
                // Blank and whitespace-only lines are dropped, and kept lines keep their own
                // spacing; for example, the lines "a", "", "  " and "b" leave the list "a" and
                // "b".
                List<string> lines = m.InputBox.Lines.Where(p => !string.IsNullOrWhiteSpace(p.Trim())).ToList();
                List<string> notHttp = lines.Where(p => !JsonHelper.IsHttpUrl(p)).ToList();
                if (notHttp.Count > 0)
                {
                    FormHelper.Message(m.Panel.ParentForm, SaveMessages.UrlNeedsScheme, 1500);
                    OpenInvalidLines(string.Join("\r\n", notHttp));
                    return false;
                }
                // This check runs only when every line passed IsHttpUrl, so each error file lists
                // one kind of failure.
                List<string> invalid = lines.Where(p => p.ToUri() == null).ToList();
                if (invalid.Count > 0)
                {
                    FormHelper.Message(m.Panel.ParentForm, MessageTexts2.InvalidUrl, 1500);
                    OpenInvalidLines(string.Join("\r\n", invalid));
                    return false;
                }
                // Writing the filtered list back means that SaveInput stores the cleaned lines
                // joined with CRLF.
                m.InputBox.Text = string.Join("\r\n", lines);
            }
            return true;
        }

        static void OpenInvalidLines(string txt)
        {
            // The same fixed file name is overwritten on every failure. Process.Start with a file
            // path hands the file to the shell, which opens it with the associated program.
            string tmp_file = AppPaths.WorkDir + BatTexts.TempDir + "/" + MessageTexts2.InvalidUrl + MessageTexts2.TxtExt;
            tmp_file.CreateDirByFilePath();
            File.WriteAllText(tmp_file, txt, Encoding.UTF8);
            if (File.Exists(tmp_file))
            {
                System.Diagnostics.Process.Start(tmp_file);
            }
        }

        internal static void BindEnterKey(WizardStep m)
        {
            // A multiline box needs Enter for new lines, so no shortcut is bound there.
            if (m.InputBox.Multiline)
            {
                return;
            }
            m.InputBox.KeyUp += (a, b) =>
            {
                // KeyData includes modifier keys, so Shift+Enter or Ctrl+Enter do not match and
                // only a plain Enter clicks the button.
                if (b.KeyData != Keys.Enter)
                {
                    return;
                }
                // The same URL check as the Next button, which also saves the input.
                m.Btn.PerformClick();
            };
        }

        static string GetSavePath(WizardStep m)
        {
            // Each panel Name, passed through ToMd5, gets its own file, so two panels with the
            // same Name would share one.
            string dsv_file = AppPaths.DataDir + DirectoryConfig.DataFolder + MessageTexts2.InputFilePrefix + m.Panel.Name.ToMd5() + MessageTexts2.DatExt;
            dsv_file.CreateDirByFilePath();
            return dsv_file;
        }

        static void RestoreInput(WizardStep m)
        {
            string path = GetSavePath(m);
            // The Clear button starts hidden and appears only once text is restored below.
            // Clicking it removes the cache entry for this box and task, deletes the saved file
            // and empties the box.
            if (m.Clear != null)
            {
                m.Clear.Visible = false;
                m.Clear.Click += (a, b) =>
                {
                    CacheStore.Delete(FormBinder.Key(m.InputBox, m.Task));
                    DwrUtility.FileHelper.DeleteFile(path, false);
                    m.InputBox.Text = "";
                    m.Clear.Visible = false;
                    m.InputBox.Focus();
                };
            }
            if (!File.Exists(path))
            {
                return;
            }
            string text = File.ReadAllText(path, Encoding.UTF8);
            // An empty or whitespace-only file leaves the box unchanged and Clear hidden.
            if (string.IsNullOrWhiteSpace(text))
            {
                return;
            }
            m.InputBox.Text = text.Trim();
            if (m.Clear != null)
            {
                m.Clear.Visible = true;
            }
        }

        static void SaveInput(WizardStep m)
        {
            File.WriteAllText(GetSavePath(m), m.InputBox.Text.Trim(), Encoding.UTF8);
        }

        static void Tip(WizardStep m)
        {
            // Single-URL panels show the example address through FormHelper.Tip, batch panels get
            // the full tip text through SelectAllText, and other panels get no tip.
            if (m.Panel is SiteManagerPanel || m.Panel is SiteImagePanel || m.Panel is GenerateLinkPanel || m.Panel is DealLinkPanel)
            {
                FormHelper.Tip(m.InputBox, AppConfig.UrlExample);
            }
            else if (m.Panel is PageBatchPanel || m.Panel is SiteBatchPanel || m.Panel is DownloadFilePanel)
            {
                // The AppConfig.FreeVersionLimit part appears only when AppFlags.A19 is false.
                string tip = AppFlags.A19
                    ? AppConfig.OneUrlPerLine + "\r\n" + AppConfig.ImportFromFile
                    : AppConfig.OneUrlPerLine + AppConfig.FreeVersionLimit + "\r\n" + AppConfig.ImportFromFile;
                FormHelper.SelectAllText(m.InputBox, tip);
            }
        }
    }
}
