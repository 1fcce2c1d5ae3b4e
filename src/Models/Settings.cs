using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Tool.Models
{
    /// <summary>One page of the Options dialog.</summary>
    public interface ISettingsPanel
    {
        string Name { get; set; }

        Action<ISettingsPanel, AppSettings, bool> InitData { get; set; }

        Func<ISettingsPanel, AppSettings, ValidationResult> SetValue { get; set; }
    }

    /// <summary>The stored options; a new instance carries the defaults.</summary>
    public class AppSettings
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

        public ValidationResult Rcm { get; set; }

        public int Depth { get; set; }

        public string Message { get; set; }
    }

    /// <summary>A node of the Options tree and the page it shows.</summary>
    public class TreeItem
    {
        public string Name { get; set; }

        public ISettingsPanel Uc { get; set; }

        public string Text { get; set; }

        public List<TreeItem> Childs { get; set; }
    }
}
