/*
 * A user control that collects settings for downloading every image of a site, runs the crawl on a
 * BackgroundWorker and shows its progress. The constructor runs a token check, then hands the
 * controls to FormBinder together with BtnClick as the download action. BtnClick validates the
 * inputs, builds a DownloadJob through GetJob and starts the worker. Bgw_DoWork prepares and runs
 * the crawl, Bgw_ProgressChanged maps each reported step to the progress bar, and
 * Bgw_RunWorkerCompleted reports the result. The static Completed flag carries the outcome from
 * the worker to the completion handler.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlTypes;
using DwrUtility;
using Tool.Models;
using JWT;
using Tool.Common;

namespace Tool.MainForm
{
    [System.ComponentModel.ToolboxItem(false)]
    internal partial class SiteImageSetting : UserControl
    {
        private const ActionMode Mode = ActionMode.SiteImageDownload;
        /// <summary>
        /// Static, so every instance shares one timer; it is replaced on each start of a download.
        /// </summary>
        private static ElapsedTimer ElapsedClock { get; set; }
        /// <summary>
        /// Static and shared by all instances; set by the worker and read when the worker
        /// completes.
        /// </summary>
        private static bool Completed { get; set; }
        /// <summary>
        /// If the token check fails, the constructor returns before the URL is shown and before
        /// FormBinder binds anything, so the buttons do nothing.
        /// </summary>
        internal SiteImageSetting(string url)
        {
            InitializeComponent();

            #region 验证软件
            if (AppFlags.A19)
            {
                if (AppFlags.A15)
                {
                    Logger.Log(LogTags.Pg);
                    return;
                }
                var current = new ClaimsToken { McId = AppFlags.A7, Ticks = AppFlags.A11 };
                var keys = AppFlags.A8;
                // The records are ordered by Id compared as SqlGuid, whose byte order differs from
                // Guid's own, so the IndexConstants positions refer to that order.
                var records = AppFlags.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                var token = records[IndexConstants.T].A;
                var secret = keys[IndexConstants.Y + IndexConstants.P] + records[IndexConstants.O].B;
                var payload = new JwtDecoder(new JsonSerializerAdapter(), new Base64UrlEncoder()).GetModel<TokenPayload>(token, secret);
                // The token passes only when its McId matches the current one and its End lies
                // after the current Ticks.
                if (!(payload.McId == current.McId && payload.End > current.Ticks))
                {
                    Logger.Log(LogTags.Gc);
                    return;
                }
            }
            #endregion

            tbUrl.Text = url;

            // Cleared here so that a result left over from an earlier instance is not reported as
            // this one's.
            Completed = false;
            FormBinder.BindForm(Mode, new CrawlerSettings(this, tbUrl)
            {
                BtnBack = bntBack,
                CreateDetailPanel = () => new SiteImagePanel(),
                Domain = tbDomain,
                Include = tbInclude,
                ExpUrl = tbExpUrl,
                Depth = tbDepth,
                PageNumber = tbPn,
                Cookie = tbCookie,
                Simulation = cbSimulation,
                UserAgent = tbUserAgent,
                Timeout = cbTo,
                DirPath = txtPath,
                WidthFrom = tbxWf,
                WidthTo = tbxWt,
                HeightFrom = tbxHf,
                HeightTo = tbxHt,
                SizeFrom = tbxSf,
                SizeTo = tbxSt,
                DownBackgroundCheck = cbxDownBg,
                BtnCookie = btnCu,
                BtnFolder = btnFoeld,
                BtnDownload = btnDownload,
                DownloadAction = new Action(BtnClick)
            });
        }
        private void BtnClick()
        {
            var path = txtPath.Text.Trim();
            // The path is trimmed first, so a path of only spaces counts as empty.
            if (path.IsWhiteSpace())
            {
                FormHelper.Message<Form>(ParentForm, SaveMessages.ChooseSaveDir, 1000);
                txtPath.Focus();
                return;
            }
            if (!Directory.Exists(path))
            {
                try
                {
                    // A failure to create the folder, such as a bad path or missing rights, is
                    // shown as a message and the path box gets focus again.
                    Directory.CreateDirectory(path);
                }
                catch (Exception)
                {
                    FormHelper.Message<Form>(ParentForm, SaveMessages.SaveDirNotCreated, 1000);
                    txtPath.Focus();
                    return;
                }
            }
            // The button text doubles as the run state. While it reads StartDownload a click starts a crawl,
            // otherwise the click asks the running crawl to stop.
            if (btnDownload.Text == ConfigTexts.StartDownload)
            {
                if (string.IsNullOrWhiteSpace(tbDomain.Text))
                {
                    // An empty domain is filled with the host of the start URL and the click ends
                    // there, so the user sees the value and clicks again to start.
                    var uri = new Uri(tbUrl.Text.Trim());
                    tbDomain.Text = uri.Host;
                    tbDomain.Focus();
                    return;
                }
                try
                {
                    // int.Parse throws on text that is not a number or overflows an int; both that
                    // case and values of zero or less put focus on the box.
                    if (int.Parse(tbDepth.Text.Trim()) <= 0)
                    {
                        tbDepth.Focus();
                        return;
                    }
                }
                catch (Exception)
                {
                    tbDepth.Focus(); return;
                }
                try
                {
                    if (int.Parse(tbPn.Text.Trim()) <= 0)
                    {
                        tbPn.Focus();
                        return;
                    }
                }
                catch (Exception)
                {
                    tbPn.Focus(); 
                    return;
                }
                try
                {
                    // The timeout must parse as an integer, otherwise the box is reset to
                    // AppConfig.DefaultTimeout.
                    int.Parse(cbTo.Text);
                }
                catch (Exception)
                {
                    cbTo.Text = AppConfig.DefaultTimeout;
                    cbTo.Focus(); 
                    return;
                }

                var job = GetJob();
                // These shared flags are set before the worker starts so the crawl can read them.
                AppFlags.SaveDir = job.SaveDir;
                AppFlags.RunningMode = job.Mode;

                Bgw.RunWorkerAsync(job);

                // Changing the text right after starting sends the next click to the stop branch
                // instead of calling RunWorkerAsync again on a busy worker, which would throw.
                btnDownload.Text = ConfigTexts.StopDownload;
                btnDownload.Font = new Font(FontFamily.GenericSansSerif, 10.5f);
                bntBack.Enabled = false;
                // Completion calls ElapsedClock.Stop, so the timer must be created on every start.
                ElapsedClock = new ElapsedTimer(lbTime);
                // FirstOrDefault passes null when the job has no URLs.
                new Handler.SiteCrawler().ReportUsage(job.Urls.FirstOrDefault(), (int)Mode);
            }
            else
            {
                // The button is disabled so the stop request is made only once.
                AppPaths.StopRequested = true;
                btnDownload.Enabled = false;
            }
        }
        private void Bgw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            AppState.Run(p =>
            {
                // The argument is the DownloadJob passed to RunWorkerAsync.
                var job = (DownloadJob)p.Argument;

                Handler.JobPreparer.Prepare(job);
                // If Run throws, the error is logged, Completed is left unassigned and Finish still runs.
                try
                {
                    Completed = Handler.CrawlRunner.Run(job.Urls,
                    (msg, step) => { Bgw.ReportProgress(step, msg.Message); });
                }
                catch (Exception ex)
                {
                    //写入日志
                    Logger.Log(LogTags.DownloadError, ex);
                }
                // Finish runs whether Run returned or threw.
                Handler.CrawlRunner.Finish(job);
            }, e, Mode);
        }
        private void Bgw_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            var step = e.ProgressPercentage;
            // Steps 1 to 5 map to 10, 30, 50, 70 and 90, midway through each fifth of the bar's
            // default 0 to 100 range; step 0 resets it.
            progressBar1.Value = step == 0 ? 0 : (step * 20 - 10);
            txtMsg.Text = e.UserState.ToString();
            // From step 2 on, the button is disabled so stopping is no longer possible.
            if (step >= 2)
            {
                btnDownload.Enabled = false;
            }
        }
        private void Bgw_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The button stays disabled after a run; only the back button is re-enabled.
            btnDownload.Enabled = false;
            bntBack.Enabled = true;
            progressBar1.Value = 100;
            ElapsedClock.Stop();
            // The run state is reset before the folder is opened, since a host that cannot open it throws.
            Cleanup.Reset();
            if (Completed)
            {
                // DownloadDone must hold at least two '|'-separated parts, or parts[1] throws.
                var parts = ConfigTexts.DownloadDone.Split('|');
                var dir = MessageTexts.GetSaveDirPath();
                txtMsg.Text = parts[0] + Environment.NewLine + parts[1] + dir;
                if (Directory.Exists(dir))
                {
                    // Process.Start with a folder path opens it in the shell's file browser.
                    System.Diagnostics.Process.Start(dir);
                }
            }
            else
            {
                txtMsg.Text = SaveMessages.DownloadUnfinished;
            }
        }
        /// <summary>
        /// Binds the same inputs as the constructor, without the buttons and the action, and
        /// FormBinder.CollectSettings reads their values into a DownloadJob.
        /// </summary>
        private DownloadJob GetJob()
        {
            return FormBinder.CollectSettings(Mode, new CrawlerSettings(this, tbUrl)
            {
                Domain = tbDomain,
                Include = tbInclude,
                ExpUrl = tbExpUrl,
                Depth = tbDepth,
                PageNumber = tbPn,
                Cookie = tbCookie,
                Simulation = cbSimulation,
                UserAgent = tbUserAgent,
                Timeout = cbTo,
                DirPath = txtPath,
                WidthFrom = tbxWf,
                WidthTo = tbxWt,
                HeightFrom = tbxHf,
                HeightTo = tbxHt,
                SizeFrom = tbxSf,
                SizeTo = tbxSt,
                DownBackgroundCheck = cbxDownBg
            });
        }
    }
}
