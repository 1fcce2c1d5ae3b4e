/*
 * Drives the main window and the site image panel through Ui.Run, on the shared UI thread and in a
 * fresh work folder. The first test checks that the window opens on the site manager mode and that
 * a second window reopens the mode chosen in the first. It then checks that a state file that
 * can't be read brings back the first mode, and that cancelling the exit prompt during a job keeps
 * the window open. The second test checks that Enter on the first step validates the URL.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tool.MainForm;
using Xunit;

namespace Tool.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensOnFirstModeAndRestoresTheChosenMode()
        {
            Ui.Run(dir =>
            {
                var first = new MainForm2();
                var panel = Ui.Get<Panel>(first, "panel1");
                Assert.IsType<SiteManagerPanel>(panel.Controls[0]);
                first.menuSiteImage.PerformClick();
                // Single() also proves the old panel was removed, not just covered by the new one.
                Assert.IsType<SiteImagePanel>(panel.Controls.Cast<Control>().Single());
                first.Dispose();

                var second = new MainForm2();
                Assert.IsType<SiteImagePanel>(Ui.Get<Panel>(second, "panel1").Controls[0]);
                second.Dispose();

                // dir ends in "/", so plain concatenation gives a valid path.
                System.IO.File.WriteAllText(dir + "data/state.dat", "not encrypted");
                var third = new MainForm2();
                Assert.IsType<SiteManagerPanel>(Ui.Get<Panel>(third, "panel1").Controls[0]);
                third.Dispose();

                // Exit during a job, OK, then Cancel in the window's own closing prompt: it stays.
                var running = new MainForm2();
                running.Show();
                Tool.Common.AppState.Run(e => { }, null, Tool.Models.ActionMode.Main);
                var answers = new System.Collections.Generic.Queue<DialogResult>(new[] { DialogResult.OK, DialogResult.Cancel });
                var timer = new Timer { Interval = 50 };
                // PerformClick blocks inside modal message boxes, and the timer still ticks there.
                // Each tick gives the next queued answer, OK and then Cancel, to a message box
                // that has no answer yet.
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None);
                    if (box != null && answers.Count > 0) box.DialogResult = answers.Dequeue();
                };
                timer.Start();
                Ui.Get<ToolStripMenuItem>(running, "rmExit").PerformClick();
                timer.Dispose();
                Tool.Common.AppState.Stop();
                // An empty queue shows that both prompts appeared.
                Assert.Empty(answers);
                Assert.False(running.IsDisposed);
                running.Dispose();
            });
        }

        [Fact]
        public void EnterOnAFirstStepChecksTheUrlAsNextDoes()
        {
            Ui.Run(dir =>
            {
                var panel = new SiteImagePanel();
                var form = Ui.Host(panel);
                Ui.WaitFor(() => panel.btnStart.Enabled);
                panel.InputBox.Text = "abc";
                // OnKeyUp is protected, so reflection raises the key event as a real Enter would.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel.InputBox, new object[] { new KeyEventArgs(Keys.Enter) });
                // groupBox1 still first means the panel stayed on its first step.
                Assert.Same(panel.groupBox1, panel.Controls[0]);
                Assert.Contains(Application.OpenForms.OfType<DwrUi.Forms.Toast>(), t => t.Controls[0].Text == Tool.Common.SaveMessages.UrlNeedsScheme);
                form.Close();
            });
        }
    }
}
