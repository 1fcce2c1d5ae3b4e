/*
 * Applies the page edits in a fixed order: find-and-insert, replacement pairs, inserted links,
 * translation, then simplified/traditional conversion, each step working on the previous one's
 * output. InsertLinks draws from the shared Rnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DwrUtility;
using Tool.Common;
using Tool.Models;

namespace Tool.Handler
{
    internal partial class Crawler
    {
        private static readonly Random Rnd = new Random();

        /// <summary>The 修改代码 and 网页翻译 options applied to a saved page; home is the start page.</summary>
        internal string Modify(string html, bool home)
        {
            // Every occurrence of F1 gets F2 after it when F3 is set, else before it; F1 "</head>"
            // with F2 "x" and F3 false gives "x</head>".
            if (!string.IsNullOrEmpty(opt.F1)) html = html.Replace(opt.F1, opt.F3 ? opt.F1 + opt.F2 : opt.F2 + opt.F1);
            foreach (var line in (opt.R1 ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The split is at the first '|', so "a|b|c" replaces "a" with "b|c". A line
                // starting with '|' or without one is skipped.
                var i = line.IndexOf('|');
                if (i > 0) html = html.Replace(line.Substring(0, i), line.Substring(i + 1));
            }
            html = InsertLinks(html);
            if (opt.Y1 > 0) html = Translate(html);
            // 简繁互译: 1 and 2 to traditional, 3 and 4 to simplified; 1 and 3 the home page only.
            if (opt.T1 > 0 && (home || opt.T1 == 2 || opt.T1 == 4)) html = StrConvStandIn.ChineseConversion.Convert(html, opt.T1 <= 2);
            return html;
        }

        /// <summary>Inserts links of 插入链接 before the end of the body: 1 to 4 of them, or 2 to 4 at random.</summary>
        private string InsertLinks(string html)
        {
            var links = (opt.I1 ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Split('|')).Where(p => p.Length == 2).ToList();
            // With I2 of 5, Next(2, 5) gives 2, 3 or 4. Take returns fewer when fewer links exist.
            var n = opt.I2 == 5 ? Rnd.Next(2, 5) : opt.I2;
            if (links.Count == 0 || n == 0) return html;
            // Ordering by random keys shuffles the links before taking n.
            var tags = string.Concat(links.OrderBy(x => Rnd.Next()).Take(n).Select(l => $"<a href=\"{l[1].Trim()}\">{l[0].Trim()}</a>"));
            var end = html.LastIndexOf("</body>", StringComparison.OrdinalIgnoreCase);
            // Without a closing body tag, the links go at the very end.
            return end < 0 ? html + tags : html.Insert(end, tags);
        }

        /// <summary>英中翻译: the page's English text through the translation service.</summary>
        private string Translate(string html)
        {
            // Text between two tags counts only if it has an ASCII letter. Distinct sends each
            // text once.
            var texts = Regex.Matches(html, @">(?<t>[^<>]*[A-Za-z][^<>]*)<").Cast<Match>().Select(m => m.Groups["t"].Value).Distinct().ToList();
            if (texts.Count == 0) return html;
            try
            {
                var res = JsonHelper.ToDeserialize<Translation>(ServerClient.Post("api/translate", new Translation { Texts = texts, Tier = opt.Y1 }));
                // Answers are matched by position, up to the shorter list. Keeping the brackets
                // limits replacement to whole text nodes.
                for (var i = 0; i < texts.Count && i < res.Texts.Count; i++) html = html.Replace(">" + texts[i] + "<", ">" + res.Texts[i] + "<");
            }
            catch (Exception ex)
            {
                LogTags.DownloadError.Log(ex);
            }
            return html;
        }

        /// <summary>
        /// Serves as both the request sent and the answer read.
        /// </summary>
        private class Translation
        {
            public List<string> Texts { get; set; }

            public int Tier { get; set; }
        }
    }
}
