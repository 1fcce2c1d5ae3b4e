using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Tool.Models
{
    /// <summary>One page of the Options dialog.</summary>
    internal interface ISettingsPanel
    {
        string Name { get; set; }

        Action<ISettingsPanel, AppSettings, bool> InitData { get; set; }

        Func<ISettingsPanel, AppSettings, ValidationResult> SetValue { get; set; }
    }

    /// <summary>The stored options; a new instance carries the defaults.</summary>
    internal class AppSettings
    {
        /// <summary>Wait in milliseconds between requests (0: no limit).</summary>
        public int N1 { get; set; }

        /// <summary>Patterns of code removed from saved pages, one per line.</summary>
        public string G1 { get; set; } = "";

        public bool G2 { get; set; }

        public bool G3 { get; set; }

        public bool G4 { get; set; }

        public bool G5 { get; set; }

        // Link recognition per kind (link, js, css, image, file): mode, then its pattern.
        public int C2 { get; set; }
        public string C3 { get; set; }
        public int C4 { get; set; }
        public string C5 { get; set; }
        public int C6 { get; set; }
        public string C7 { get; set; }
        public int C8 { get; set; }
        public string C9 { get; set; }
        public int C10 { get; set; }
        public string C11 { get; set; }

        /// <summary>Saved links: 0 relative, 1 absolute from the save folder.</summary>
        public int P1 { get; set; }

        /// <summary>URL case: 0 ignored, 1 kept.</summary>
        public int U1 { get; set; }

        /// <summary>A link to a page that is not downloaded: 0 javascript:;, 1 /, 2 unchanged.</summary>
        public int L1 { get; set; }

        /// <summary>Extensions never downloaded, '|' separated.</summary>
        public string E1 { get; set; } = "";

        /// <summary>Images: 0 downloaded, 1 not on the home page, 2 not on inner pages, 3 none.</summary>
        public int M1 { get; set; }

        /// <summary>The encoding saved pages are written in where the job form keeps the site's.</summary>
        public string K1 { get; set; } = Tool.Common.ConfigTexts.SameAsSite;

        // Find and insert: the text to find, the text inserted, after (true) or before it.
        public string F1 { get; set; } = "";
        public string F2 { get; set; } = "";
        public bool F3 { get; set; }

        /// <summary>Find-and-replace pairs, one "find|replace" a line.</summary>
        public string R1 { get; set; } = "";

        /// <summary>Links inserted into saved pages, one "text|url" a line, and how many (SetInsertCounts code).</summary>
        public string I1 { get; set; } = "";
        public int I2 { get; set; }

        /// <summary>Simplified/traditional conversion (SetChineseConversions code).</summary>
        public int T1 { get; set; }

        /// <summary>English-Chinese translation tier (SetTranslationTiers code, 0 off).</summary>
        public int Y1 { get; set; }

        /// <summary>The program (and its arguments) started when a job finishes.</summary>
        public string X1 { get; set; } = "";
        public string X2 { get; set; } = "";

        /// <summary>Proxy: 0 none, 1 HTTP, through Proxy.</summary>
        public int Q1 { get; set; }
        public Tool.MainForm.ProxySettings Proxy { get; set; } = new Tool.MainForm.ProxySettings();
    }

    /// <summary>The outcome of a page's check; a message makes it a failure.</summary>
    public class ValidationResult
    {
        public ValidationResult() { }

        public ValidationResult(string msg)
        {
            Msg = msg;
        }

        public bool Ok => Msg == null;

        public string Msg { get; }

        /// <summary>The box to focus on failure.</summary>
        public TextBox Tbx { get; set; }

        public ComboBox Cbx { get; set; }
    }

    /// <summary>One link-recognition row as the page read it.</summary>
    public class CrawlOptions
    {
        public bool IsValid { get; set; }

        public ValidationResult Result { get; set; }

        public int Mode { get; set; }

        public string Pattern { get; set; }
    }

    /// <summary>A node of the Options tree and the page it shows.</summary>
    internal class TreeItem
    {
        public string Name { get; set; }

        public ISettingsPanel Uc { get; set; }

        public string Text { get; set; }

        public List<TreeItem> Childs { get; set; }
    }
}
