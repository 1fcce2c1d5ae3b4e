/*
 * Runs the batch and single-purpose jobs on the crawler core. Pages fetches each listed URL
 * without following links and passes them to SavePages in the batch layout. Sites runs a
 * whole-site download per URL on a fresh Crawler. Files saves raw bodies. UrlList, DeadLinks and
 * Images crawl through CrawlFrom and act on each page in its callback. Each job reports progress
 * with stage numbers and returns false when a stop cuts it short.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DwrUtility;
using Tool.Common;

namespace Tool.Handler
{
    internal partial class Crawler
    {
        /// <summary>网页批量下载: each listed page with its files, no links followed, laid out as the batch mode says.</summary>
        internal bool Pages(List<string> urls, string dir)
        {
            report("正在准备下载", 0);
            // Every listed host counts as on site, so links between the listed pages become local
            // links.
            domains.AddRange(urls.Select(u => new Uri(u).Host).Distinct());
            var pages = new List<Page>();
            for (var i = 0; i < urls.Count && !Stopped; i++)
            {
                var u = new Uri(urls[i]);
                report(string.Format("正在下载页面（{0}/{1}）：{2}", i + 1, urls.Count, u), 1);
                var a = Fetch(u);
                // A failed URL is skipped without a message. Index keeps the list position, so
                // folder numbers match list positions.
                if (!a.Ok) continue;
                var enc = CharsetOf(a);
                pages.Add(new Page { Uri = u, Html = enc.GetString(a.Data), Enc = enc, Depth = 1, Index = i });
            }
            var keepSt = rec.St;
            // St is set for the batch only: AllInRoot puts files in the static folder, and the
            // other layouts keep their paths. The record's value is restored before returning.
            rec.St = rec.Bat == BatchTexts.AllInRoot;
            if (rec.Bat == BatchTexts.DirPerUrl)
            {
                var ok = true;
                foreach (var p in pages)
                {
                    // One folder per URL, named host_position with a 1-based list position, such
                    // as example.com_3; the page inside is index.html.
                    var sub = p.Uri.Host + "_" + (p.Index + 1);
                    ok &= SavePages(new List<Page> { p }, Path.Combine(dir, sub), q => "index.html");
                }
                rec.St = keepSt;
                return ok;
            }
            var result = SavePages(pages, dir, p => rec.Bat == BatchTexts.AllInRoot ? LocalPathFlat(p.Uri) : LocalPath(p.Uri, true));
            rec.St = keepSt;
            return result;
        }

        private string LocalPathFlat(Uri u) => (u.Host + "_" + LocalPath(u, true)).Replace('/', '_').Replace(':', '_');

        /// <summary>整站批量下载: the whole-site download for each listed site in turn, each into its own folder.</summary>
        internal bool Sites(List<string> urls, string dir)
        {
            var ok = true;
            foreach (var url in urls)
            {
                if (Stopped) return false;
                // A new Crawler gives each site its own domain list, limited to that site's host.
                var site = new Crawler(rec, opt, report);
                site.domains.Clear();
                site.domains.Add(new Uri(url).Host);
                // The folder name is the URL's host and port with ':' replaced: example.com:8080
                // gives example.com_8080.
                ok &= site.Site(url, Path.Combine(dir, new Uri(url).Authority.Replace(":", "_")));
            }
            return ok;
        }

        /// <summary>批量文件下载: each listed file as it is, under its own name; a failure is reported and the rest go on.</summary>
        internal bool Files(List<string> urls, string dir)
        {
            report("正在准备下载", 0);
            var failed = new List<string>();
            for (var i = 0; i < urls.Count; i++)
            {
                if (Stopped) return false;
                var u = new Uri(urls[i]);
                report(string.Format("正在下载文件（{0}/{1}）：{2}", i + 1, urls.Count, u), 1);
                var a = Fetch(u);
                if (!a.Ok)
                {
                    // Records each failure as its status and URL; status 0 means no response
                    // arrived.
                    failed.Add($"{a.Status}\t{u}");
                    continue;
                }
                var name = Path.GetFileName(Uri.UnescapeDataString(u.AbsolutePath));
                if (name.IsWhiteSpace()) name = u.Host + ".html";
                // Replaces invalid characters, '/' included, with '_'. An existing file gets a
                // numbered name instead of being overwritten.
                Write(FreePath(dir, SafeName(name, false)), a.Data);
            }
            report(failed.Count == 0 ? "下载完成" : "下载完成，以下网址失败：" + Environment.NewLine + string.Join(Environment.NewLine, failed), 5);
            return true;
        }

        /// <summary>生成整站网址: every page URL found within the limits, once each, into a text file.</summary>
        internal bool UrlList(string url, string dir)
        {
            report("正在准备", 0);
            var pages = CrawlFrom(url, out var start);
            var stopped = Stopped;
            var file = Path.Combine(dir, start.Host + "_网址.txt");
            // Lists only pages fetched as HTML, one per line in crawl order.
            Write(file, Encoding.UTF8.GetBytes(string.Join("\r\n", pages.Select(p => p.Uri.ToString()).Distinct())));
            report(string.Format("共{0}个网址，已保存到：{1}", pages.Count, file), 5);
            return !stopped;
        }

        /// <summary>检查网站死链接: checks every link the crawled pages hold; the broken ones go to a text file with their status and page.</summary>
        internal bool DeadLinks(string url, string dir)
        {
            report("正在准备", 0);
            var found = new List<(Uri link, Uri page)>();
            CrawlFrom(url, out var start, (p, links) =>
            {
                // Pairs every link and resource of a fetched page with that page. URLs that failed
                // as pages arrive with a null page and add nothing.
                if (p != null) found.AddRange(links.Concat(Resources(p)).Select(l => (l, p.Uri)));
            });
            var stopped = Stopped;
            var status = new Dictionary<string, int>(Cmp);
            var dead = new List<string>();
            var checkedCount = 0;
            foreach (var (link, page) in found)
            {
                // Each URL is requested once; its status is reused for every page that links to
                // it.
                if (!status.TryGetValue(Key(link), out var st))
                {
                    report(string.Format("正在检查链接（{0}）：{1}", ++checkedCount, link), 3);
                    var a = Fetch(link);
                    // Any usable answer is stored as 200.
                    status[Key(link)] = st = a.Ok ? 200 : a.Status;
                }
                // Status 0 (no response) and statuses of 400 or more count as dead. Each line
                // holds the status or 超时, the link, and the page it is on.
                if (st == 0 || st >= 400) dead.Add($"{(st == 0 ? "超时" : st.ToString())}\t{link}\t{page}");
            }
            var file = Path.Combine(dir, start.Host + "_死链接.txt");
            // Merges identical lines, such as one link repeated on the same page.
            var lines = dead.Distinct().ToList();
            Write(file, Encoding.UTF8.GetBytes(string.Join("\r\n", lines)));
            report(string.Format("共检查{0}个链接，{1}个死链接，已保存到：{2}", status.Count, lines.Count, file), 5);
            return !stopped;
        }

        /// <summary>整站图片下载: the images of the crawled pages (and CSS backgrounds when chosen), within the size ranges, each once.</summary>
        internal bool Images(string url, string dir)
        {
            report("正在准备", 0);
            var images = new List<Uri>();
            // A style sheet that several pages use is read once.
            var sheets = new HashSet<string>(Cmp);
            CrawlFrom(url, out _, (p, links) =>
            {
                if (p == null) return;
                // Resources reads inline url() only when Dbg is set; in that case linked style
                // sheets are also fetched and searched.
                foreach (var u in Resources(p, rec.Dbg))
                {
                    if (ImageExts.Contains(Ext(u))) images.Add(u);
                    else if (rec.Dbg && Ext(u) == ".css" && sheets.Add(Key(u)))
                    {
                        // sheets.Add is checked last, so only a sheet not seen before is fetched.
                        var css = Fetch(u);
                        if (!css.Ok) continue;
                        foreach (System.Text.RegularExpressions.Match m in CssUrl.Matches(Encoding.UTF8.GetString(css.Data)))
                        {
                            var img = Resolve(u, m.Groups["v"].Value);
                            // Images in a sheet resolve against the sheet's URL and pass only the
                            // exclusion filter.
                            if (img != null && ImageExts.Contains(Ext(img)) && !Excluded(img)) images.Add(img);
                        }
                    }
                }
            });
            var stopped = Stopped;
            var hashes = new HashSet<string>();
            var saved = 0;
            // One download per URL Key, first occurrence kept.
            var list = images.GroupBy(Key, Cmp).Select(g => g.First()).ToList();
            for (var i = 0; i < list.Count; i++)
            {
                report(string.Format("正在下载图片（{0}/{1}）：{2}", i + 1, list.Count, list[i]), 2);
                var a = Fetch(list[i]);
                // Images outside the ranges are dropped before hashing.
                if (!a.Ok || !InRange(a.Data)) continue;
                using (var md5 = MD5.Create())
                {
                    // Saves identical bytes under different URLs once, since the MD5 of the
                    // content must be new.
                    if (!hashes.Add(Convert.ToBase64String(md5.ComputeHash(a.Data)))) continue;
                }
                Write(FreePath(dir, Path.GetFileName(list[i].AbsolutePath)), a.Data);
                saved++;
            }
            report(string.Format("下载完成，共{0}张图片", saved), 5);
            return !stopped;
        }

        /// <summary>Whether the image's width, height (pixels) and size (Kb) fall in the form's ranges; an upper bound of zero or less means no bound.</summary>
        internal bool InRange(byte[] data)
        {
            // Both bounds are inclusive: with 10..200, a value of 200 passes and 201 does not.
            bool In(double v, int from, int to) => v >= from && (to <= 0 || v <= to);
            // File size is checked first, in units of 1024 bytes and without decoding: 51,200
            // bytes is 50.
            if (!In(data.Length / 1024.0, rec.SizeFrom, rec.SizeTo)) return false;
            try
            {
                using (var ms = new MemoryStream(data))
                using (var img = Image.FromStream(ms))
                {
                    return In(img.Width, rec.WidthFrom, rec.WidthTo) && In(img.Height, rec.HeightFrom, rec.HeightTo);
                }
            }
            catch (Exception)
            {
                // Bytes that Image.FromStream cannot decode pass only when no minimum width or
                // height is set.
                return rec.WidthFrom <= 0 && rec.HeightFrom <= 0;
            }
        }
    }
}
