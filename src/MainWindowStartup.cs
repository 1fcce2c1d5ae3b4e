/*
 * Creates a StartupContext and starts the main window's two background workers. The first sets the
 * title, waits for the loading tasks and checks for an upgrade; when AppFlags.A19 is set, it also
 * switches to the registered title and reports usage. The second refreshes the status bar count
 * and network speed once a second. Each worker sends its results through ReportProgress, so every
 * control change happens in ProgressChanged, and the progress values 10, 80 and 90 act as message
 * codes, not percentages.
 */
using DwrUtility;
using Tool.Handler;
using Tool.Models;
using Tool.Common;
using DwrUi.Forms;
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Tool.MainForm
{
    internal class MainWindowStartup
    {
        private static string TitleText => MessageTexts2.AppTitle + " V" + AppPaths.Version;

        private static string RegisteredTitleText => TitleText + " " + StatusFormatter.A2();

        internal static void Init(MainForm2 self)
        {
            // Only the constructor's effects are needed; the instance is not kept.
            new StartupContext();
            StartUpgradeCheck(self);
            StartSpeedMonitor(self);
        }

        private static void StartUpgradeCheck(MainForm2 self)
        {
            BackgroundWorker bgw = new BackgroundWorker() { WorkerReportsProgress = true };
            bgw.DoWork += (s, e) =>
            {
                // Reported before the wait so that the title and the work folders appear without
                // waiting for loading.
                bgw.ReportProgress(10);
                // Blocks this worker until every AppFlags.Loading task finishes. A faulted task throws
                // here and ends DoWork.
                Task.WaitAll(AppFlags.Loading);
                if (AppFlags.A19)
                {
                    bgw.ReportProgress(90);
                }

                if (new SiteCrawler().CheckUpdate(out UpgradeInfo info))
                {
                    bgw.ReportProgress(80, info);
                }

                if (AppFlags.A19)
                {
                    new UsageReporter().Report();
                }

            };
            bgw.ProgressChanged += (s, e) =>
            {
                if (e.ProgressPercentage == 10)
                {
                    self.Text = TitleText;
                    Task.Run(() =>
                    {
                        BackgroundInitializer.CreateWorkFolders();
                    });
                }
                if (e.ProgressPercentage == 90)
                {
                    self.Text = RegisteredTitleText;
                }
                // Any report other than 80 hides the label. Reports are handled in the order sent
                // and 80 is sent last, so a found upgrade keeps the label visible.
                if (e.ProgressPercentage == 80)
                {
                    self.lblUpgrade.Text = ResourceMessages.NewVersion;
                    self.lblUpgrade.Visible = true;
                    FormHelper.ShowDialog(self, new UpgradeDialog(true));
                }
                else
                {
                    self.lblUpgrade.Visible = false;
                }
            };
            bgw.RunWorkerAsync();
        }

        private static void StartSpeedMonitor(MainForm2 self)
        {
            BackgroundWorker bgw = new BackgroundWorker() { WorkerReportsProgress = true };
            bgw.DoWork += (s, e) =>
            {
                DwrUtility.Nets.NetSpeed ns = new DwrUtility.Nets.NetSpeed();
                StatusBarModel model = new StatusBarModel() { StatusText = ResourceMessages.ZeroBytes };
                // The loop never exits, so RunWorkerCompleted only runs if DoWork throws. Each
                // report carries its own copy of the model, as the UI reads it later.
                while (true)
                {
                    // Speed is sampled only while both flags hold. Otherwise speed drops to 0 and
                    // the status text keeps its last total, which starts as ZeroBytes.
                    if (AppState.IsRunning && ReceiveGate.Receiving)
                    {
                        model.Speed = ns.GetReceivedSpeed();
                        model.StatusText = CountTracker.Total();
                        bgw.ReportProgress(10, new StatusBarModel { StatusText = model.StatusText, Speed = model.Speed });//更新网速                        
                    }
                    else
                    {
                        model.Speed = 0;
                        bgw.ReportProgress(10, new StatusBarModel { StatusText = model.StatusText, Speed = model.Speed });//恢复默认显示
                    }
                    Thread.Sleep(1000);//1秒更新1次
                }
            };
            bgw.ProgressChanged += (s, e) =>
            {
                StatusBarModel model = ((StatusBarModel)e.UserState);
                // This handler runs on the UI thread, so the status labels can be set directly.
                self.tsslCount.Text = string.Format(ResourceMessages.TotalFormat, model.StatusText);
                self.tsslSpeed.Text = string.Format(ResourceMessages.SpeedFormat, model.Speed);
            };
            bgw.RunWorkerCompleted += (s, e) =>
            {
                self.tsslSpeed.Text = ResourceMessages.NoSpeed;
            };
            bgw.RunWorkerAsync();
        }
    }
}
