/*
 * Exercises the settings form: its fourteen pages and tree navigation, saving and reloading
 * values, refusal of bad input, a failed write and a reset. Values are saved and reloaded through
 * SharedSettingsHolder and data/AppSettings.json. The second test saves settings first and then
 * runs a site download, so the saved options take effect in the crawl.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tool.Common;
using Tool.MainForm;
using Xunit;

namespace Tool.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Single throws unless exactly one page of type T exists.
        /// </summary>
        private static T Page<T>(SettingsForm f) => f.ConfigControls.OfType<T>().Single();

        [Fact]
        public void SavedOptionsComeBackAndABadValueIsRefusedWithoutSaving()
        {
            Ui.Run(dir =>
            {
                var f = new SettingsForm();
                f.Show();
                Assert.Equal(14, f.ConfigControls.Count);
                // Visits every root node and its direct children; each must show exactly one
                // visible page with the node's name.
                foreach (TreeNode n in f.RootNodes.SelectMany(r => new[] { r }.Concat(r.Nodes.Cast<TreeNode>())))
                {
                    f.ShowConfigControl(n.Name, n.FullPath);
                    Assert.Single(f.ConfigControls.Cast<Control>(), c => c.Visible && c.Name == n.Name);
                }
                Page<FindReplacePage>(f).tbxPairs.Text = "old|new";
                Page<ProxySettingsPage>(f).cbxProxy.SelectedIndex = 0;
                Ui.Get<Button>(f, "btnOk").PerformClick();
                f.Close();
                // OK writes the pairs into the shared current settings.
                Assert.Equal("old|new", SharedSettingsHolder.Current.R1);

                var again = new SettingsForm();
                again.Show();
                Assert.Equal("old|new", Page<FindReplacePage>(again).tbxPairs.Text);
                Page<FindReplacePage>(again).tbxPairs.Text = "x|y";
                // An unbalanced pattern in the cleanup page's tbxReg must block saving.
                var reg = Ui.Get<TextBox>(Page<CleanupRulesPanel>(again), "tbxReg");
                reg.Text = "(unclosed";
                Ui.Get<Button>(again, "btnOk").PerformClick();
                // The refusal switches to the page holding the bad value and focuses it; a new
                // form still reading old|new shows nothing was saved.
                Assert.True(Page<CleanupRulesPanel>(again).Visible);
                Assert.True(reg.Focused);
                again.Close();
                Assert.Equal("old|new", new SettingsForm().ConfigControls.OfType<FindReplacePage>().Single().tbxPairs.Text);

                // A directory placed under the settings file's name makes the write fail; the file
                // is moved back afterwards so later forms load it.
                File.Move(dir + "data/AppSettings.json", dir + "data/saved.json");
                Directory.CreateDirectory(dir + "data/AppSettings.json");
                var unwritable = new SettingsForm();
                unwritable.Show();
                Ui.Get<Button>(unwritable, "btnOk").PerformClick();
                // Exactly one toast owned by this form, carrying the save-failed text.
                Assert.Equal(new[] { SaveMessages.SaveFailed }, Application.OpenForms.OfType<DwrUi.Forms.Toast>().Where(t => t.Owner == unwritable).Select(t => t.Controls[0].Text));
                unwritable.Close();
                Directory.Delete(dir + "data/AppSettings.json");
                File.Move(dir + "data/saved.json", dir + "data/AppSettings.json");

                var port = new SettingsForm();
                port.Show();
                // Proxy choice 1 with a non-numeric port is refused with focus on the port box.
                Page<ProxySettingsPage>(port).cbxProxy.SelectedIndex = 1;
                Page<ProxySettingsPage>(port).tbxHost.Text = "127.0.0.1";
                Page<ProxySettingsPage>(port).tbxPort.Text = "abc";
                Ui.Get<Button>(port, "btnOk").PerformClick();
                Assert.True(Page<ProxySettingsPage>(port).tbxPort.Focused);
                Ui.Get<LinkLabel>(port, "lblReset").Select();
                // The reset handler is private, so it is called by reflection with null sender and
                // arguments; it empties both the page and the shared settings.
                port.GetType().GetMethod("lblReset_LinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(port, new object[] { null, null });
                Assert.Equal("", Page<FindReplacePage>(port).tbxPairs.Text);
                Assert.Equal("", SharedSettingsHolder.Current.R1);
                port.Close();
            });
        }

        [Fact]
        public void FindReplaceExcludedExtensionsAndTheImageSettingChangeADownload()
        {
            Ui.Run(dir =>
            {
                using (var site = new TestSite().Add("/", "<link rel=stylesheet href=/s.css><p>old text</p><a href=/f.zip>z</a><img src=/i.png>").Add("/f.zip", "z").Add("/i.png", new byte[] { 1 })
                    .Add("/s.css", "p{background:url(bg.jpg)}").Add("/bg.jpg", new byte[] { 2 }))
                {
                    var f = new SettingsForm();
                    f.Show();
                    Page<FindReplacePage>(f).tbxPairs.Text = "old|new";
                    Page<ExcludeFilesPage>(f).tbxExts.Text = ".png";
                    // Saved before the download: a find/replace pair, .png as an excluded
                    // extension and the image choice with value "3".
                    Page<ExcludeFilesPage>(f).cbxImg.SelectedValue = "3";
                    Ui.Get<Button>(f, "btnOk").PerformClick();
                    f.Close();
                    var panel = new SiteManagerPanel();
                    // cbIsDownFile is checked so f.zip is fetched into static.
                    SiteDownloadTests.RunJob(panel, panel.tbxUrl, Ui.Get<Button>(panel, "btnStart"), site.Root, dir + "out",
                        step => Ui.Get<CheckBox>(step, "cbIsDownFile").Checked = true);
                    Assert.Contains("<p>new text</p>", File.ReadAllText(dir + "out/index.html"));
                    Assert.True(File.Exists(dir + "out/static/f.zip"));
                    // The excluded .png and the stylesheet's background image are never requested,
                    // while s.css itself is still saved.
                    Assert.DoesNotContain("/i.png", site.Requests);
                    Assert.True(File.Exists(dir + "out/static/s.css"));
                    Assert.DoesNotContain("/bg.jpg", site.Requests);
                }
            });
        }
    }
}
