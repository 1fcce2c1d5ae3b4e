/*
 * Drives the registration, upgrade, sign-in and clean-data dialogs and checks what each one shows
 * or leaves behind. Some tests run against a local Python server process, and the clean-data test
 * uses real files. StandInServer starts that server on a free port and points AppPaths.Server at
 * it before a test touches a dialog. Its disposal stops the process. Every test body runs inside
 * Ui.Run, which hands it a working folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Tool.Common;
using Tool.Handler;
using Tool.MainForm;
using Tool.Models;
using Xunit;

namespace Tool.Tests
{
    /// <summary>The vendor server's stand-in (stubs/server), started on 127.0.0.1 for one test.</summary>
    internal class StandInServer : IDisposable
    {
        /// <summary>
        /// The python3 process, started in the constructor and killed in Dispose if it is still
        /// running.
        /// </summary>
        private readonly Process process;

        internal StandInServer(string version)
        {
            var port = TestSite.FreePort();
            // The script sits four folders above the test output folder, under stubs/server.
            var script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/server/server.py"));
            process = Process.Start(new ProcessStartInfo("python3", $"\"{script}\" --port {port} --version {version}") { UseShellExecute = false });
            // Set before the wait so program code reads the new address; Dispose leaves it in
            // place, so afterwards it names a closed port.
            AppPaths.Server = $"http://127.0.0.1:{port}/";
            // Waits for the server by connecting until it accepts, at most 100 tries with 50 ms
            // between them, about five seconds; the first accepted connection ends the
            // constructor.
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port)) return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(50);
                }
            }
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
        }
    }

    public class DialogTests
    {
        [Fact]
        public void RegistrationIsRefusedAndLeavesTheProgramUnregistered()
        {
            Ui.Run(dir =>
            {
                using (new StandInServer("1.0.0"))
                {
                    var form = new RegistrationForm();
                    form.Show();
                    Assert.Equal(LicenseChecker.MachineCode(), form.ContentBox.Text);
                    Assert.StartsWith("未注册", form.StatusLabel.Text);
                    // A click with an empty input box must not submit: the box takes focus or
                    // stays empty.
                    form.RegisterButton.PerformClick();
                    Assert.True(form.InputBox.Focused || form.InputBox.Text == "");
                    form.InputBox.Text = "ABCD-1234";
                    form.RegisterButton.PerformClick();
                    // The server's refusal arrives asynchronously, so the status is polled; the
                    // flag A19 must still be false afterwards.
                    Ui.WaitFor(() => form.StatusLabel.Text == "注册失败：注册码无效");
                    Assert.False(AppFlags.A19);
                    form.Close();
                }
            });
        }

        [Fact]
        public void UpgradeCheckTellsANewerVersionTheSameVersionAndNoAnswer()
        {
            Ui.Run(dir =>
            {
                // Opens a fresh dialog, waits until the result text leaves its in-progress
                // wording, then returns that text.
                string Check()
                {
                    var d = new UpgradeDialog(false);
                    d.Show();
                    Ui.WaitFor(() => !d.txtResult.Text.StartsWith("正在"));
                    d.Close();
                    return d.txtResult.Text;
                }
                using (new StandInServer("2.0.0")) Assert.StartsWith("发现新版本 V2.0.0", Check());
                using (new StandInServer(AppPaths.Version)) Assert.StartsWith("已是最新版本", Check());
                // Both servers are disposed by now, so AppPaths.Server still names the last,
                // killed port and the check cannot connect.
                Assert.StartsWith("无法连接", Check());
            });
        }

        [Fact]
        public void SignInIsRefused()
        {
            // Forms are touched on the shared UI thread only, so Mono's WinForms starts there.
            Ui.Run(dir =>
            {
                using (new StandInServer("1.0.0"))
                {
                    Assert.Equal("登录失败：会员服务不可用", UserCenterDialog.SignIn("user", "pass"));
                }
            });
        }

        [Fact]
        public void CleanDataRemovesTemporaryFilesAndCachedFormValues()
        {
            Ui.Run(dir =>
            {
                foreach (var f in new[] { MessageTexts2.InvalidUrlFile, MessageTexts2.ImportFailedFile, MessageTexts2.CookieFile })
                {
                    // The file names may carry folders, so those are created before writing.
                    DwrUtility.ObjectExt.CreateDirByFilePath(dir + f);
                    File.WriteAllText(dir + f, "x");
                }
                CacheStore.Save(new PageRecord(), "1_http://a/");
                var d = new CleanDialog();
                d.Show();
                // A first clean with the cache box off must delete the files but keep the cached
                // record; a second clean with it on removes the record.
                d.cbxCache.Checked = false;
                d.btnClean.PerformClick();
                Assert.False(File.Exists(dir + MessageTexts2.InvalidUrlFile) || File.Exists(dir + MessageTexts2.CookieFile));
                Assert.NotNull(CacheStore.Get<PageRecord>("1_http://a/"));
                d.cbxCache.Checked = true;
                d.btnClean.PerformClick();
                Assert.Null(CacheStore.Get<PageRecord>("1_http://a/"));
                d.Close();
            });
        }
    }
}
