/*
 * First steps of the download wizards. UrlStepPanel builds a titled page with either one URL box
 * or a multiline list with file import, plus a start button and a clear link. It hands these to
 * InputBinder together with the step's mode. When the binder moves on, the panel empties itself
 * and shows the control made from the trimmed input, so the same panel object holds the next step.
 * Each subclass supplies only the title, name, mode, layout and the factory for that next step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// A first step in the style of SiteManagerPanel: a URL box (or a numbered URL list), the start
    /// button and the clear link, bound through InputBinder; going on shows the mode's next step.
    /// </summary>
    [ToolboxItem(false)]
    internal class UrlStepPanel : UserControl
    {
        internal GroupBox groupBox1;
        internal TextBoxBase InputBox;
        internal TitledTextBox ListBox;
        internal Button btnStart;
        internal LinkLabel lbClear;
        internal LinkLabel lbImport;

        protected UrlStepPanel(string title, string name, ActionMode task, bool list, Func<string, Control> next)
        {
            AutoScaleMode = AutoScaleMode.None;
            Name = name;
            Size = new Size(776, 520);
            groupBox1 = new GroupBox { Location = new Point(3, 3), Size = new Size(770, 514), Text = title, Padding = new Padding(6) };
            // One font shared by the label, the start button and the single URL box.
            var font = new Font("宋体", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 134);
            // Layout depends on list: the list form starts near the top to make room for its
            // 310-high box, while the single form is centred lower.
            var label1 = new Label { AutoSize = true, Font = font, Location = new Point(168, list ? 40 : 161), Text = list ? "输入网址（每行一个）" : "输入网址" };
            // Starts disabled with placeholder text; nothing here enables it or changes its text.
            btnStart = new Button { Enabled = false, Font = font, Location = new Point(169, list ? 400 : 268), Size = new Size(386, 50), Text = "-", UseVisualStyleBackColor = true };
            lbClear = new LinkLabel { AutoSize = true, LinkColor = Color.DarkGray, Location = new Point(561, list ? 80 : 224), Text = "清除网址", Visible = false };
            if (list)
            {
                ListBox = new TitledTextBox { Location = new Point(169, 75), Size = new Size(386, 310) };
                // InputBox points at the list's inner box, so the binder and Next read list text
                // the same way as a single URL.
                InputBox = ListBox.ContentBox;
                lbImport = new LinkLabel { AutoSize = true, LinkColor = Color.DarkGray, Location = new Point(561, 100), Text = "从文件导入" };
                lbImport.LinkClicked += (s, e) => Coms.ImportUrls(FindForm(), InputBox);
                groupBox1.Controls.Add(ListBox);
                groupBox1.Controls.Add(lbImport);
            }
            else
            {
                InputBox = new TextBox { Font = font, Location = new Point(169, 213), Size = new Size(386, 31) };
                groupBox1.Controls.Add(InputBox);
            }
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(btnStart);
            groupBox1.Controls.Add(lbClear);
            Controls.Add(groupBox1);

            InputBinder.Bind(new WizardStep
            {
                Task = task,
                Panel = this,
                Btn = btnStart,
                InputBox = InputBox,
                Clear = lbClear,
                FinishAction = () => InputBox.Focus(),
                Next = () =>
                {
                    // For list panels this is the whole multiline text as one string.
                    var text = InputBox.Text.Trim();
                    // Clearing first removes the group box, so the next step fills the panel on
                    // its own.
                    Controls.Clear();
                    Controls.Add(next(text));
                    return true;
                }
            });
        }
    }

    internal class SiteImagePanel : UrlStepPanel
    {
        /// <summary>
        /// Site images go on to a settings step, SiteImageSetting, rather than straight to a
        /// JobControl.
        /// </summary>
        internal SiteImagePanel() : base("整站图片下载", "SiteImage", ActionMode.SiteImages, false, url => new SiteImageSetting(url)) { }
    }

    internal class GenerateLinkPanel : UrlStepPanel
    {
        /// <summary>
        /// Each job panel passes JobControl its mode, title and input, a factory for a new panel of
        /// the same type, and one of JobControl's static members (Crawl, Batch or Files).
        /// </summary>
        internal GenerateLinkPanel() : base("生成整站网址", "GenerateLink", ActionMode.GenLinks, false,
            url => new JobControl(ActionMode.GenLinks, "生成整站网址", url, () => new GenerateLinkPanel(), JobControl.Crawl)) { }
    }

    internal class DealLinkPanel : UrlStepPanel
    {
        internal DealLinkPanel() : base("检查网站死链接", "DealLink", ActionMode.DealLinks, false,
            url => new JobControl(ActionMode.DealLinks, "检查网站死链接", url, () => new DealLinkPanel(), JobControl.Crawl)) { }
    }

    internal class PageBatchPanel : UrlStepPanel
    {
        /// <summary>
        /// List panels give the binder one mode and JobControl another, here PageBats and
        /// PageListDownload. This is the only panel that uses Batch.
        /// </summary>
        internal PageBatchPanel() : base("网页批量下载", "PageBatch", ActionMode.PageBats, true,
            urls => new JobControl(ActionMode.PageListDownload, "网页批量下载", urls, () => new PageBatchPanel(), JobControl.Batch)) { }
    }

    internal class SiteBatchPanel : UrlStepPanel
    {
        internal SiteBatchPanel() : base("整站批量下载", "SiteBatch", ActionMode.SiteAllBat, true,
            urls => new JobControl(ActionMode.SiteListDownload, "整站批量下载", urls, () => new SiteBatchPanel(), JobControl.Crawl)) { }
    }

    internal class DownloadFilePanel : UrlStepPanel
    {
        internal DownloadFilePanel() : base("批量文件下载", "DownloadFile", ActionMode.DownFile, true,
            urls => new JobControl(ActionMode.FileListDownload, "批量文件下载", urls, () => new DownloadFilePanel(), JobControl.Files)) { }
    }
}
