/*
 * Runs the site URL list, dead-link report and file list panels through RunJob against a small
 * TestSite, then reads the files each one writes. ExtractLinkPanel is run over files on disk
 * instead.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tool.MainForm;
using Xunit;

namespace Tool.Tests
{
    public class SeoAndFileTests
    {
        /// <summary>
        /// The root links a missing page and a working image; a.html links a missing image, the
        /// root and itself.
        /// </summary>
        private static TestSite Site() => new TestSite()
            .Add("/", "<a href=/a.html>a</a><a href=/gone.html>gone</a><img src=/ok.png>")
            .Add("/a.html", "<img src=/missing.png><a href=/>home</a><a href=/a.html>self</a>")
            .Add("/ok.png", new byte[] { 1 });

        [Fact]
        public void SiteUrlListHoldsEachFoundPageOnce()
        {
            Ui.Run(dir =>
            {
                using (var site = Site())
                {
                    SiteDownloadTests.RunJob(new GenerateLinkPanel(), site.Root, dir + "urls");
                    var lines = File.ReadAllLines(Directory.GetFiles(dir + "urls").Single());
                    // Each page appears once, in crawl order; the 404 page and the repeat links to
                    // the root and to a.html add nothing.
                    Assert.Equal(new[] { site.Root, site.Root + "a.html" }, lines);
                }
            });
        }

        [Fact]
        public void DeadLinkReportNamesMissingPageAndImageWithTheirPages()
        {
            Ui.Run(dir =>
            {
                using (var site = Site())
                {
                    SiteDownloadTests.RunJob(new DealLinkPanel(), site.Root, dir + "dead");
                    var lines = File.ReadAllLines(Directory.GetFiles(dir + "dead").Single()).OrderBy(p => p).ToArray();
                    // Each line is the status, the broken URL and the page that linked it,
                    // tab-separated; the lines are sorted before comparing.
                    Assert.Equal(new[] { $"404\t{site.Root}gone.html\t{site.Root}", $"404\t{site.Root}missing.png\t{site.Root}a.html" }, lines);
                }
            });
        }

        [Fact]
        public void FileListKeepsEachFileUnderItsNameAndGoesOnAfterAFailure()
        {
            Ui.Run(dir =>
            {
                using (var site = new TestSite().Add("/x/f.zip", new byte[] { 1 }).Add("/y/f.zip", new byte[] { 2 }).Add("/g.js", "js"))
                {
                    var step = SiteDownloadTests.RunJob(new DownloadFilePanel(), $"{site.Root}x/f.zip\r\n{site.Root}none.txt\r\n{site.Root}y/f.zip\r\n{site.Root}g.js", dir + "files");
                    // Two files are named f.zip: the second in the list is saved as f(1).zip, as
                    // its byte 2 shows.
                    Assert.Equal(new[] { "f(1).zip", "f.zip", "g.js" }, Directory.GetFiles(dir + "files").Select(Path.GetFileName).OrderBy(p => p));
                    Assert.Equal(new byte[] { 2 }, File.ReadAllBytes(dir + "files/f(1).zip"));
                    // The 404 for none.txt is reported in txtMsg, and the list goes on to the
                    // later files.
                    Assert.Contains("404\t" + site.Root + "none.txt", Ui.Get<TextBox>(step, "txtMsg").Text);
                }
            });
        }

        [Fact]
        public void ExtractLinksFindsMatchingLinksOnceAndWritesThem()
        {
            Ui.Run(dir =>
            {
                var src = Directory.CreateDirectory(dir + "pages").FullName;
                File.WriteAllText(Path.Combine(src, "a.html"), "<img src=\"/i/a.jpg\"><link href='s.css'><a href=\"/p.html\">p</a>");
                Directory.CreateDirectory(Path.Combine(src, "sub"));
                File.WriteAllText(Path.Combine(src, "sub/b.css"), "x{background:url(../i/a.jpg)} @import \"t.css\";");
                File.WriteAllText(Path.Combine(src, "sub/c.js"), "var u='http://h.test/z.jpg';");
                File.WriteAllText(Path.Combine(src, "d.txt"), "<img src=\"/skip.jpg\">");
                var panel = new ExtractLinkPanel();
                var form = Ui.Host(panel);
                var search = Ui.Get<Button>(panel, "tbnSearch");
                // A search with no folder set must end at once with the button enabled.
                search.PerformClick();
                Assert.True(search.Enabled);
                Ui.Get<TextBox>(panel, "txtPath").Text = src;
                Ui.Get<TextBox>(panel, "txtLink").Text = ".jpg|.css";
                // HTML, CSS and JS files are searched and others are not, so d.txt and its
                // /skip.jpg are left out.
                Ui.Get<CheckBox>(panel, "cbxHtml").Checked = Ui.Get<CheckBox>(panel, "cbxCss").Checked = Ui.Get<CheckBox>(panel, "cbxJs").Checked = true;
                Ui.Get<CheckBox>(panel, "cbxOther").Checked = false;
                search.PerformClick();
                Ui.WaitFor(() => search.Enabled);

                // A second search whose result folder cannot be made says why.
                File.WriteAllText(dir + "提取链接结果_1", "");
                // The message the system gives for making that folder over a file is expected at
                // the end of the panel's result text.
                var error = Assert.ThrowsAny<IOException>(() => Directory.CreateDirectory(dir + "提取链接结果_1")).Message;
                search.PerformClick();
                Ui.WaitFor(() => search.Enabled);
                Assert.EndsWith(error, Ui.Get<TextBox>(panel, "txtResult").Text);
                form.Close();
                // The first search wrote to 提取链接结果; links matching .jpg or .css are kept once each
                // as written, relative forms included.
                var result = File.ReadAllLines(Directory.GetFiles(dir + "提取链接结果").Single()).OrderBy(p => p);
                Assert.Equal(new[] { "../i/a.jpg", "/i/a.jpg", "http://h.test/z.jpg", "s.css", "t.css" }, result);
            });
        }
    }
}
