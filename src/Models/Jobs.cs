using System.Collections.Generic;
using System.Windows.Forms;

namespace Tool.Models
{
    /// <summary>The values of a job form, as cached per URL and mode.</summary>
    public class PageRecord
    {
        public List<string> Url { get; set; } = new List<string>();
        public string Domain { get; set; }
        public string IncludeUrl { get; set; }
        public string ExpUrl { get; set; }
        public int Depth { get; set; }
        public int Pn { get; set; }
        public bool Cds { get; set; }
        public bool St { get; set; }
        public string Cookie { get; set; }
        public string UserAgentSelected { get; set; }
        public string UserAgent { get; set; }
        public string Encoding { get; set; }
        /// <summary>保留站外超链接; a form without that box keeps them, as the box does by default.</summary>
        public bool ToOutSite { get; set; } = true;
        public bool IsDf { get; set; }
        public int To { get; set; }
        public string DirPath { get; set; }
        public string Bat { get; set; }
        public int WidthFrom { get; set; }
        public int WidthTo { get; set; }
        public int HeightFrom { get; set; }
        public int HeightTo { get; set; }
        public int SizeFrom { get; set; }
        public int SizeTo { get; set; }
        public bool Dbg { get; set; }
    }

    /// <summary>The controls whose defaults SettingsStore.SetDefaults sets.</summary>
    public class Mod
    {
        public TextBox Depth { get; set; }
        public TextBox Pn { get; set; }
        public ComboBox Cds { get; set; }
        public ComboBox St { get; set; }
        public ComboBox Encoding { get; set; }
        public ComboBox To { get; set; }
        public CheckBox ToOutSite { get; set; }
        public CheckBox IsDownFile { get; set; }
        public TextBox DirPath { get; set; }
    }

    /// <summary>A job as the engine runs it.</summary>
    public class DownloadJob
    {
        /// <summary>The start URLs.</summary>
        public List<string> Urls { get; set; } = new List<string>();

        /// <summary>The form's values.</summary>
        public PageRecord Record { get; set; }

        /// <summary>The save folder.</summary>
        public string SaveDir { get; set; }

        /// <summary>The mode.</summary>
        public ActionMode Mode { get; set; }
    }

    /// <summary>A message the engine reports with its step.</summary>
    public class CrawlMessage
    {
        public CrawlMessage(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }

    /// <summary>What the update check tells of the latest version.</summary>
    public class UpgradeInfo
    {
        public string Version { get; set; }

        public string Notes { get; set; }

        public string Url { get; set; }
    }
}
