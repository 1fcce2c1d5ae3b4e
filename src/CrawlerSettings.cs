/*
 * Bundles references to the WinForms controls of one crawler settings panel, together with a
 * download callback and a detail-panel factory. Only Self and Urls come from the constructor, and
 * Urls has no setter, so it stays fixed for the object's lifetime. Every other member is assigned
 * after construction and is null until then.
 */
using System;
using System.Windows.Forms;
using DwrUtility;

namespace Tool.MainForm
{
    class CrawlerSettings
    {
        internal CrawlerSettings(UserControl self, TextBoxBase tbxUrl)
        {
            Self = self;
            Urls = tbxUrl;
        }

        public UserControl Self { get; set; }

        /// <summary>
        /// Typed as TextBoxBase, so either a TextBox or a RichTextBox can be passed in.
        /// </summary>
        public TextBoxBase Urls { get; }

        public TextBox Domain { get; set; }

        public TextBox Include { get; set; }

        public TextBox ExpUrl { get; set; }

        public TextBox Depth { get; set; }

        public TextBox PageNumber { get; set; }

        public ComboBox CrawlScope { get; set; }

        public ComboBox StartType { get; set; }

        public TextBox Cookie { get; set; }

        public ComboBox Simulation { get; set; }

        public TextBox UserAgent { get; set; }

        public ComboBox Encoding { get; set; }

        public CheckBox ToOutSite { get; set; }

        public CheckBox IsDownFile { get; set; }

        public ComboBox Timeout { get; set; }

        public TextBox DirPath { get; set; }

        public ComboBox BatchMode { get; set; }

        public TextBox WidthFrom { get; set; }

        public TextBox WidthTo { get; set; }

        public TextBox HeightFrom { get; set; }

        public TextBox HeightTo { get; set; }

        public TextBox SizeFrom { get; set; }

        public TextBox SizeTo { get; set; }

        public CheckBox DownBackgroundCheck { get; set; }

        public Button BtnCookie { get; set; }

        public Button BtnFolder { get; set; }

        public Button BtnDownload{ get; set; }

        public Action DownloadAction { get; set; }

        public Button BtnBack { get; set; }

        /// <summary>
        /// A delegate, so no panel is built until it is invoked.
        /// </summary>
        public Func<UserControl> CreateDetailPanel { get; set; }

    }
}
