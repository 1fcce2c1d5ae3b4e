/*
 * A WinForms user control that gathers settings for downloading a whole site, checks them and runs
 * the crawl on a BackgroundWorker. The constructor may first check a decoded token, then passes
 * the input controls and BtnClick to FormBinder.BindForm. BtnClick validates the inputs, builds a
 * DownloadJob through CollectJob and starts Bgw. Bgw_DoWork runs CrawlRunner off the UI thread and
 * forwards its steps as progress, which Bgw_ProgressChanged and Bgw_RunWorkerCompleted show on the
 * UI thread. The static Completed and ElapsedClock carry state from the start of a run to its
 * completion handler, so all instances share them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Tool.Common;
using Tool.Handler;
using Tool.Models;
using Tool.Service;
using JWT;
using DwrUtility;

namespace Tool.MainForm
{
    [ToolboxItem(false)]
    internal class SiteDownloadControl : UserControl
    {
        private const ActionMode Mode = ActionMode.SiteDownload;

        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private TextBox tbDomain;
        private Label label2;
        private TextBox tbExpUrl;
        private Label label3;
        private TextBox tbCookie;
        private CheckBox cbIsDownFile;
        private Label label5;
        private TextBox tbUserAgent;
        private Button btnDownload;
        private BackgroundWorker Bgw;
        private TextBox txtMsg;
        private GroupBox 下载;
        private Button bntBack;
        private ComboBox cbSimulation;
        private Label label6;
        private TextBox tbUrl;
        private ComboBox cbEncoding;
        private Label label7;
        private ProgressBar progressBar1;
        private Label lbTime;
        private CheckBox cbToOutSite;
        private Label label4;
        private TextBox tbInclude;
        private Label label8;
        private TextBox tbDepth;
        private TextBox tbPn;
        private Label label9;
        private Label label10;
        private ComboBox cbCds;
        private Label label11;
        private ComboBox cbSt;
        private GroupBox groupBox2;
        private Label label12;
        private ComboBox cbTo;
        private Label label13;
        private Button btnCu;
        private Label label15;
        private TextBox txtPath;
        private Button btnFoeld;

        /// <summary>
        /// Set only when BtnClick starts a run; Bgw_RunWorkerCompleted calls Stop on it, so it
        /// relies on that start having happened first.
        /// </summary>
        private static ElapsedTimer ElapsedClock { get; set; }

        /// <summary>
        /// Reset to false by the constructor, set by Bgw_DoWork from CrawlRunner.Run's result, and
        /// read by Bgw_RunWorkerCompleted to choose between the done message and the unfinished
        /// one.
        /// </summary>
        private static bool Completed { get; set; }

        internal SiteDownloadControl(string url)
        {
            InitializeComponent();

            // If either check below returns early, tbUrl stays empty and BindForm is never called
            // for this instance.
            if (AppFlags.A19)
            {
                if (AppFlags.A15)
                {
                    (LogTags.Pg).Log();
                    return;
                }

                var ck = new ClaimsToken { McId = AppFlags.A7, Ticks = AppFlags.A11 };
                var b16 = AppFlags.A8;
                // Sorting by p.Id.ToSqlGuid() makes the fixed indexes below pick items by that
                // order, not by the order A9 holds them in.
                var ma = AppFlags.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                var miss = ma[IndexConstants.T].A;
                var token = b16[IndexConstants.Y + IndexConstants.P] + ma[IndexConstants.O].B;
                var tkRes = new JwtDecoder(new JsonSerializerAdapter(), new Base64UrlEncoder())
                    .GetModel<TokenPayload>(miss, token);

                // Both must hold to go on: the payload's McId equals A7, and its End is later than
                // A11.
                if (tkRes.McId != ck.McId || tkRes.End <= ck.Ticks)
                {
                    (LogTags.Gc).Log();
                    return;
                }
            }

            tbUrl.Text = url;
            Completed = false;

            // The same controls go to CollectJob later, but without the buttons, back panel
            // factory and DownloadAction.
            FormBinder.BindForm(Mode, new CrawlerSettings(this, tbUrl)
            {
                BtnBack = bntBack, CreateDetailPanel = () => new SiteManagerPanel(), Domain = tbDomain, Include = tbInclude,
                ExpUrl = tbExpUrl, Depth = tbDepth, PageNumber = tbPn, CrawlScope = cbCds, StartType = cbSt, Cookie = tbCookie,
                Simulation = cbSimulation, UserAgent = tbUserAgent, Encoding = cbEncoding,
                ToOutSite = cbToOutSite, IsDownFile = cbIsDownFile, Timeout = cbTo, DirPath = txtPath,
                BtnCookie = btnCu, BtnFolder = btnFoeld, BtnDownload = btnDownload, DownloadAction = BtnClick
            });
        }

        /// <summary>
        /// Checks run in a fixed order; each failure focuses the control at fault and returns
        /// without starting anything.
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

            // Any exception from CreateDirectory, such as a bad path or denied access, is reported
            // as a message instead of being thrown.
            if (Directory.Exists(dir) == false)
            {
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch (Exception)
                {
                    FormHelper.Message(ParentForm, SaveMessages.SaveDirNotCreated, 1000);
                    txtPath.Focus();
                    return;
                }
            }

            // The button text doubles as run state: text StartDownload starts a run; any other text asks the
            // running job to stop through AppPaths.StopRequested.
            if (btnDownload.Text == ConfigTexts.StartDownload)
            {
                // Unless the SameAsSite choice is selected, the text must name an encoding the runtime
                // knows; GetEncoding throws otherwise.
                if (cbEncoding.Text != ConfigTexts.SameAsSite)
                {
                    try
                    {
                        Encoding.GetEncoding(cbEncoding.Text);
                    }
                    catch (Exception)
                    {
                        cbEncoding.Focus();
                        return;
                    }
                }

                // An empty domain is filled with the host of tbUrl, and the method returns, so a
                // second click is needed to start.
                if (string.IsNullOrWhiteSpace(tbDomain.Text))
                {
                    var uriHsp = new Uri(tbUrl.Text.Trim());
                    tbDomain.Text = uriHsp.Host;
                    tbDomain.Focus();
                    return;
                }

                try
                {
                    // Text that is not an integer, or too large for int, throws and is caught
                    // below; "0" or "-2" parse but are rejected by the check.
                    if (int.Parse(tbDepth.Text.Trim()) <= 0)
                    {
                        tbDepth.Focus();
                        return;
                    }
                }
                catch (Exception)
                {
                    tbDepth.Focus();
                    return;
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
                    // The timeout only has to parse; on failure the combo is reset to
                    // AppConfig.DefaultTimeout and the click ends.
                    int.Parse(cbTo.Text);
                }
                catch (Exception)
                {
                    cbTo.Text = AppConfig.DefaultTimeout;
                    cbTo.Focus();
                    return;
                }

                // The job is collected only after every check passes; its SaveDir and Mode are
                // stored in AppFlags before the worker starts.
                var rs = CollectJob();
                AppFlags.SaveDir = rs.SaveDir;
                AppFlags.RunningMode = rs.Mode;
                Bgw.RunWorkerAsync(rs);
                btnDownload.Text = ConfigTexts.StopDownload;
                btnDownload.Font = new Font(FontFamily.GenericSansSerif, 10.5f);
                bntBack.Enabled = false;
                ElapsedClock = new ElapsedTimer(lbTime);
                // FirstOrDefault passes null when rs.Urls is empty.
                new SiteCrawler().ReportUsage(rs.Urls.FirstOrDefault(), (int)Mode);
            }
            else
            {
                // Stopping is cooperative: the flag is set and the button disabled until the run
                // ends.
                AppPaths.StopRequested = true;
                btnDownload.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on a worker thread. Prepare comes before the crawl, and Finish runs after it even
        /// when CrawlRunner.Run throws.
        /// </summary>
        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            AppState.Run(p =>
            {
                var rst = (DownloadJob)p.Argument;
                JobPreparer.Prepare(rst);
                try
                {
                    // An exception is logged and swallowed, leaving Completed as it was, so completion
                    // reports failure rather than crashing.
                    Completed = CrawlRunner.Run(rst.Urls, (msg, step) =>
                    {
                        // The step is sent as ProgressPercentage, so Bgw_ProgressChanged receives
                        // step numbers, not percentages.
                        Bgw.ReportProgress(step, msg.Message);
                    });
                }
                catch (Exception ex)
                {
                    (LogTags.DownloadError).Log(ex);
                }

                CrawlRunner.Finish(rst);
            }, e, Mode);
        }

        private void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int i = e.ProgressPercentage;
            // Step 0 gives 0 and step n gives n*20-10: step 1 gives 10, step 3 gives 50, step 5
            // gives 90; only steps 0 to 5 fit the bar's 0 to 100 range.
            progressBar1.Value = i == 0 ? 0 : i * 20 - 10;
            txtMsg.Text = e.UserState.ToString();

            // From step 2 on, the stop button is disabled, so a stop can only be requested during
            // steps 0 and 1.
            if (i >= 2)
            {
                btnDownload.Enabled = false;
            }
        }

        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The download button stays disabled after any run; only the back button is enabled
            // again.
            btnDownload.Enabled = false;
            bntBack.Enabled = true;
            progressBar1.Value = 100;

            ElapsedClock.Stop();
            // The run state is reset before the folder is opened, since a host that cannot open it throws.
            Cleanup.Reset();

            if (Completed)
            {
                // DownloadDone must contain at least one '|', or st[1] is out of range.
                var st = ConfigTexts.DownloadDone.Split('|');
                var directoryPath = MessageTexts.GetSaveDirPath();

                txtMsg.Text = st[0] + Environment.NewLine + st[1] + directoryPath;

                if (Directory.Exists(directoryPath))
                {
                    // Starting a directory path opens it in the shell; the index page is then
                    // opened too when it exists in that folder.
                    Process.Start(directoryPath);
                    if (File.Exists(directoryPath + "/" + ArgTexts.IndexPage))
                    {
                        Process.Start(directoryPath + "/" + ArgTexts.IndexPage);
                    }
                }
            }
            else
            {
                txtMsg.Text = SaveMessages.DownloadUnfinished;
            }

        }

        /// <summary>
        /// Reads the validated controls into a DownloadJob; BtnClick calls it only after all its
        /// checks pass.
        /// </summary>
        private DownloadJob CollectJob()
        {
            return FormBinder.CollectSettings(Mode, new CrawlerSettings(this, tbUrl)
            {
                Domain = tbDomain, Include = tbInclude, ExpUrl = tbExpUrl, Depth = tbDepth, PageNumber = tbPn,
                CrawlScope = cbCds, StartType = cbSt, Cookie = tbCookie, Simulation = cbSimulation, UserAgent = tbUserAgent,
                Encoding = cbEncoding, ToOutSite = cbToOutSite, IsDownFile = cbIsDownFile, Timeout = cbTo, DirPath = txtPath
            });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tbUrl, tbDepth and tbPn are read-only, with depth and page limits preset to 3 and 500.
        /// Bgw gets WorkerReportsProgress set to true, which its ReportProgress calls need, and its
        /// three handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.btnFoeld = new Button();
            this.label15 = new Label();
            this.txtPath = new TextBox();
            this.label12 = new Label();
            this.label11 = new Label();
            this.cbSt = new ComboBox();
            this.cbTo = new ComboBox();
            this.label10 = new Label();
            this.cbCds = new ComboBox();
            this.label13 = new Label();
            this.tbPn = new TextBox();
            this.label9 = new Label();
            this.tbDepth = new TextBox();
            this.label8 = new Label();
            this.label7 = new Label();
            this.cbEncoding = new ComboBox();
            this.label4 = new Label();
            this.tbInclude = new TextBox();
            this.cbToOutSite = new CheckBox();
            this.label6 = new Label();
            this.tbUrl = new TextBox();
            this.cbIsDownFile = new CheckBox();
            this.label2 = new Label();
            this.tbExpUrl = new TextBox();
            this.label1 = new Label();
            this.tbDomain = new TextBox();
            this.cbSimulation = new ComboBox();
            this.label5 = new Label();
            this.tbUserAgent = new TextBox();
            this.label3 = new Label();
            this.tbCookie = new TextBox();
            this.btnDownload = new Button();
            this.Bgw = new BackgroundWorker();
            this.txtMsg = new TextBox();
            this.下载 = new GroupBox();
            this.lbTime = new Label();
            this.progressBar1 = new ProgressBar();
            this.bntBack = new Button();
            this.groupBox2 = new GroupBox();
            this.btnCu = new Button();
            this.groupBox1.SuspendLayout();
            this.下载.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnFoeld);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtPath);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.cbSt);
            this.groupBox1.Controls.Add(this.cbTo);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.cbCds);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tbPn);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.tbDepth);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cbEncoding);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbInclude);
            this.groupBox1.Controls.Add(this.cbToOutSite);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbUrl);
            this.groupBox1.Controls.Add(this.cbIsDownFile);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbExpUrl);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbDomain);
            this.groupBox1.Location = new Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(769, 242);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "整站下载";
            // 
            // btnFoeld
            // 
            this.btnFoeld.Font = new Font("宋体", 9F);
            this.btnFoeld.Location = new Point(704, 139);
            this.btnFoeld.Name = "btnFoeld";
            this.btnFoeld.Size = new Size(40, 25);
            this.btnFoeld.TabIndex = 50;
            this.btnFoeld.Text = "选择";
            this.btnFoeld.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(25, 145);
            this.label15.Name = "label15";
            this.label15.Size = new Size(53, 12);
            this.label15.TabIndex = 125;
            this.label15.Text = "保存地址";
            // 
            // txtPath
            // 
            this.txtPath.Location = new Point(84, 142);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(614, 21);
            this.txtPath.TabIndex = 40;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(559, 201);
            this.label12.Name = "label12";
            this.label12.Size = new Size(17, 12);
            this.label12.TabIndex = 124;
            this.label12.Text = "秒";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(166, 202);
            this.label11.Name = "label11";
            this.label11.Size = new Size(53, 12);
            this.label11.TabIndex = 98;
            this.label11.Text = "文件结构";
            // 
            // cbSt
            // 
            this.cbSt.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSt.FormattingEnabled = true;
            this.cbSt.Location = new Point(225, 198);
            this.cbSt.Name = "cbSt";
            this.cbSt.Size = new Size(130, 20);
            this.cbSt.TabIndex = 90;
            // 
            // cbTo
            // 
            this.cbTo.FormattingEnabled = true;
            this.cbTo.Location = new Point(483, 197);
            this.cbTo.Name = "cbTo";
            this.cbTo.Size = new Size(70, 20);
            this.cbTo.TabIndex = 110;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(166, 174);
            this.label10.Name = "label10";
            this.label10.Size = new Size(53, 12);
            this.label10.TabIndex = 96;
            this.label10.Text = "页面结构";
            // 
            // cbCds
            // 
            this.cbCds.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCds.FormattingEnabled = true;
            this.cbCds.Location = new Point(225, 170);
            this.cbCds.Name = "cbCds";
            this.cbCds.Size = new Size(130, 20);
            this.cbCds.TabIndex = 80;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(424, 201);
            this.label13.Name = "label13";
            this.label13.Size = new Size(53, 12);
            this.label13.TabIndex = 122;
            this.label13.Text = "下载超时";
            // 
            // tbPn
            // 
            this.tbPn.Location = new Point(84, 198);
            this.tbPn.Name = "tbPn";
            this.tbPn.ReadOnly = true;
            this.tbPn.Size = new Size(45, 21);
            this.tbPn.TabIndex = 70;
            this.tbPn.Text = "500";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(25, 202);
            this.label9.Name = "label9";
            this.label9.Size = new Size(53, 12);
            this.label9.TabIndex = 93;
            this.label9.Text = "最多页面";
            // 
            // tbDepth
            // 
            this.tbDepth.Location = new Point(84, 170);
            this.tbDepth.Name = "tbDepth";
            this.tbDepth.ReadOnly = true;
            this.tbDepth.Size = new Size(45, 21);
            this.tbDepth.TabIndex = 60;
            this.tbDepth.Text = "3";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(25, 174);
            this.label8.Name = "label8";
            this.label8.Size = new Size(53, 12);
            this.label8.TabIndex = 91;
            this.label8.Text = "最大深度";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(424, 173);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "编码改成";
            // 
            // cbEncoding
            // 
            this.cbEncoding.FormattingEnabled = true;
            this.cbEncoding.Location = new Point(483, 169);
            this.cbEncoding.Name = "cbEncoding";
            this.cbEncoding.Size = new Size(93, 20);
            this.cbEncoding.TabIndex = 100;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(25, 90);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "链接包含";
            // 
            // tbInclude
            // 
            this.tbInclude.Location = new Point(84, 87);
            this.tbInclude.Name = "tbInclude";
            this.tbInclude.Size = new Size(660, 21);
            this.tbInclude.TabIndex = 20;
            // 
            // cbToOutSite
            // 
            this.cbToOutSite.AutoSize = true;
            this.cbToOutSite.Location = new Point(636, 171);
            this.cbToOutSite.Name = "cbToOutSite";
            this.cbToOutSite.Size = new Size(108, 16);
            this.cbToOutSite.TabIndex = 120;
            this.cbToOutSite.Text = "保留站外超链接";
            this.cbToOutSite.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(25, 34);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "下载网站";
            // 
            // tbUrl
            // 
            this.tbUrl.Location = new Point(84, 31);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.ReadOnly = true;
            this.tbUrl.Size = new Size(660, 21);
            this.tbUrl.TabIndex = 0;
            // 
            // cbIsDownFile
            // 
            this.cbIsDownFile.AutoSize = true;
            this.cbIsDownFile.Location = new Point(636, 199);
            this.cbIsDownFile.Name = "cbIsDownFile";
            this.cbIsDownFile.Size = new Size(108, 16);
            this.cbIsDownFile.TabIndex = 130;
            this.cbIsDownFile.Text = "下载超链接附件";
            this.cbIsDownFile.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(25, 118);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "排除目录";
            // 
            // tbExpUrl
            // 
            this.tbExpUrl.Location = new Point(84, 115);
            this.tbExpUrl.Name = "tbExpUrl";
            this.tbExpUrl.Size = new Size(660, 21);
            this.tbExpUrl.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(25, 61);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "域名限制";
            // 
            // tbDomain
            // 
            this.tbDomain.Location = new Point(84, 58);
            this.tbDomain.Name = "tbDomain";
            this.tbDomain.Size = new Size(660, 21);
            this.tbDomain.TabIndex = 10;
            // 
            // cbSimulation
            // 
            this.cbSimulation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSimulation.FormattingEnabled = true;
            this.cbSimulation.Location = new Point(103, 64);
            this.cbSimulation.Name = "cbSimulation";
            this.cbSimulation.Size = new Size(111, 20);
            this.cbSimulation.TabIndex = 170;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(25, 67);
            this.label5.Name = "label5";
            this.label5.Size = new Size(59, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "UserAgent";
            // 
            // tbUserAgent
            // 
            this.tbUserAgent.Location = new Point(220, 64);
            this.tbUserAgent.Name = "tbUserAgent";
            this.tbUserAgent.Size = new Size(523, 21);
            this.tbUserAgent.TabIndex = 180;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(25, 36);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "Cookie";
            // 
            // tbCookie
            // 
            this.tbCookie.Location = new Point(103, 32);
            this.tbCookie.Name = "tbCookie";
            this.tbCookie.Size = new Size(420, 21);
            this.tbCookie.TabIndex = 160;
            // 
            // btnDownload
            // 
            this.btnDownload.Font = new Font("宋体", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnDownload.Location = new Point(593, 19);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new Size(150, 30);
            this.btnDownload.TabIndex = 200;
            this.btnDownload.Text = "开始下载";
            this.btnDownload.UseVisualStyleBackColor = true;
            // 
            // Bgw
            // 
            this.Bgw.WorkerReportsProgress = true;
            this.Bgw.DoWork += new DoWorkEventHandler(this.Bgw_DoWork);
            this.Bgw.ProgressChanged += new ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            this.Bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            // 
            // txtMsg
            // 
            this.txtMsg.Location = new Point(27, 76);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.Size = new Size(716, 60);
            this.txtMsg.TabIndex = 1;
            // 
            // 下载
            // 
            this.下载.Controls.Add(this.lbTime);
            this.下载.Controls.Add(this.progressBar1);
            this.下载.Controls.Add(this.bntBack);
            this.下载.Controls.Add(this.btnDownload);
            this.下载.Controls.Add(this.txtMsg);
            this.下载.Location = new Point(4, 368);
            this.下载.Name = "下载";
            this.下载.Size = new Size(768, 149);
            this.下载.TabIndex = 2;
            this.下载.TabStop = false;
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new Point(360, 37);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new Size(53, 12);
            this.lbTime.TabIndex = 4;
            this.lbTime.Text = "00:00:00";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(27, 55);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(716, 15);
            this.progressBar1.TabIndex = 3;
            // 
            // bntBack
            // 
            this.bntBack.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntBack.Location = new Point(27, 19);
            this.bntBack.Name = "bntBack";
            this.bntBack.Size = new Size(150, 30);
            this.bntBack.TabIndex = 190;
            this.bntBack.Text = "返回上一步";
            this.bntBack.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCu);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.tbCookie);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.tbUserAgent);
            this.groupBox2.Controls.Add(this.cbSimulation);
            this.groupBox2.Location = new Point(4, 252);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(768, 110);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // btnCu
            // 
            this.btnCu.Location = new Point(529, 28);
            this.btnCu.Name = "btnCu";
            this.btnCu.Size = new Size(214, 26);
            this.btnCu.TabIndex = 150;
            this.btnCu.Text = "从浏览器中获取Cookie和UserAgent";
            this.btnCu.UseVisualStyleBackColor = true;
            // 
            // SiteDownloadControl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.下载);
            this.Controls.Add(this.groupBox1);
            this.Name = "Setting";
            this.Size = new Size(776, 520);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.下载.ResumeLayout(false);
            this.下载.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
