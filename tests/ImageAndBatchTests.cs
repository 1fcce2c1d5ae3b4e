/*
 * Checks image downloading and image filters, then the two batch panels that save a list of pages
 * or a list of whole sites. The download tests use TestSite servers and RunJob from
 * SiteDownloadTests. Saved and Files list what a job wrote, sorted, so results can be compared as
 * fixed arrays or strings. The range test builds a Crawler directly and calls InRange on generated
 * PNG bytes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tool.Handler;
using Tool.MainForm;
using Tool.Models;
using Xunit;

namespace Tool.Tests
{
    public class ImageAndBatchTests
    {
        /// <summary>
        /// Returns PNG bytes of a w by h image filled with one colour; the duplicate test serves
        /// one such array under two paths.
        /// </summary>
        internal static byte[] Png(int w, int h, Color c)
        {
            using (var bmp = new Bitmap(w, h))
            using (var ms = new MemoryStream())
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(c);
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// File names directly in dir, without subfolders, sorted.
        /// </summary>
        private static string[] Saved(string dir) => Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(p => p).ToArray();

        [Fact]
        public void SiteImagesAreSavedOnceWithCssBackgroundsWhenChosen()
        {
            Ui.Run(dir =>
            {
                using (var site = new TestSite())
                {
                    var red = Png(40, 30, Color.Red);
                    // /a.png and /copy.png serve the same bytes, so only one of them is expected
                    // on disk; bg.png is reachable only through the stylesheet.
                    site.Add("/", "<link rel=stylesheet href=/s.css><img src=/a.png><img src=/copy.png><a href=/p2.html>2</a>")
                        .Add("/p2.html", "<img src=/a.png><img src=/b.png>")
                        .Add("/s.css", ".x{background:url(bg.png)}")
                        .Add("/a.png", red).Add("/copy.png", red).Add("/b.png", Png(20, 20, Color.Blue)).Add("/bg.png", Png(5, 5, Color.Green));
                    SiteDownloadTests.RunJob(new SiteImagePanel(), site.Root, dir + "with");
                    Assert.Equal(new[] { "a.png", "b.png", "bg.png" }, Saved(dir + "with"));
                    // The second run unchecks cbxDownBg in the step control, so the CSS background
                    // is left out.
                    SiteDownloadTests.RunJob(new SiteImagePanel(), site.Root, dir + "without", step => Ui.Get<CheckBox>(step, "cbxDownBg").Checked = false);
                    Assert.Equal(new[] { "a.png", "b.png" }, Saved(dir + "without"));
                }
            });
        }

        [Fact]
        public void ImageRangesKeepBoundsAndTreatZeroUpperBoundAsNone()
        {
            var img = Png(40, 30, Color.Red);
            // The Crawler gets no settings and a callback that ignores messages; only the record's
            // bounds matter to InRange.
            bool In(PageRecord r) => new Crawler(r, null, (m, s) => { }).InRange(img);
            Assert.True(In(new PageRecord()));
            // Bounds are inclusive: width 40 within 40..40 passes, height 30 meets HeightFrom 30,
            // and a HeightTo of -1 adds no upper limit.
            Assert.True(In(new PageRecord { WidthFrom = 40, WidthTo = 40, HeightFrom = 30, HeightTo = -1 }));
            // WidthFrom 41 exceeds the 40-pixel width, HeightTo 29 is under the 30-pixel height,
            // and SizeFrom 100 rejects this small file.
            Assert.False(In(new PageRecord { WidthFrom = 41 }));
            Assert.False(In(new PageRecord { HeightTo = 29 }));
            Assert.False(In(new PageRecord { SizeFrom = 100 }));
        }
    }
}

namespace Tool.Tests
{
    public class BatchTests
    {
        /// <summary>
        /// /deep.html is linked from p1 but never listed, so a request for it would mean the batch
        /// followed links.
        /// </summary>
        private static TestSite Pages() => new TestSite()
            .Add("/p1.html", "<img src=/i.png><a href=/deep.html>d</a>").Add("/d/p2.html", "<img src=/i.png>").Add("/p3.html", "three")
            .Add("/i.png", new byte[] { 1 }).Add("/deep.html", "deep");

        /// <summary>
        /// Paths relative to dir, found at any depth, sorted and joined by commas.
        /// </summary>
        private static string Files(string dir) =>
            string.Join(",", Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(p => p.Substring(dir.Length + 1)).OrderBy(p => p));

        [Fact]
        public void PageListSavesEachPageWithItsFilesAsTheBatchModeSays()
        {
            Ui.Run(dir =>
            {
                using (var site = Pages())
                {
                    // The list holds a blank line between the first two URLs, which must be
                    // skipped.
                    var list = $"{site.Root}p1.html\r\n\r\n{site.Root}d/p2.html\r\n{site.Root}p3.html";
                    SiteDownloadTests.RunJob(new PageBatchPanel(), list, dir + "paths");
                    // In the default mode pages keep their URL paths, and the shared i.png is
                    // saved once.
                    Assert.Equal("d/p2.html,i.png,p1.html,p3.html", Files(dir + "paths"));
                    // Mode index 2 puts each page in its own folder, named after the host and its
                    // place in the list, and saves it as index.html beside its files.
                    SiteDownloadTests.RunJob(new PageBatchPanel(), list, dir + "own", step => Ui.Get<ComboBox>(step, "cbBat").SelectedIndex = 2);
                    Assert.Equal("127.0.0.1_1/i.png,127.0.0.1_1/index.html,127.0.0.1_2/i.png,127.0.0.1_2/index.html,127.0.0.1_3/index.html", Files(dir + "own"));
                    Assert.DoesNotContain("/deep.html", site.Requests);
                }
            });
        }

        [Fact]
        public void SiteListCrawlsEachSiteIntoItsOwnFolder()
        {
            Ui.Run(dir =>
            {
                using (var a = new TestSite().Add("/", "<a href=/x.html>x</a>").Add("/x.html", "x"))
                using (var b = new TestSite().Add("/", "<a href=/y.html>y</a>").Add("/y.html", "y"))
                {
                    SiteDownloadTests.RunJob(new SiteBatchPanel(), a.Root + "\r\n" + b.Root, dir + "sites");
                    var fa = new System.Uri(a.Root).Authority.Replace(":", "_");
                    var fb = new System.Uri(b.Root).Authority.Replace(":", "_");
                    Assert.Equal(string.Join(",", new[] { $"{fa}/index.html", $"{fa}/x.html", $"{fb}/index.html", $"{fb}/y.html" }.OrderBy(p => p)), Files(dir + "sites"));
                }
            });
        }

        [Fact]
        public void UrlListDropsBlankLinesAndRefusesNonHttpLines()
        {
            Ui.Run(dir =>
            {
                var panel = new PageBatchPanel();
                var form = Ui.Host(panel);
                Ui.WaitFor(() => panel.btnStart.Enabled);
                panel.InputBox.Text = "http://127.0.0.1/a\r\n\r\nftp://127.0.0.1/b";
                // The bad lines are shown in a file, which this host cannot open.
                Assert.Throws<System.ComponentModel.Win32Exception>(() => panel.btnStart.PerformClick());
                // Refused input keeps the panel on its first step, and the refused line is written
                // to the temp file.
                Assert.Same(panel.groupBox1, panel.Controls[0]);
                Assert.Equal("ftp://127.0.0.1/b", File.ReadAllText(dir + "temp/无效网址.txt"));
                panel.InputBox.Text = "http://127.0.0.1/a\r\n\r\nhttp://127.0.0.1/b";
                panel.btnStart.PerformClick();
                // Valid input replaces the first step with a JobControl whose URL box holds the
                // lines joined by \n, without the blank one.
                Assert.IsType<JobControl>(panel.Controls[0]);
                Assert.Equal("http://127.0.0.1/a\nhttp://127.0.0.1/b", Ui.Get<TextBoxBase>(panel.Controls[0], "tbUrl").Text);
                form.Close();
            });
        }
    }
}
