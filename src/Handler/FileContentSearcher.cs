/*
 * Pulls link-like strings out of text with one pattern and keeps each distinct one that contains
 * any of the words, in the order found.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DwrUtility;

namespace Tool.Handler
{
    internal enum SearchMode
    {
        /// <summary>Only links that contain one of the words.</summary>
        OnlyKey = 0,
    }

    internal class SearchOptions
    {
        /// <summary>Case-sensitive matching of the words.</summary>
        public bool CaseSensitive { get; set; }

        public List<string> List { get; set; }
    }

    internal class SearchRequest
    {
        public List<string> Exts { get; set; }

        public string Dir { get; set; }

        public string Word { get; set; }
    }

    internal static class FileContentSearcher
    {
        private static readonly Regex Links = new Regex(
            @"(?:href|src|action|data-src|data-original)\s*=\s*[""']?([^""'\s>]+)|url\(\s*[""']?([^""')\s]+)|@import\s+[""']([^""']+)|((?:https?:)?//[^\s""'<>()]+)",
            RegexOptions.IgnoreCase);

        /// <summary>The links in the text that contain any of the words, each once.</summary>
        internal static List<string> FindLinks(string doc, SearchOptions opt, SearchMode mode)
        {
            var found = new List<string>();
            foreach (Match m in Links.Matches(doc ?? ""))
            {
                // Only the matching alternative's group takes part, and it needs at least one
                // character, so First always finds the link.
                var link = new[] { 1, 2, 3, 4 }.Select(i => m.Groups[i].Value).First(v => v.Length > 0);
                // CaseSensitive selects plain Contains, otherwise IsContains; a link already found
                // is not added again.
                if (opt.List.Any(w => opt.CaseSensitive ? link.Contains(w) : link.IsContains(w)) && !found.Contains(link))
                {
                    found.Add(link);
                }
            }
            return found;
        }
    }
}
