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

        private static string[] Saved(string dir) => Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(p => p).ToArray();

        [Fact]
        public void SiteImagesAreSavedOnceWithCssBackgroundsWhenChosen()
        {
            Ui.Run(dir =>
            {
                using (var site = new TestSite())
                {
                    var red = Png(40, 30, Color.Red);
                    site.Add("/", "<link rel=stylesheet href=/s.css><img src=/a.png><img src=/copy.png><a href=/p2.html>2</a>")
                        .Add("/p2.html", "<img src=/a.png><img src=/b.png>")
                        .Add("/s.css", ".x{background:url(bg.png)}")
                        .Add("/a.png", red).Add("/copy.png", red).Add("/b.png", Png(20, 20, Color.Blue)).Add("/bg.png", Png(5, 5, Color.Green));
                    SiteDownloadTests.RunJob(new SiteImagePanel(), site.Root, dir + "with");
                    Assert.Equal(new[] { "a.png", "b.png", "bg.png" }, Saved(dir + "with"));
                    SiteDownloadTests.RunJob(new SiteImagePanel(), site.Root, dir + "without", step => Ui.Get<CheckBox>(step, "cbxDownBg").Checked = false);
                    Assert.Equal(new[] { "a.png", "b.png" }, Saved(dir + "without"));
                }
            });
        }

        [Fact]
        public void ImageRangesKeepBoundsAndTreatZeroUpperBoundAsNone()
        {
            var img = Png(40, 30, Color.Red);
            bool In(PageRecord r) => new Crawler(r, null, (m, s) => { }).InRange(img);
            Assert.True(In(new PageRecord()));
            Assert.True(In(new PageRecord { WidthFrom = 40, WidthTo = 40, HeightFrom = 30, HeightTo = -1 }));
            Assert.False(In(new PageRecord { WidthFrom = 41 }));
            Assert.False(In(new PageRecord { HeightTo = 29 }));
            Assert.False(In(new PageRecord { SizeFrom = 100 }));
        }
    }
}
