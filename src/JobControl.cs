/*
 * Builds the settings-and-run panel for one job, adds any optional rows named by its Fields flags,
 * then hands the fields and button callbacks to FormBinder once the licence check passes. BtnClick
 * either starts the job or, when a job is running, asks it to stop. Starting a job puts the
 * collected DownloadJob on a BackgroundWorker. The worker runs the crawl through AppState.Run and
 * turns each engine step into a progress-bar value. When the job ends, the completion handler
 * shows the result, using the flag that the worker thread set.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DwrUtility;
using Tool.Common;
using Tool.Handler;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// The settings-and-run step of the list and SEO modes, in the style of SiteDownloadControl:
    /// FormBinder fills and collects the fields the mode uses, the button runs the job in the
    /// background and its second caption stops it.
    /// </summary>
    [ToolboxItem(false)]
    internal class JobControl : UserControl
    {
        /// <summary>
        /// Common is 0, so HasFlag(Fields.Common) is always true; each other flag adds its own
        /// rows.
        /// </summary>
        [Flags]
        internal enum Fields
        {
            Common = 0,
            Limits = 1,
            Bat = 2,
        }

        /// <summary>
        /// Crawl shows the limit rows, Batch shows the save-mode box, and Files shows only the rows
        /// every mode has.
        /// </summary>
        internal const Fields Crawl = Fields.Limits;
        internal const Fields Batch = Fields.Bat;
        internal const Fields Files = Fields.Common;

        private readonly ActionMode mode;
        private readonly GroupBox groupBox1 = new GroupBox { Location = new Point(3, 3), Size = new Size(770, 514) };
        internal TextBoxBase tbUrl;
        internal TextBox tbDomain, tbInclude, tbExpUrl, tbDepth, tbPn, tbCookie, tbUserAgent, txtPath;
        internal ComboBox cbSimulation, cbTo, cbBat;
        internal Button btnCu, btnFoeld, btnDownload, bntBack;
        internal TextBox txtMsg;
        internal ProgressBar progressBar1;
        internal Label lbTime;
        /// <summary>
        /// ReportProgress throws InvalidOperationException unless WorkerReportsProgress is set.
        /// </summary>
        private readonly BackgroundWorker Bgw = new BackgroundWorker { WorkerReportsProgress = true };
        /// <summary>
        /// Created on each start; the completion handler stops it.
        /// </summary>
        private ElapsedTimer clock;
        /// <summary>
        /// Set on the worker thread from CrawlRunner.Run's result and read by the completion
        /// handler on the UI thread.
        /// </summary>
        private bool flag;
        /// <summary>
        /// Top of the next row: it starts 22 pixels down, below the group caption, and Row moves it
        /// down.
        /// </summary>
        private int y = 22;

        internal JobControl(ActionMode mode, string title, string urls, Func<UserControl> back, Fields fields)
        {
            this.mode = mode;
            AutoScaleMode = AutoScaleMode.None;
            Size = new Size(776, 520);
            groupBox1.Text = title;
            Controls.Add(groupBox1);
            // List modes take several URLs, so they get a multi-line rich text box 80 pixels high
            // instead of a single line.
            bool list = mode == ActionMode.PageListDownload || mode == ActionMode.SiteListDownload || mode == ActionMode.FileListDownload;
            tbUrl = list ? (TextBoxBase)new RichTextBox { Height = 80, ReadOnly = true, WordWrap = false, DetectUrls = false } : new TextBox { ReadOnly = true };
            Row("下载网址", tbUrl, 660);
            if (fields.HasFlag(Fields.Limits))
            {
                Row("域名限制", tbDomain = new TextBox(), 660);
                Row("链接包含", tbInclude = new TextBox(), 660);
                Row("排除目录", tbExpUrl = new TextBox(), 660);
                Row("最大深度", tbDepth = new TextBox { Text = "3" }, 60);
                Row("最多页面", tbPn = new TextBox { Text = "500" }, 60);
            }
            if (fields.HasFlag(Fields.Bat)) Row("保存方式", cbBat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 200);
            Row("Cookie", tbCookie = new TextBox(), 660);
            Row("UserAgent", cbSimulation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 150);
            // Row has already moved y down by the combo's height plus 9, so y - 30 puts this box
            // back on the combo's row when the combo is 21 pixels high.
            groupBox1.Controls.Add(tbUserAgent = new TextBox { Location = new Point(244, y - 30), Size = new Size(500, 21) });
            Row("下载超时", cbTo = new ComboBox(), 70);
            Row("保存地址", txtPath = new TextBox(), 614);
            // The folder button goes on the save-path row, beside the path box, using the same
            // step back from y.
            groupBox1.Controls.Add(btnFoeld = new Button { Location = new Point(704, y - 31), Size = new Size(40, 25), Text = "选择" });
            groupBox1.Controls.Add(btnCu = new Button { Location = new Point(84, y), Size = new Size(260, 28), Text = "从浏览器中获取Cookie和UserAgent" });
            groupBox1.Controls.Add(btnDownload = new Button { Location = new Point(464, y), Size = new Size(140, 28), Text = ConfigTexts.StartDownload });
            groupBox1.Controls.Add(bntBack = new Button { Location = new Point(614, y), Size = new Size(130, 28), Text = "返回上一步" });
            y += 36;
            groupBox1.Controls.Add(progressBar1 = new ProgressBar { Location = new Point(25, y), Size = new Size(640, 18) });
            groupBox1.Controls.Add(lbTime = new Label { Location = new Point(680, y + 2), AutoSize = true, Text = "00:00:00" });
            y += 26;
            // The message box fills the group down to 500 pixels but is never shorter than 40; for
            // example, y = 470 still gives a height of 40.
            groupBox1.Controls.Add(txtMsg = new TextBox { Location = new Point(25, y), Size = new Size(719, Math.Max(40, 500 - y)), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical });

            // Because RunWorkerAsync is called on the UI thread, ProgressChanged and
            // RunWorkerCompleted are raised there, so they can touch the controls.
            Bgw.DoWork += Bgw_DoWork;
            Bgw.ProgressChanged += Bgw_ProgressChanged;
            Bgw.RunWorkerCompleted += Bgw_RunWorkerCompleted;

            // The same licence check as the other job steps: a registered copy runs only with a
            // valid licence.
            if (AppFlags.A19 && (AppFlags.A15 || !LicenseChecker.G()))
            {
                // Returning here leaves the URL empty and never hands BtnClick or the buttons to
                // FormBinder.
                LogTags.Gc.Log();
                return;
            }
            // List URLs are kept one per line with bare \n endings.
            tbUrl.Text = list ? urls.Replace("\r\n", "\n") : urls;
            // Rows that were not built leave their fields null in the settings wrapper.
            var m = Settings();
            m.BtnBack = bntBack;
            m.CreateDetailPanel = back;
            m.BtnCookie = btnCu;
            m.BtnFolder = btnFoeld;
            m.BtnDownload = btnDownload;
            m.DownloadAction = BtnClick;
            FormBinder.BindForm(mode, m);
        }

        /// <summary>
        /// The label sits 4 pixels lower so its text lines up with the box, and y moves down by the
        /// box height plus a 9-pixel gap.
        /// </summary>
        private void Row(string caption, Control box, int width)
        {
            groupBox1.Controls.Add(new Label { AutoSize = true, Location = new Point(25, y + 4), Text = caption });
            box.Location = new Point(84, y);
            box.Width = width;
            groupBox1.Controls.Add(box);
            y += box.Height + 9;
        }

        /// <summary>
        /// Built fresh on each call from the current controls; it is used both for binding and for
        /// collecting.
        /// </summary>
        private CrawlerSettings Settings() => new CrawlerSettings(this, tbUrl)
        {
            Domain = tbDomain, Include = tbInclude, ExpUrl = tbExpUrl, Depth = tbDepth, PageNumber = tbPn,
            Cookie = tbCookie, Simulation = cbSimulation, UserAgent = tbUserAgent, Timeout = cbTo,
            DirPath = txtPath, BatchMode = cbBat
        };

        /// <summary>
        /// One handler serves both start and stop, chosen by the button's caption; the folder is
        /// checked and created first, even when the click is a stop.
        /// </summary>
        private void BtnClick()
        {
            var dir = txtPath.Text.Trim();
            if (dir.IsWhiteSpace())
            {
                FormHelper.Message(ParentForm, SaveMessages.ChooseSaveDir, 1000);
                txtPath.Focus();
                return;
            }
            try
            {
                // Succeeds when the folder already exists; a bad path or missing access throws and
                // lands in the message below.
                Directory.CreateDirectory(dir);
            }
            catch (Exception)
            {
                FormHelper.Message(ParentForm, SaveMessages.SaveDirNotCreated, 1000);
                txtPath.Focus();
                return;
            }
            if (btnDownload.Text != ConfigTexts.StartDownload)
            {
                // Raises the shared stop request; the button stays disabled until the worker
                // finishes.
                AppPaths.StopRequested = true;
                btnDownload.Enabled = false;
                return;
            }
            foreach (var box in new[] { tbDepth, tbPn })
            {
                // Boxes that do not exist are skipped; "0", "-1" or "abc" just move focus back to
                // the box, with no message.
                if (box != null && !(int.TryParse(box.Text.Trim(), out var n) && n > 0))
                {
                    box.Focus();
                    return;
                }
            }
            if (!int.TryParse(cbTo.Text, out _))
            {
                // A timeout that is not a number is replaced with the default, and the user has to
                // click again to start.
                cbTo.Text = AppConfig.DefaultTimeout;
                cbTo.Focus();
                return;
            }
            var job = FormBinder.CollectSettings(mode, Settings());
            // These globals are set before the worker starts, so the engine sees them from its
            // first step.
            AppFlags.SaveDir = job.SaveDir;
            AppFlags.RunningMode = job.Mode;
            Bgw.RunWorkerAsync(job);
            // Changing the caption turns the next click into a stop request.
            btnDownload.Text = ConfigTexts.StopDownload;
            bntBack.Enabled = false;
            clock = new ElapsedTimer(lbTime);
            // Passes the first URL, which is null when the list is empty.
            new SiteCrawler().ReportUsage(job.Urls.FirstOrDefault(), (int)mode);
        }

        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            AppState.Run(p =>
            {
                // The job arrives through the argument passed to RunWorkerAsync.
                var job = (DownloadJob)p.Argument;
                JobPreparer.Prepare(job);
                try
                {
                    // Each engine step becomes the ReportProgress percentage, and its message
                    // becomes the user state.
                    flag = CrawlRunner.Run(job.Urls, (msg, step) => Bgw.ReportProgress(step, msg.Message));
                }
                catch (Exception ex)
                {
                    LogTags.DownloadError.Log(ex);
                }
                // Runs even after the crawl throws, because the exception is only logged.
                CrawlRunner.Finish(job);
            }, e, mode);
        }

        private void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Step to percentage: 0 gives 0, 1 gives 10, 3 gives 50 and 5 gives 90; completion
            // sets 100.
            progressBar1.Value = e.ProgressPercentage == 0 ? 0 : e.ProgressPercentage * 20 - 10;
            txtMsg.Text = e.UserState.ToString();
            // From step 2 on, the button is disabled, so a job can no longer be stopped after that
            // point.
            if (e.ProgressPercentage >= 2) btnDownload.Enabled = false;
        }

        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After a run the start button stays disabled and only Back is enabled again.
            btnDownload.Enabled = false;
            bntBack.Enabled = true;
            progressBar1.Value = 100;
            clock.Stop();
            Cleanup.Reset();
            if (flag)
            {
                // DownloadDone splits on '|': the first part is the headline and the second part
                // goes before the folder path, so "A|B" gives "A" and then "B" followed by the
                // folder.
                var st = ConfigTexts.DownloadDone.Split('|');
                var dir = MessageTexts.GetSaveDirPath();
                // The engine's last report (counts, failed URLs) stays under the completion text.
                txtMsg.Text = st[0] + Environment.NewLine + st[1] + dir + Environment.NewLine + txtMsg.Text;
                // Starting a process on a folder path opens that folder in the shell.
                if (Directory.Exists(dir)) Process.Start(dir);
            }
            else
            {
                // Replaces the engine's last report completely, unlike the success branch.
                txtMsg.Text = SaveMessages.DownloadUnfinished;
            }
        }
    }
}
