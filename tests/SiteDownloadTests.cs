/*
 * Checks whole-site downloading end to end and the Crawler's rules directly. RunJob is the shared
 * driver for the panel-based tests in these files. It hosts the panel, fills the first step and
 * clicks through to the second step control. It then applies optional settings and waits for the
 * job. CrawlerRuleTests call Allowed, Rewrite, Relative and Site on a Crawler built from a
 * PageRecord, with a callback that ignores messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Tool.Common;
using Tool.Handler;
using Tool.MainForm;
using Tool.Models;
using Xunit;

namespace Tool.Tests
{
    public class SiteDownloadTests
    {
        /// <summary>
        /// The root links a chain a, b, c, an excluded /ex/ page and an off-site page, and pulls in
        /// a stylesheet whose background sits in the image folder.
        /// </summary>
        private static TestSite Site() => new TestSite()
            .Add("/", "<html><head><link rel=\"stylesheet\" href=\"/css/s.css\"></head><body><img src=\"/img/i.png\">" +
                      "<a href=\"/a.html\">a</a><a href=\"/ex/x.html\">x</a><a href=\"http://offsite.invalid/p.html\">off</a></body></html>")
            .Add("/a.html", "<a href=\"/b.html\">b</a>")
            .Add("/b.html", "<a href=\"/c.html\">c</a>")
            .Add("/c.html", "deep")
            .Add("/ex/x.html", "excluded")
            .Add("/css/s.css", "body{background:url(../img/bg.png)}")
            .Add("/img/i.png", new byte[] { 1, 2, 3 })
            .Add("/img/bg.png", new byte[] { 4, 5 });

        /// <summary>Runs the panel's job to its end: the first step's button, then the second step's settings and button.</summary>
        internal static Control RunJob(UrlStepPanel panel, string url, string saveDir, Action<Control> set = null) => RunJob(panel, panel.InputBox, panel.btnStart, url, saveDir, set);

        /// <summary>
        /// The first click replaces the panel's content, so the step control is read from
        /// Controls[0] after it.
        /// </summary>
        internal static Control RunJob(Control panel, TextBoxBase input, Button start, string url, string saveDir, Action<Control> set = null)
        {
            var form = Ui.Host(panel);
            Ui.WaitFor(() => start.Enabled);
            input.Text = url;
            start.PerformClick();
            var step = panel.Controls[0];
            Ui.Get<TextBox>(step, "txtPath").Text = saveDir;
            set?.Invoke(step);
            var btn = Ui.Get<Button>(step, "btnDownload");
            btn.PerformClick();
            // Waiting for the run to start first keeps the next wait from passing before the job
            // begins; the job counts as done when AppState.IsRunning drops or bntBack becomes
            // enabled.
            Ui.WaitFor(() => AppState.IsRunning);
            Ui.WaitFor(() => !AppState.IsRunning || Ui.Get<Button>(step, "bntBack").Enabled);
            form.Close();
            return step;
        }

        [Fact]
        public void WholeSiteIsSavedWithinDepthAndExclusionsWithLocalLinks()
        {
            Ui.Run(dir =>
            {
                using (var site = Site())
                {
                    var save = dir + "site";
                    var panel = new SiteManagerPanel();
                    RunJob(panel, panel.tbxUrl, Ui.Get<Button>(panel, "btnStart"), site.Root, save, step =>
                    {
                        Ui.Get<TextBox>(step, "tbExpUrl").Text = "/ex/";
                        // The default depth of 3 keeps the root, a.html and b.html but not c.html.
                        Assert.Equal("3", Ui.Get<TextBox>(step, "tbDepth").Text);
                    });
                    var files = Directory.GetFiles(save, "*", SearchOption.AllDirectories).Select(p => p.Substring(save.Length + 1)).OrderBy(p => p).ToList();
                    // Images and the stylesheet go to static, whatever their folder on the site.
                    Assert.Equal(new[] { "a.html", "b.html", "index.html", "static/bg.png", "static/i.png", "static/s.css" }, files);
                    var index = File.ReadAllText(Path.Combine(save, "index.html"));
                    Assert.Contains("href=\"static/s.css\"", index);
                    Assert.Contains("src=\"static/i.png\"", index);
                    Assert.Contains("href=\"a.html\"", index);
                    Assert.Contains("href=\"http://offsite.invalid/p.html\"", index);
                    // The stylesheet and the image sit together in static, so ../img/bg.png
                    // becomes bg.png.
                    Assert.Contains("url(bg.png)", File.ReadAllText(Path.Combine(save, "static/s.css")));
                    // b.html's link to the unsaved c.html becomes javascript:;.
                    Assert.Contains("href=\"javascript:;\"", File.ReadAllText(Path.Combine(save, "b.html")));
                    Assert.DoesNotContain("/ex/x.html", site.Requests);
                }
            });
        }
    }
}

namespace Tool.Tests
{
    public class CrawlerRuleTests
    {
        private static Crawler Crawler(PageRecord rec) => new Crawler(rec, new AppSettings(), (m, s) => { });

        [Fact]
        public void LinksFollowDomainIncludeAndExcludeRules()
        {
            // Domains and exclusions are |-separated; a listed domain or its subdomain passes, but
            // nota.com does not count as a.com; the path must hold /news/ and neither /ex/ nor
            // .php.
            var c = Crawler(new PageRecord { Domain = "a.com|b.org", IncludeUrl = "/news/", ExpUrl = "/ex/|.php" });
            Assert.True(c.Allowed(new Uri("http://a.com/news/1.html")));
            Assert.True(c.Allowed(new Uri("https://www.b.org/news/")));
            Assert.False(c.Allowed(new Uri("http://c.net/news/1.html")));
            Assert.False(c.Allowed(new Uri("http://nota.com/news/1.html")));
            Assert.False(c.Allowed(new Uri("http://a.com/blog/1.html")));
            Assert.False(c.Allowed(new Uri("http://a.com/news/ex/1.html")));
            Assert.False(c.Allowed(new Uri("http://a.com/news/1.php")));
        }

        [Fact]
        public void SavedLinksPointAtLocalCopiesAndOffSiteLinksFollowTheChoice()
        {
            var pages = new Dictionary<string, string> { ["http://a.com/d/p.html"] = "d_p.html", ["http://a.com/"] = "index.html" };
            var files = new Dictionary<string, string> { ["http://a.com/img/x.png"] = "static/x.png" };
            var html = "<a href=\"/d/p.html\">p</a><a href='../'>home</a><img src=\"/img/x.png\"><a href=\"http://z.net/\">z</a><a href=\"/more.html\">m</a><div style=\"background:url(/img/x.png)\">";
            // With ToOutSite false, both the off-site link and the unsaved /more.html become
            // javascript:;, and url() in a style attribute is rewritten too.
            var blank = Crawler(new PageRecord { Domain = "a.com", ToOutSite = false, Cds = true, St = true });
            var kept = blank.Rewrite(new Uri("http://a.com/sub/"), html, "sub_index.html", pages, files);
            Assert.Contains("href=\"d_p.html\"", kept);
            Assert.Contains("href='index.html'", kept);
            Assert.Contains("src=\"static/x.png\"", kept);
            Assert.Contains("href=\"javascript:;\"", kept);
            Assert.Contains("href=\"javascript:;\">m", kept);
            Assert.Contains("url(static/x.png)", kept);
            var keep = Crawler(new PageRecord { Domain = "a.com", ToOutSite = true });
            Assert.Contains("href=\"http://z.net/\"", keep.Rewrite(new Uri("http://a.com/"), html, "index.html", pages, files));
            // From a page one folder deep, a path to a file needs one ../.
            Assert.Equal("../static/x.png", Tool.Handler.Crawler.Relative("d/p.html", "static/x.png"));
            // With C2 and C8 set to 1, quoted paths inside an onclick are rewritten when saved and
            // left as written when not.
            var recognised = new Crawler(new PageRecord { Domain = "a.com" }, new AppSettings { C2 = 1, C8 = 1 }, (m, s) => { });
            Assert.Equal("<a onclick=\"go('d_p.html', 'static/x.png', '/not-saved.html')\">", recognised.Rewrite(new Uri("http://a.com/"),
                "<a onclick=\"go('/d/p.html', '/img/x.png', '/not-saved.html')\">", "index.html", pages, files));
        }

        [Fact]
        public void StopRequestEndsTheCrawlAndReportsItUnfinished()
        {
            using (var site = new TestSite())
            {
                for (var i = 0; i < 10; i++) site.Add($"/{i}.html", $"<a href=\"/{i + 1}.html\">next</a>");
                // OnRequest sets the stop flag when /3.html is fetched; the flag is static and
                // shared, so it is cleared before the crawl and again after it.
                site.OnRequest = path => { if (path == "/3.html") AppPaths.StopRequested = true; };
                var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                AppPaths.StopRequested = false;
                // A depth of 20 exceeds the ten-page chain, so only the stop can end it early;
                // Site returns false for the unfinished crawl.
                var done = Crawler(new PageRecord { Depth = 20, Pn = 20 }).Site(site.Root + "0.html", dir);
                AppPaths.StopRequested = false;
                Assert.False(done);
                // Pages past the stop are not fetched, while 0.html, saved before it, stays on
                // disk.
                Assert.DoesNotContain("/5.html", site.Requests);
                Assert.True(File.Exists(Path.Combine(dir, "0.html")));
            }
        }
    }
}
