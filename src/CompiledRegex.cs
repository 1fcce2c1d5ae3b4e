/*
 * Pairs a compiled Regex with a text string; no logic.
 */
using System.Text.RegularExpressions;

namespace Tool.MainForm
{
    class CompiledRegex
    {
        public Regex Regex { get; set; }

        public string Text { get; set; }
    }
}
