/*
 * Mirrors a site to disk. CrawlPages walks pages breadth-first from a start URL, SavePages
 * downloads every file those pages use, and Rewrite points the saved HTML at the local copies.
 * Fetch makes every request, using the record's timeout, user agent and cookie and the settings'
 * delay and proxy. Throughout, a URL is identified by Key, compared as Cmp says, and placed on
 * disk by LocalPath. The domains list is shared state: the on-site test reads it, and CrawlFrom
 * fills it with the start host when the record gives none. Progress goes through the report
 * callback with a stage number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using DwrUtility;
using Tool.Common;
using Tool.Models;

namespace Tool.Handler
{
    /// <summary>The download engine: fetches, follows, saves and rewrites as the job's form says.</summary>
    internal partial class Crawler
    {
        /// <summary>
        /// Captures the tag name and the value of an href or src attribute, in double quotes,
        /// single quotes or bare. The lazy pre group stops at the first such attribute, and
        /// matching resumes after the value, so a tag normally yields one link. The whitespace
        /// required before the name keeps data-src and similar attributes out.
        /// </summary>
        internal static readonly Regex TagAttr = new Regex(
            @"<(?<tag>[a-zA-Z]+)\b(?<pre>[^>]*?)\s(?<attr>href|src)\s*=\s*(?:""(?<v>[^""]*)""|'(?<v>[^']*)'|(?<v>[^\s>""']+))", RegexOptions.IgnoreCase);
        internal static readonly Regex CssUrl = new Regex(@"url\(\s*[""']?(?<v>[^""')\s]+)[""']?\s*\)|@import\s+[""'](?<v>[^""']+)[""']", RegexOptions.IgnoreCase);
        /// <summary>
        /// Reads the charset name whether it is written as charset=... or inside
        /// content="text/html; charset=...", since [^&gt;]+ spans the other attributes.
        /// </summary>
        private static readonly Regex MetaCharset = new Regex(@"<meta[^>]+charset\s*=\s*[""']?(?<c>[\w-]+)", RegexOptions.IgnoreCase);
        /// <summary>
        /// The empty extension makes paths such as / or /about count as pages, so the crawl follows
        /// them.
        /// </summary>
        private static readonly string[] PageExts = { "", ".html", ".htm", ".shtml", ".php", ".asp", ".aspx", ".jsp" };
        private static readonly string[] ImageExts = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp", ".svg", ".ico" };
        private static readonly string[] FileExts = { ".zip", ".rar", ".7z", ".gz", ".pdf", ".doc", ".docx", ".xls", ".xlsx", ".ppt", ".pptx", ".txt", ".exe", ".apk", ".mp3", ".mp4", ".swf", ".psd" };
        /// <summary>The extensions of the 识别链接 kinds: link, js, css, image, file.</summary>
        private static readonly string[][] RecognizedExts = { PageExts, new[] { ".js" }, new[] { ".css" }, ImageExts, FileExts };

        /// <summary>
        /// The job's form. Pages changes its St field for the length of a batch and restores it
        /// afterwards.
        /// </summary>
        private readonly PageRecord rec;
        private readonly AppSettings opt;
        /// <summary>
        /// Receives a progress message and a stage number; this code uses 0 for preparing up to 5
        /// for finished.
        /// </summary>
        private readonly Action<string, int> report;
        /// <summary>
        /// Holds the hosts a URL must equal, or end with after a dot, to count as on site. It is
        /// filled from the record's Domain, split on '|'.
        /// </summary>
        private readonly List<string> domains;
        private readonly List<string> excludedExts;

        internal Crawler(PageRecord rec, AppSettings opt, Action<string, int> report)
        {
            this.rec = rec;
            this.opt = opt ?? new AppSettings();
            this.report = report;
            domains = Split(rec.Domain);
            // Each entry becomes a lower-case extension with a leading dot, so "jpg|.PNG" gives
            // ".jpg" and ".png", the same form Ext returns.
            excludedExts = Split(this.opt.E1).Select(e => (e.StartsWith(".") ? e : "." + e).ToLowerInvariant()).ToList();
        }

        /// <summary>
        /// Splits a '|' list, trims each entry and drops empty ones. A null list gives an empty
        /// list; " a || b " gives ["a", "b"].
        /// </summary>
        private static List<string> Split(string s) => (s ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).Where(p => p.Length > 0).ToList();

        private static string Key(Uri u) => u.GetLeftPart(UriPartial.Query);

        /// <summary>How URLs are compared, as 系统设置 says.</summary>
        private StringComparer Cmp => opt.U1 == 1 ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;

        /// <summary>Whether 排除文件 says the URL's file is never downloaded.</summary>
        internal bool Excluded(Uri u) => excludedExts.Contains(Ext(u));

        /// <summary>Whether 排除文件 keeps the images of this page (depth 1 is the home page).</summary>
        private bool ImagesOf(Page p) => opt.M1 == 0 || (opt.M1 == 1 && p.Depth > 1) || (opt.M1 == 2 && p.Depth == 1);

        /// <summary>
        /// Checked before each crawled page and each listed URL, so a stop request ends those loops
        /// early.
        /// </summary>
        private static bool Stopped => AppPaths.StopRequested;

        #region fetch

        /// <summary>
        /// The result of one request. Status is 0 when no HTTP response arrived, and Data stays
        /// null on any failure, which makes Ok false.
        /// </summary>
        internal class Answer
        {
            public int Status;
            public byte[] Data;
            public string Type = "";
            public bool Ok => Status >= 200 && Status < 400 && Data != null;
        }

        /// <summary>Requests the URL with the form's cookie, user agent and timeout.</summary>
        internal Answer Fetch(Uri u)
        {
            // N1 > 0 waits that many milliseconds before every request, including file downloads
            // and link checks.
            if (opt.N1 > 0) Thread.Sleep(opt.N1);
            var a = new Answer();
            try
            {
                var req = (HttpWebRequest)WebRequest.Create(u);
                // To is taken as seconds, with 30 when unset. It bounds both the connection and
                // each read.
                req.Timeout = req.ReadWriteTimeout = (rec.To > 0 ? rec.To : 30) * 1000;
                if (!rec.UserAgent.IsWhiteSpace()) req.UserAgent = rec.UserAgent;
                if (!rec.Cookie.IsWhiteSpace()) req.Headers[HttpRequestHeader.Cookie] = rec.Cookie;
                // When Q1 == 1 the request goes through the settings' proxy. Credentials are set
                // only when a user name is given.
                if (opt.Q1 == 1)
                {
                    req.Proxy = new WebProxy(opt.Proxy.Host, opt.Proxy.Port.ToInt());
                    if (!opt.Proxy.UserName.IsWhiteSpace()) req.Proxy.Credentials = new NetworkCredential(opt.Proxy.UserName, opt.Proxy.Password);
                }
                // GetResponse throws WebException for 4xx and 5xx statuses, so those statuses
                // reach the catch below, not this block.
                using (var res = (HttpWebResponse)req.GetResponse())
                using (var ms = new MemoryStream())
                {
                    res.GetResponseStream().CopyTo(ms);
                    a.Status = (int)res.StatusCode;
                    a.Type = res.ContentType ?? "";
                    a.Data = ms.ToArray();
                }
                // Reached only after the whole body was read; its byte count is passed to
                // CountTracker.
                CountTracker.Add(a.Data.Length);
            }
            catch (WebException ex)
            {
                // An error response keeps its status code, such as 404 or 500. Timeouts and
                // connection failures have no response and give 0.
                a.Status = (int?)(ex.Response as HttpWebResponse)?.StatusCode ?? 0;
            }
            catch (Exception)
            {
                // Any other exception also counts as no response.
                a.Status = 0;
            }
            return a;
        }

        /// <summary>
        /// Picks the page encoding in this order: the charset in the Content-Type header; a meta
        /// charset in the first 4096 bytes, read as ASCII; otherwise UTF-8. A name the runtime does
        /// not know also falls back to UTF-8. For example, "text/html; charset=gbk" gives GBK when
        /// that encoding is available.
        /// </summary>
        private static Encoding CharsetOf(Answer a)
        {
            var m = Regex.Match(a.Type, @"charset=(?<c>[\w-]+)", RegexOptions.IgnoreCase);
            if (!m.Success) m = MetaCharset.Match(Encoding.ASCII.GetString(a.Data, 0, Math.Min(a.Data.Length, 4096)));
            try
            {
                return m.Success ? Encoding.GetEncoding(m.Groups["c"].Value) : Encoding.UTF8;
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// Treats a response as HTML when its Content-Type mentions html. With no Content-Type at
        /// all, it searches the first 512 bytes for &lt;html.
        /// </summary>
        private static bool IsHtml(Answer a) => a.Type.IsContains("html") || (a.Type.Length == 0 && Encoding.ASCII.GetString(a.Data, 0, Math.Min(a.Data.Length, 512)).IsContains("<html"));

        #endregion

        #region rules

        /// <summary>Whether a link is followed: its host matches the domain limit, it contains the include text when set and none of the excluded texts.</summary>
        internal bool Allowed(Uri u)
        {
            if (u.Scheme != Uri.UriSchemeHttp && u.Scheme != Uri.UriSchemeHttps) return false;
            if (!OnSite(u)) return false;
            // The include and exclude texts are plain substrings of the whole URL. With include
            // "news|list", only URLs containing either are followed, and any exclude hit rejects
            // the URL.
            var url = u.ToString();
            var inc = Split(rec.IncludeUrl);
            if (inc.Count > 0 && !inc.Any(p => url.IsContains(p))) return false;
            return !Split(rec.ExpUrl).Any(p => url.IsContains(p));
        }

        internal bool OnSite(Uri u) => domains.Any(d => u.Host.IsEqual(d) || u.Host.EndsWith("." + d, StringComparison.OrdinalIgnoreCase));

        internal static Uri Resolve(Uri page, string v)
        {
            // Decoded first because attribute values carry entities such as &amp; in query
            // strings.
            v = WebUtility.HtmlDecode(v ?? "").Trim();
            if (v.Length == 0 || v.StartsWith("#") || v.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase)
                || v.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase) || v.StartsWith("data:", StringComparison.OrdinalIgnoreCase)) return null;
            if (!Uri.TryCreate(page, v, out var u) || (u.Scheme != Uri.UriSchemeHttp && u.Scheme != Uri.UriSchemeHttps)) return null;
            // The fragment is cut, so the result equals its own Key.
            return new Uri(u.GetLeftPart(UriPartial.Query));
        }

        /// <summary>
        /// Returns the lower-case extension of the path without the query, or "" when there is
        /// none: /a/B.PNG?x=1 gives .png.
        /// </summary>
        private static string Ext(Uri u) => Path.GetExtension(u.AbsolutePath).ToLowerInvariant();

        /// <summary>The file a URL is saved to, relative to the save folder.</summary>
        internal string LocalPath(Uri u, bool page)
        {
            var path = Uri.UnescapeDataString(u.AbsolutePath);
            // A directory URL is saved as its index.html.
            if (path.EndsWith("/")) path += "index.html";
            var ext = Path.GetExtension(path);
            if (page && !ext.IsEqual(".html") && !ext.IsEqual(".htm")) path += ext = ".html";
            if (u.Query.Length > 1) path = path.Substring(0, path.Length - ext.Length) + "_" + u.Query.ToMd5().Substring(0, 8) + ext;
            // Off-site files go under a folder named after their host, so the same path on
            // different hosts does not collide.
            if (!OnSite(u)) path = "/" + u.Host + path;
            // Cds flattens every page into the root: news/sport/a.html becomes news_sport_a.html.
            if (page && rec.Cds) path = "/" + path.Trim('/').Replace('/', '_');
            // St puts every file in one static folder, by file name only. Files with a query or
            // from another host get their host as a prefix. SavePages renames any clash that
            // remains.
            if (!page && rec.St) path = "/static/" + (u.Query.Length > 1 || !OnSite(u) ? u.Host + "_" : "") + Path.GetFileName(path);
            // Keeps '/' as the folder separator and replaces other invalid characters with '_'.
            // The leading '/' is dropped so the result can be combined with the save folder.
            return SafeName(path, true).TrimStart('/');
        }

        /// <summary>The link from one saved file to another: relative, or from the save folder's root as 系统设置 says.</summary>
        internal string Link(string from, string to) => opt.P1 == 1 ? "/" + to : Relative(from, to);

        /// <summary>
        /// Finds the path from one saved file to another by treating both as file URIs under a
        /// common root. From a/b.html, the link to a/c.css is c.css and the link to x.css is
        /// ../x.css. A link from a file to itself comes out empty, so its file name is used
        /// instead.
        /// </summary>
        internal static string Relative(string from, string to)
        {
            var rel = new Uri("file:///r/" + from).MakeRelativeUri(new Uri("file:///r/" + to)).ToString();
            return rel.Length == 0 ? Path.GetFileName(to) : rel;
        }

        #endregion

        #region site

        /// <summary>
        /// A fetched page: its decoded HTML and the encoding used, its crawl depth (1 for the start
        /// page), and its position in a batch list.
        /// </summary>
        private class Page
        {
            public Uri Uri;
            public string Html;
            public Encoding Enc;
            public int Depth;
            public int Index;
        }

        /// <summary>Follows links from the start URL within the limits; pages in the order found.</summary>
        private List<Page> CrawlPages(Uri start, int maxDepth, int maxPages, Action<Page, List<Uri>> onPage)
        {
            var pages = new List<Page>();
            // The start URL is marked as seen at once, so links back to it are not queued again.
            var seen = new HashSet<string>(Cmp) { Key(start) };
            var queue = new Queue<(Uri, int)>();
            queue.Enqueue((start, 1));
            // maxPages counts only pages fetched as HTML. Failed and non-HTML answers do not use
            // up the limit.
            while (queue.Count > 0 && pages.Count < maxPages && !Stopped)
            {
                var (u, depth) = queue.Dequeue();
                report(string.Format("正在下载页面（{0}/{1}）：{2}", pages.Count + 1, maxPages, u), 1);
                var a = Fetch(u);
                // Failed or non-HTML URLs go to onPage with a null page and are not searched for
                // links.
                if (!a.Ok || !IsHtml(a)) { onPage?.Invoke(null, new List<Uri> { u }); continue; }
                var enc = CharsetOf(a);
                var p = new Page { Uri = u, Html = enc.GetString(a.Data), Enc = enc, Depth = depth };
                pages.Add(p);
                var links = PageLinks(p).ToList();
                onPage?.Invoke(p, links);
                // Links of a page at the depth limit still reach onPage but are not followed. With
                // depth 2, the start page and the pages it links to are fetched, and nothing
                // deeper.
                if (depth >= maxDepth) continue;
                foreach (var l in links)
                {
                    // A link is queued only when it is allowed, has a page extension, is not
                    // excluded and is new by Key. seen.Add comes last, so a rejected link is not
                    // marked as seen.
                    if (Allowed(l) && PageExts.Contains(Ext(l)) && !Excluded(l) && seen.Add(Key(l))) queue.Enqueue((l, depth + 1));
                }
            }
            return pages;
        }

        private IEnumerable<Uri> PageLinks(Page p)
        {
            // Yields anchor, area and frame targets plus the recognised links of kind 0,
            // unfiltered; CrawlPages does the filtering.
            foreach (Match m in TagAttr.Matches(p.Html))
            {
                var tag = m.Groups["tag"].Value.ToLowerInvariant();
                if (tag == "a" || tag == "area" || tag == "iframe" || tag == "frame")
                {
                    var u = Resolve(p.Uri, m.Groups["v"].Value);
                    if (u != null) yield return u;
                }
            }
            foreach (var (_, u) in Recognized(p.Uri, p.Html, 0)) yield return u;
        }

        /// <summary>Links found outside normal tags for one kind (link, js, css, image, file), as the 识别链接 options say: the text of each and its URL.</summary>
        private IEnumerable<(Group, Uri)> Recognized(Uri page, string html, int kind)
        {
            // The mode and pattern options per kind, in the same order as RecognizedExts.
            var modes = new[] { opt.C2, opt.C4, opt.C6, opt.C8, opt.C10 };
            var patterns = new[] { opt.C3, opt.C5, opt.C7, opt.C9, opt.C11 };
            // Mode 1 scans every quoted string anywhere in the page that looks like an absolute,
            // protocol-relative or root-relative URL.
            if (modes[kind] == 1)
            {
                foreach (Match m in Regex.Matches(html, @"[""'](?<v>(?:https?:)?//[^""'\s<>]+|/[^""'\s<>/][^""'\s<>]*)[""']"))
                {
                    // \/ is unescaped, so a JSON-style string like "\/img\/a.png" resolves as
                    // /img/a.png.
                    var u = Resolve(page, m.Groups["v"].Value.Replace("\\/", "/"));
                    // A candidate is kept only when its extension belongs to the kind. For page
                    // links the empty extension is refused; otherwise every extensionless path
                    // would count.
                    if (u != null && RecognizedExts[kind].Contains(Ext(u)) && (kind != 0 || Ext(u).Length > 0)) yield return (m.Groups["v"], u);
                }
            }
            else if (modes[kind] == 2 && !patterns[kind].IsWhiteSpace())
            {
                // Mode 2 runs the user's pattern; an invalid pattern throws here.
                foreach (Match m in Regex.Matches(html, patterns[kind]))
                {
                    // The first group is the link when the pattern has groups, else the whole
                    // match. The Group itself is returned so Rewrite can replace exactly that text
                    // by its index.
                    var g = m.Groups.Count > 1 ? m.Groups[1] : m.Groups[0];
                    var u = Resolve(page, g.Value);
                    if (u != null) yield return (g, u);
                }
            }
        }

        /// <summary>The CSS, JS, images (and attachments when 下载超链接附件 is ticked) the page uses; its own styles' url() unless left out.</summary>
        private IEnumerable<Uri> Resources(Page p, bool styles = true)
        {
            foreach (Match m in TagAttr.Matches(p.Html))
            {
                var tag = m.Groups["tag"].Value.ToLowerInvariant();
                var u = Resolve(p.Uri, m.Groups["v"].Value);
                // Drops excluded extensions, and drops images when ImagesOf refuses them for this
                // page's depth.
                if (u == null || Excluded(u) || (!ImagesOf(p) && ImageExts.Contains(Ext(u)))) continue;
                // Anchors give only attachments with a file extension, and only when IsDf is set.
                // Frames and forms give nothing. Any other tag's src or href, such as script, img
                // or link, counts.
                if (tag == "a" || tag == "area")
                {
                    if (rec.IsDf && FileExts.Contains(Ext(u))) yield return u;
                }
                else if (tag != "iframe" && tag != "frame" && tag != "form") yield return u;
            }
            // Inline url() and @import in the page itself, skipped when styles is false.
            foreach (Match m in CssUrl.Matches(p.Html))
            {
                var u = Resolve(p.Uri, m.Groups["v"].Value);
                if (styles && u != null && !Excluded(u) && (ImagesOf(p) || !ImageExts.Contains(Ext(u)))) yield return u;
            }
            // Adds recognised links of kinds 1 to 4, which bypass the exclusion and image filters.
            // URLs may repeat, so callers group them by Key.
            for (var k = 1; k <= 4; k++)
            {
                foreach (var (_, u) in Recognized(p.Uri, p.Html, k)) yield return u;
            }
        }

        /// <summary>Crawls from the URL within the form's depth and page limits; the domain limit defaults to the URL's host.</summary>
        private List<Page> CrawlFrom(string url, out Uri start, Action<Page, List<Uri>> onPage = null)
        {
            // Throws UriFormatException for a malformed or relative URL.
            start = new Uri(url.Trim());
            // Fills the domain limit only when the record set none, so a later call on the same
            // instance keeps the first host.
            if (domains.Count == 0) domains.Add(start.Host);
            // Raises depth and page counts below 1 to 1.
            return CrawlPages(start, Math.Max(1, rec.Depth), Math.Max(1, rec.Pn), onPage);
        }

        /// <summary>整站下载: crawls, saves pages and their files, and rewrites the links to the local copies.</summary>
        internal bool Site(string url, string dir)
        {
            report("正在准备下载", 0);
            var pages = CrawlFrom(url, out _);
            return SavePages(pages, dir, p => LocalPath(p.Uri, true));
        }

        private bool SavePages(List<Page> pages, string dir, Func<Page, string> pagePath)
        {
            // The stop state is read before saving, so the result is false when the crawl was
            // stopped; the pages already fetched are still saved.
            var stopped = Stopped;
            var map = new Dictionary<string, string>(Cmp);
            // Page keys are mapped first, so a resource that is also a crawled page is not
            // downloaded a second time.
            foreach (var p in pages) map[Key(p.Uri)] = pagePath(p);
            // Takes every resource of every page except the pages themselves, once per Key; the
            // first occurrence wins.
            var res = pages.SelectMany(p => Resources(p)).Where(u => !map.ContainsKey(Key(u))).GroupBy(Key, Cmp).Select(g => g.First()).ToList();
            var resMap = new Dictionary<string, string>(Cmp);
            var done = 0;
            foreach (var u in res)
            {
                report(string.Format("正在下载文件（{0}/{1}）：{2}", ++done, res.Count, u), 2);
                var local = LocalPath(u, false);
                // Two URLs can reach the same local name, typically with St. The later one gets an
                // underscore and six hex digits of its Key's MD5 before the extension, so
                // static/logo.png becomes static/logo_ plus those digits plus .png.
                if (resMap.ContainsValue(local)) local = Path.ChangeExtension(local, null) + "_" + Key(u).ToMd5().Substring(0, 6) + Ext(u);
                var a = Fetch(u);
                // A file that cannot be fetched stays out of resMap, so Rewrite keeps pointing at
                // its web address.
                if (!a.Ok) continue;
                resMap[Key(u)] = local;
                // Style sheets are decoded and re-saved as UTF-8 after SaveCss saves what they
                // refer to. Their images are kept when any page keeps images.
                if (Ext(u) == ".css" || a.Type.IsContains("text/css"))
                {
                    a.Data = Encoding.UTF8.GetBytes(SaveCss(u, Encoding.UTF8.GetString(a.Data), local, dir, pages.Any(ImagesOf)));
                }
                Write(Path.Combine(dir, local), a.Data);
            }
            report("正在修改页面链接", 3);
            foreach (var p in pages)
            {
                var local = map[Key(p.Uri)];
                var html = Rewrite(p, local, map, resMap);
                report("正在保存页面：" + local, 4);
                // Chooses the output encoding: the record's choice, else the name in K1; when that
                // is blank or Same, the encoding the page was read with.
                var name = rec.Encoding.IsWhiteSpace() || rec.Encoding == SettingHandler.Same ? opt.K1 : rec.Encoding;
                var enc = name.IsWhiteSpace() || name == SettingHandler.Same ? p.Enc : Encoding.GetEncoding(name);
                // When the encoding changes, the meta charset name is swapped for the new
                // encoding's web name and the tag text before it is kept: <meta charset="gbk">
                // becomes <meta charset="utf-8">.
                if (enc != p.Enc) html = MetaCharset.Replace(html, m => m.Value.Substring(0, m.Groups["c"].Index - m.Index) + enc.WebName);
                // Clean runs on the rewritten HTML; Modify then gets whether this is the start
                // page.
                Write(Path.Combine(dir, local), enc.GetBytes(Modify(Clean(html), p.Depth == 1)));
            }
            report(string.Format("下载完成，共{0}个页面，{1}个文件", pages.Count, resMap.Count), 5);
            return !stopped;
        }

        /// <summary>Saves the imports a CSS file uses, and its images when the image setting keeps any, and points its url() at them.</summary>
        private string SaveCss(Uri cssUri, string css, string cssLocal, string dir, bool images)
        {
            // Resolves each url() and @import against the style sheet's own URL, fetches it and
            // writes it at its LocalPath. The reference is replaced with a link from the sheet's
            // saved path. Each occurrence is fetched on its own, and an imported sheet is written
            // as fetched, its references unchanged. References that fail, are excluded, or are
            // images not kept stay as they were.
            return CssUrl.Replace(css, m =>
            {
                var u = Resolve(cssUri, m.Groups["v"].Value);
                if (u == null || Excluded(u) || (!images && ImageExts.Contains(Ext(u)))) return m.Value;
                var local = LocalPath(u, false);
                var a = Fetch(u);
                if (!a.Ok) return m.Value;
                Write(Path.Combine(dir, local), a.Data);
                return m.Value.Replace(m.Groups["v"].Value, Link(cssLocal, local));
            });
        }

        /// <summary>Points the page's links at the local copies; off-site links stay or are blanked as 保留站外超链接 says.</summary>
        internal string Rewrite(Uri pageUri, string html, string local, IDictionary<string, string> pages, IDictionary<string, string> files) =>
            Rewrite(new Page { Uri = pageUri, Html = html }, local, pages, files);

        private string Rewrite(Page p, string local, IDictionary<string, string> pages, IDictionary<string, string> files)
        {
            // Decides each link's new value. A saved page or file becomes a link to its local
            // copy. Any other src or url() becomes its absolute web address. An anchor to another
            // host keeps its value when ToOutSite is set, else becomes javascript:;. An on-site
            // anchor that was not saved follows L1: 0 gives javascript:;, 1 gives the root /, and
            // other values keep it.
            string Map(string v, bool anchor)
            {
                var u = Resolve(p.Uri, v);
                if (u == null) return v;
                if (pages.TryGetValue(Key(u), out var lp) || files.TryGetValue(Key(u), out lp)) return Link(local, lp);
                if (!anchor) return u.ToString();
                if (!OnSite(u)) return rec.ToOutSite ? v : "javascript:;";
                return opt.L1 == 0 ? "javascript:;" : opt.L1 == 1 ? "/" : v;
            }
            var html = TagAttr.Replace(p.Html, m =>
            {
                var g = m.Groups["v"];
                var tag = m.Groups["tag"].Value.ToLowerInvariant();
                // Replaces only the value, keeping the text before and after it, so quotes and
                // other attributes survive.
                return m.Value.Substring(0, g.Index - m.Index) + Map(g.Value, tag == "a" || tag == "area") + m.Value.Substring(g.Index - m.Index + g.Length);
            });
            html = CssUrl.Replace(html, m => m.Value.Replace(m.Groups["v"].Value, Map(m.Groups["v"].Value, false)));
            // A recognised link that was saved points at its local copy; the others stay as they are.
            for (var k = 0; k < RecognizedExts.Length; k++)
            {
                // Reverse buffers all matches of the current text before any edit, and edits run
                // from the end. Each earlier group's index therefore stays valid after a later
                // replacement changes the length.
                foreach (var (g, u) in Recognized(p.Uri, html, k).Reverse())
                {
                    if (pages.TryGetValue(Key(u), out var lp) || files.TryGetValue(Key(u), out lp)) html = html.Remove(g.Index, g.Length).Insert(g.Index, Link(local, lp));
                }
            }
            return html;
        }

        /// <summary>Removes code from a saved page as 删除代码 says.</summary>
        internal string Clean(string html)
        {
            // Each non-empty line of G1 is a regular expression whose matches are removed, in
            // order; an invalid line throws.
            foreach (var line in (opt.G1 ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                html = Regex.Replace(html, line, "");
            }
            // Removes script blocks that contain the listed analytics hosts, and empty script tags
            // whose attributes name them.
            if (opt.G2) html = Regex.Replace(html, @"<script[^>]*>[^<]*(?:hm\.baidu\.com|google-analytics|googletagmanager|cnzz\.com|51\.la)[\s\S]*?</script>|<script[^>]*(?:hm\.baidu\.com|google-analytics|googletagmanager|cnzz\.com|51\.la)[^>]*>\s*</script>", "", RegexOptions.IgnoreCase);
            // Removes script blocks that mention the listed push script names or hosts.
            if (opt.G3) html = Regex.Replace(html, @"<script[^>]*>(?:(?!</script>)[\s\S])*?(?:zz\.bdstatic\.com|push\.js|sp0\.baidu\.com)[\s\S]*?</script>", "", RegexOptions.IgnoreCase);
            if (opt.G4) html = Regex.Replace(html, @"<meta[^>]+property\s*=\s*[""']og:[^>]*>", "", RegexOptions.IgnoreCase);
            // Removes every HTML comment, conditional comments included.
            if (opt.G5) html = Regex.Replace(html, @"<!--[\s\S]*?-->", "");
            return html;
        }

        /// <summary>The name with characters a file name cannot hold replaced by '_' ('/' kept when asked).</summary>
        private static string SafeName(string name, bool keepSlash) =>
            string.Concat(name.Select(ch => Path.GetInvalidFileNameChars().Contains(ch) && !(keepSlash && ch == '/') ? '_' : ch));

        /// <summary>The path of the name in the folder, numbered "name(1).ext", "name(2).ext" ... when taken.</summary>
        private static string FreePath(string dir, string name)
        {
            var path = Path.Combine(dir, name);
            for (var n = 1; File.Exists(path); n++) path = Path.Combine(dir, $"{Path.GetFileNameWithoutExtension(name)}({n}){Path.GetExtension(name)}");
            return path;
        }

        private static void Write(string path, byte[] data)
        {
            // Overwrites an existing file; only the callers that go through FreePath avoid that.
            path.CreateDirByFilePath();
            File.WriteAllBytes(path, data);
        }

        #endregion
    }
}
