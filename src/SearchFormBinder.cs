/*
 * Searches files of chosen types under a folder for links matching keywords separated by '|', then
 * saves the unique matches to numbered result files. The search button checks the inputs, builds a
 * SearchRequest and starts a background worker. The worker reports status text with code 80 and
 * each set of newly found links with code 50; the UI thread writes both into the message box.
 * Afterwards it creates a fresh result folder, writes the links in batches, and opens the folder
 * and the first file. Completion restores the button and appends any error.
 */
using DwrUtility;
using DwrUtility.Lists;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tool.Common;
using Tool.Handler;
using Tool.Models;

namespace Tool.MainForm
{
    class SearchFormBinder
    {
        static internal void BindSearchForm(UserControl self, SearchFormControls m)
        {
            #region 选择文件夹
            m.BtnFolder.Click += (a, b) => { FormHelper.SelectFolder(m.DirectoryBox); };
            FormHelper.Tip(m.WordBox, MessageTexts2.SearchTipText);
            #endregion

            var bgw = new BackgroundWorker()
            {
                WorkerReportsProgress = true,
            };

            bgw.DoWork += (a, b) =>
            {
                // The SearchRequest built by the click handler.
                var request = (SearchRequest)b.Argument;

                #region 准备

                bgw.ReportProgress(80, MessageTexts2.ReadingFileList);

                // Keeps only files whose lowercased extension equals a requested value exactly; ""
                // matches files without an extension, since GetExtension returns an empty string
                // for them.
                var fs = DirectoryHelper.GetFiles(request.Dir)
                            .Join(request.Exts, p => Path.GetExtension(p)?.ToLower(), p => p, (p, q) => p)
                            .ToList();

                bgw.ReportProgress(80, string.Format(MessageTexts2.FilesFound, fs.Count));

                // With no matching files the worker stops after the count message and creates no
                // result folder.
                if (fs.Count == 0)
                {
                    return;
                }

                #endregion

                #region 查找
                var found = new List<string>();

                // Empty pieces are dropped, so "a||b|" gives the two keywords a and b.
                var words = request.Word.Split(new char[] { '|' },
                            StringSplitOptions.RemoveEmptyEntries)
                            .ToList();

                for (int i = 0; i < fs.Count; i++)
                {
                    var f = fs[i];
                    bgw.ReportProgress(80, string.Format(MessageTexts2.SearchingFile, i + 1, fs.Count, f));

                    var doc = FileHelper.ReadText(f);
                    var opt = new SearchOptions()
                    {
                        CaseSensitive = false,
                        List = words
                    };
                    var us = FileContentSearcher.FindLinks(doc, opt, SearchMode.OnlyKey);
                    if (us == null || us.Count == 0)
                    {
                        continue;
                    }

                    //去除已有的词
                    var tmp = us.Except(found, StringComparers.IgnoreCase).ToList();
                    // Except removes links already found and also collapses duplicates within this
                    // file, ignoring case. For example, found ["A"] and us ["a","b","B"] give
                    // ["b"].
                    if (tmp.Count != 0)
                    {
                        found.AddRange(tmp);
                        // Sends only the new links; the UI replaces the message box text with them
                        // rather than appending.
                        bgw.ReportProgress(50, tmp);
                    }
                }
                #endregion

                #region 写入文件
                // Picks an unused folder name by adding _1, _2 and so on. For example, if the base
                // and base_1 exist, base_2 is used.
                string dir = AppPaths.WorkDir + MessageTexts2.ExtractLinks + LabelTexts.Result,
                        fd = dir;

                int r = 0;
                while (Directory.Exists(fd))
                {
                    r++;
                    fd = string.Format("{0}_{1}", dir, r);
                }
                fd.CreateDir();

                var links = found.Distinct(StringComparers.IgnoreCase).ToList();

                int n = 0;
                // n is incremented before each write, so ResultFileFormat receives 1 for the first
                // batch.
                links.ForBatch(5000, items =>
                {
                    File.WriteAllText(string.Format(MessageTexts2.ResultFileFormat, fd, ++n),
                        string.Join("\r\n", items));
                });

                bgw.ReportProgress(80, string.Format(MessageTexts2.LinksFoundAndSaved, links.Count, fd));
                #endregion

                #region 打开目录和文件
                // Process.Start on a folder path opens it in the shell.
                Process.Start(fd);

                string fp = fd + MessageTexts2.FirstResultFile;
                if (File.Exists(fp))
                {
                    Process.Start(fp);
                }
                #endregion

                return;
            };

            // ProgressChanged runs on the thread that created the worker, so the message box is
            // updated here rather than in DoWork.
            bgw.ProgressChanged += (a, b) =>
            {
                if (b.ProgressPercentage == 50)
                {
                    var tmp = (List<string>)b.UserState;
                    m.MessageBox.Text = string.Join("\r\n", tmp);
                    return;
                }

                if (b.ProgressPercentage == 80)
                {
                    m.MessageBox.Text = b.UserState.ToString();
                    return;
                }
            };

            // Also runs after the early return for zero files, so the button is always restored.
            bgw.RunWorkerCompleted += (a, b) =>
            {
                m.BtnSearch.Enabled = true;
                m.BtnSearch.Text = MessageTexts2.StartSearch;
                // A worker failure is shown under the last status.
                if (b.Error != null) m.MessageBox.Text += "\r\n" + b.Error.Message;
            };

            m.BtnSearch.Click += (a, b) =>
            {
                #region 准备
                // Each checked box adds one extension; the no-extension box adds "".
                var exts = new List<string>();
                if (m.HtmlCheckBox.Checked)
                {
                    exts.Add(FileKind.Html);
                }
                if (m.JsCheckBox.Checked)
                {
                    exts.Add(FileExtensions.Js);
                }
                if (m.CssCheckBox.Checked)
                {
                    exts.Add(FileExtensions.Css);
                }
                if (m.NoExtensionCheckBox.Checked)
                {
                    exts.Add("");
                }
                // Checks file types, then folder, then keywords, each failing check returning
                // before the worker starts.
                if (exts.Count == 0)
                {
                    FormHelper.Message<Form>(self.ParentForm, MessageTexts2.ChooseFileType, 1000);
                    return;
                }

                string dir = m.DirectoryBox.Text.Trim();
                if (dir.IsWhiteSpace())
                {
                    m.DirectoryBox.Focus();
                    return;
                }
                if (!Directory.Exists(dir))
                {
                    FormHelper.Message<Form>(self.ParentForm, MessageTexts2.FolderMissing, 1000);
                    m.DirectoryBox.Select();
                    return;
                }

                string word = m.WordBox.Text.Trim();
                if (word.IsWhiteSpace())
                {
                    FormHelper.Message<Form>(self.ParentForm, MessageTexts2.EnterLinkWords, 1000);
                    m.WordBox.Select();
                    return;
                }

                var request = new SearchRequest()
                {
                    Exts = exts,
                    Dir = dir,
                    Word = word
                };
                #endregion

                // The button is disabled right after starting, because RunWorkerAsync on a busy
                // worker throws InvalidOperationException.
                bgw.RunWorkerAsync(request);
                m.BtnSearch.Enabled = false;
                m.BtnSearch.Text = MessageTexts2.Searching;

                return;
            };
        }
    }
}
