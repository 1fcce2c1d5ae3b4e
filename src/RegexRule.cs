/*
 * Pairs one regex pattern string with a list of strings.
 */
using System.Collections.Generic;

namespace Tool.MainForm
{
    class RegexRule
    {
        public string Regex { get; set; }

        public List<string> Text { get; set; }
    }
}
