/*
 * Settings panel with five recognition rows (Link, Js, Css, Img, File), each a mode combo plus a
 * pattern text box. InitData copies AppSettings fields C2 to C11 into the rows, each mode field
 * followed by its pattern field. SetValue reads the rows back through ReadRow and writes them to
 * the settings only after all five pass. The constructor hands each row's combo, box and two
 * labels to ComboBoxVisibilityBinder, and the all checkbox sets every combo at once.
 */
using DwrUi.Forms;
using DwrUi.UiMethod;
using DwrUtility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tool.Common;
using Tool.Models;

namespace Tool.MainForm
{
    [ToolboxItem(false)]
    class SysLinkPanel : UserControl, ISettingsPanel
    {
        public SysLinkPanel()
        {
            // Must run first: the Bind and AddTip calls below use controls that are null until
            // InitializeComponent creates them.
            InitializeComponent();

            ComboBoxVisibilityBinder.Bind(cbxLink, tbxLink, lblLink, lblLinkTip);
            ComboBoxVisibilityBinder.Bind(cbxJs, tbxJs, lblJs, lblJsTip);
            ComboBoxVisibilityBinder.Bind(cbxCss, tbxCss, lblCss, lblCssTip);
            ComboBoxVisibilityBinder.Bind(cbxImg, tbxImg, lblImg, lblImgTip);
            ComboBoxVisibilityBinder.Bind(cbxFile, tbxFile, lblFile, lblFileTip);

            FormHelper.AddTip(Controls);
        }

        /// <summary>
        /// The ISettingsPanel argument is cast back to SysLinkPanel, so passing any other panel
        /// type throws InvalidCastException.
        /// </summary>
        public Action<ISettingsPanel, AppSettings, bool> InitData { get; set; } = (t, m, b) =>
        {
            var s = (SysLinkPanel)t;

            // Checked only when all five modes equal 1. For example, C8 = 0 leaves it clear. If
            // this changes the box's state, cbxAll_CheckedChanged fires and forces every combo to
            // "1" or "0". The individual assignments must therefore come after this line to
            // restore each row's own value.
            s.cbxAll.Checked = m.C2 == 1 && m.C4 == 1 && m.C6 == 1 && m.C8 == 1 && m.C10 == 1;

            // Modes are set in their string form, the same form cbxAll_CheckedChanged uses.
            s.cbxLink.SelectedValue = m.C2.ToString();
            s.tbxLink.Text = m.C3;

            s.cbxJs.SelectedValue = m.C4.ToString();
            s.tbxJs.Text = m.C5;

            s.cbxCss.SelectedValue = m.C6.ToString();
            s.tbxCss.Text = m.C7;

            s.cbxImg.SelectedValue = m.C8.ToString();
            s.tbxImg.Text = m.C9;

            s.cbxFile.SelectedValue = m.C10.ToString();
            s.tbxFile.Text = m.C11;
        };

        /// <summary>
        /// Reads one row into Mode (combo value) and Pattern. At VisibleValue the
        /// trimmed pattern must not be blank, so "  a.js " is stored as "a.js". At any other value
        /// the pattern becomes null.
        /// </summary>
        private static CrawlOptions ReadRow(ComboBox cbx, TextBox tbx)
        {
            // Throws NullReferenceException if the combo has no selected value.
            var v = cbx.SelectedValue.ToString().ToInt();
            var l = tbx.Text.Trim();
            if (v == ComboBoxVisibilityBinder.VisibleValue)
            {
                if (l.IsWhiteSpace())
                {
                    // The failed result carries the offending box in Tbx, and Mode and Pattern
                    // keep their defaults.
                    return new CrawlOptions()
                    {
                        IsValid = false,
                        Result = new ValidationResult(MessageTexts2.EnterMatchRule)
                        {
                            Tbx = tbx,
                        }
                    };
                }
            }
            else
            {
                l = null;
            }

            return new CrawlOptions()
            {
                IsValid = true,
                Mode = v,
                Pattern = l
            };
        }

        /// <summary>
        /// Rows are read in the order link, js, css, img, file. The first invalid row's result is
        /// returned at once, so later rows are not checked and m is left untouched. This keeps the
        /// settings from ending up half updated.
        /// </summary>
        public Func<ISettingsPanel, AppSettings, ValidationResult> SetValue { get; set; } = (t, m) =>
        {
            var s = (SysLinkPanel)t;

            var lk = ReadRow(s.cbxLink, s.tbxLink);
            if (!lk.IsValid)
            {
                return lk.Result;
            }
            var js = ReadRow(s.cbxJs, s.tbxJs);
            if (!js.IsValid)
            {
                return js.Result;
            }
            var css = ReadRow(s.cbxCss, s.tbxCss);
            if (!css.IsValid)
            {
                return css.Result;
            }
            var img = ReadRow(s.cbxImg, s.tbxImg);
            if (!img.IsValid)
            {
                return img.Result;
            }
            var file = ReadRow(s.cbxFile, s.tbxFile);
            if (!file.IsValid)
            {
                return file.Result;
            }

            // Mirrors InitData: each mode goes to an even field and its pattern to the next odd
            // one. A row not at VisibleValue stores a null pattern.
            m.C2 = lk.Mode;
            m.C3 = lk.Pattern;

            m.C4 = js.Mode;
            m.C5 = js.Pattern;

            m.C6 = css.Mode;
            m.C7 = css.Pattern;

            m.C8 = img.Mode;
            m.C9 = img.Pattern;

            m.C10 = file.Mode;
            m.C11 = file.Pattern;

            return new ValidationResult();
        };

        /// <summary>
        /// Checking the box sends every row to "1" and clearing it sends every row to "0", whatever
        /// values they held before.
        /// </summary>
        private void cbxAll_CheckedChanged(object sender, EventArgs e)
        {
            var c = cbxAll.Checked;
            var v = c ? "1" : "0";
            var l = new System.Collections.Generic.List<ComboBox>();
            l.Add(cbxLink);
            l.Add(cbxJs);
            l.Add(cbxCss);
            l.Add(cbxImg);
            l.Add(cbxFile);
            foreach (var item in l)
            {
                item.SelectedValue = v;
            }
        }

        /// <summary>
        /// The components container is disposed only on an explicit Dispose, not from the
        /// finalizer; the base call then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Five 580x60 group boxes are stacked at y = 16, 82, 148, 214 and 280, 66 pixels apart.
        /// Each holds a mode combo, a pattern box, two labels and a tip label docked right.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblJsTip = new System.Windows.Forms.Label();
            this.cbxJs = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxJs = new System.Windows.Forms.TextBox();
            this.lblJs = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblLinkTip = new System.Windows.Forms.Label();
            this.cbxLink = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxLink = new System.Windows.Forms.TextBox();
            this.lblLink = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblCssTip = new System.Windows.Forms.Label();
            this.cbxCss = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxCss = new System.Windows.Forms.TextBox();
            this.lblCss = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lblImgTip = new System.Windows.Forms.Label();
            this.cbxImg = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxImg = new System.Windows.Forms.TextBox();
            this.lblImg = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.lblFileTip = new System.Windows.Forms.Label();
            this.cbxFile = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbxFile = new System.Windows.Forms.TextBox();
            this.lblFile = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cbxAll = new System.Windows.Forms.CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblJsTip);
            this.groupBox2.Controls.Add(this.cbxJs);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.tbxJs);
            this.groupBox2.Controls.Add(this.lblJs);
            this.groupBox2.Location = new System.Drawing.Point(3, 82);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(580, 60);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "脚本链接";
            // 
            // lblJsTip
            // 
            this.lblJsTip.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblJsTip.ForeColor = System.Drawing.Color.DarkGray;
            this.lblJsTip.Location = new System.Drawing.Point(213, 17);
            this.lblJsTip.Name = "lblJsTip";
            this.lblJsTip.Size = new System.Drawing.Size(364, 40);
            this.lblJsTip.TabIndex = 67;
            this.lblJsTip.Text = "识别非正常HTML标签脚本链接、js文本内容链接。Js加载Js脚本链接，及捕获Js文本内容的图片和样式文件、import样式文件等。";
            // 
            // cbxJs
            // 
            this.cbxJs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxJs.FormattingEnabled = true;
            this.cbxJs.Location = new System.Drawing.Point(98, 23);
            this.cbxJs.Name = "cbxJs";
            this.cbxJs.Size = new System.Drawing.Size(98, 20);
            this.cbxJs.TabIndex = 65;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(38, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 64;
            this.label2.Text = "启用识别";
            // 
            // tbxJs
            // 
            this.tbxJs.Location = new System.Drawing.Point(270, 25);
            this.tbxJs.Name = "tbxJs";
            this.tbxJs.Size = new System.Drawing.Size(269, 21);
            this.tbxJs.TabIndex = 64;
            // 
            // lblJs
            // 
            this.lblJs.AutoSize = true;
            this.lblJs.Location = new System.Drawing.Point(211, 28);
            this.lblJs.Name = "lblJs";
            this.lblJs.Size = new System.Drawing.Size(53, 12);
            this.lblJs.TabIndex = 63;
            this.lblJs.Text = "匹配内容";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblLinkTip);
            this.groupBox1.Controls.Add(this.cbxLink);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.tbxLink);
            this.groupBox1.Controls.Add(this.lblLink);
            this.groupBox1.Location = new System.Drawing.Point(3, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 60);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "超链接";
            // 
            // lblLinkTip
            // 
            this.lblLinkTip.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblLinkTip.ForeColor = System.Drawing.Color.DarkGray;
            this.lblLinkTip.Location = new System.Drawing.Point(213, 17);
            this.lblLinkTip.Name = "lblLinkTip";
            this.lblLinkTip.Size = new System.Drawing.Size(364, 40);
            this.lblLinkTip.TabIndex = 66;
            this.lblLinkTip.Text = "识别非正常HTML标签超链接，如在Script脚本内部的链接、Json字符串里的链接等。";
            // 
            // cbxLink
            // 
            this.cbxLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxLink.FormattingEnabled = true;
            this.cbxLink.Location = new System.Drawing.Point(98, 23);
            this.cbxLink.Name = "cbxLink";
            this.cbxLink.Size = new System.Drawing.Size(98, 20);
            this.cbxLink.TabIndex = 65;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 64;
            this.label3.Text = "启用识别";
            // 
            // tbxLink
            // 
            this.tbxLink.Location = new System.Drawing.Point(270, 25);
            this.tbxLink.Name = "tbxLink";
            this.tbxLink.Size = new System.Drawing.Size(269, 21);
            this.tbxLink.TabIndex = 64;
            // 
            // lblLink
            // 
            this.lblLink.AutoSize = true;
            this.lblLink.Location = new System.Drawing.Point(211, 28);
            this.lblLink.Name = "lblLink";
            this.lblLink.Size = new System.Drawing.Size(53, 12);
            this.lblLink.TabIndex = 63;
            this.lblLink.Text = "匹配内容";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.lblCssTip);
            this.groupBox3.Controls.Add(this.cbxCss);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.tbxCss);
            this.groupBox3.Controls.Add(this.lblCss);
            this.groupBox3.Location = new System.Drawing.Point(3, 148);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(580, 60);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "样式链接";
            // 
            // lblCssTip
            // 
            this.lblCssTip.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblCssTip.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCssTip.Location = new System.Drawing.Point(213, 17);
            this.lblCssTip.Name = "lblCssTip";
            this.lblCssTip.Size = new System.Drawing.Size(364, 40);
            this.lblCssTip.TabIndex = 67;
            this.lblCssTip.Text = "识别动态加载样式文件链接，及相关的import样式文件。";
            // 
            // cbxCss
            // 
            this.cbxCss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCss.FormattingEnabled = true;
            this.cbxCss.Location = new System.Drawing.Point(98, 23);
            this.cbxCss.Name = "cbxCss";
            this.cbxCss.Size = new System.Drawing.Size(98, 20);
            this.cbxCss.TabIndex = 65;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 64;
            this.label1.Text = "启用识别";
            // 
            // tbxCss
            // 
            this.tbxCss.Location = new System.Drawing.Point(270, 25);
            this.tbxCss.Name = "tbxCss";
            this.tbxCss.Size = new System.Drawing.Size(269, 21);
            this.tbxCss.TabIndex = 64;
            // 
            // lblCss
            // 
            this.lblCss.AutoSize = true;
            this.lblCss.Location = new System.Drawing.Point(211, 28);
            this.lblCss.Name = "lblCss";
            this.lblCss.Size = new System.Drawing.Size(53, 12);
            this.lblCss.TabIndex = 63;
            this.lblCss.Text = "匹配内容";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lblImgTip);
            this.groupBox4.Controls.Add(this.cbxImg);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.tbxImg);
            this.groupBox4.Controls.Add(this.lblImg);
            this.groupBox4.Location = new System.Drawing.Point(3, 214);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(580, 60);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "图片链接";
            // 
            // lblImgTip
            // 
            this.lblImgTip.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblImgTip.ForeColor = System.Drawing.Color.DarkGray;
            this.lblImgTip.Location = new System.Drawing.Point(213, 17);
            this.lblImgTip.Name = "lblImgTip";
            this.lblImgTip.Size = new System.Drawing.Size(364, 40);
            this.lblImgTip.TabIndex = 68;
            this.lblImgTip.Text = "支持识别HTML图片链接，如在Script脚本内部的的图片链接、页面Json输出的图片链接。";
            // 
            // cbxImg
            // 
            this.cbxImg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxImg.FormattingEnabled = true;
            this.cbxImg.Location = new System.Drawing.Point(98, 23);
            this.cbxImg.Name = "cbxImg";
            this.cbxImg.Size = new System.Drawing.Size(98, 20);
            this.cbxImg.TabIndex = 65;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 64;
            this.label4.Text = "启用识别";
            // 
            // tbxImg
            // 
            this.tbxImg.Location = new System.Drawing.Point(270, 25);
            this.tbxImg.Name = "tbxImg";
            this.tbxImg.Size = new System.Drawing.Size(269, 21);
            this.tbxImg.TabIndex = 64;
            // 
            // lblImg
            // 
            this.lblImg.AutoSize = true;
            this.lblImg.Location = new System.Drawing.Point(211, 28);
            this.lblImg.Name = "lblImg";
            this.lblImg.Size = new System.Drawing.Size(53, 12);
            this.lblImg.TabIndex = 63;
            this.lblImg.Text = "匹配内容";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.lblFileTip);
            this.groupBox5.Controls.Add(this.cbxFile);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this.tbxFile);
            this.groupBox5.Controls.Add(this.lblFile);
            this.groupBox5.Location = new System.Drawing.Point(3, 280);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(580, 60);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "文件链接";
            // 
            // lblFileTip
            // 
            this.lblFileTip.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblFileTip.ForeColor = System.Drawing.Color.DarkGray;
            this.lblFileTip.Location = new System.Drawing.Point(213, 17);
            this.lblFileTip.Name = "lblFileTip";
            this.lblFileTip.Size = new System.Drawing.Size(364, 40);
            this.lblFileTip.TabIndex = 69;
            this.lblFileTip.Text = "特殊文件链接识别，Flash文件、视频文件、压缩文件、psd文件等。";
            // 
            // cbxFile
            // 
            this.cbxFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFile.FormattingEnabled = true;
            this.cbxFile.Location = new System.Drawing.Point(98, 23);
            this.cbxFile.Name = "cbxFile";
            this.cbxFile.Size = new System.Drawing.Size(98, 20);
            this.cbxFile.TabIndex = 65;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 64;
            this.label5.Text = "启用识别";
            // 
            // tbxFile
            // 
            this.tbxFile.Location = new System.Drawing.Point(270, 25);
            this.tbxFile.Name = "tbxFile";
            this.tbxFile.Size = new System.Drawing.Size(269, 21);
            this.tbxFile.TabIndex = 64;
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(211, 28);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(53, 12);
            this.lblFile.TabIndex = 63;
            this.lblFile.Text = "匹配内容";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.DarkGray;
            this.label6.Location = new System.Drawing.Point(9, 347);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(365, 12);
            this.label6.TabIndex = 33;
            this.label6.Text = "此选项用来识别特殊链接，如果页面不含特殊链接是不需要开启的。";
            // 
            // cbxAll
            // 
            this.cbxAll.AutoSize = true;
            this.cbxAll.Location = new System.Drawing.Point(457, 3);
            this.cbxAll.Name = "cbxAll";
            this.cbxAll.Size = new System.Drawing.Size(120, 16);
            this.cbxAll.TabIndex = 34;
            this.cbxAll.Text = "全部开启智能识别";
            this.cbxAll.UseVisualStyleBackColor = true;
            this.cbxAll.CheckedChanged += new System.EventHandler(this.cbxAll_CheckedChanged);
            // 
            // SysLink
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cbxAll);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "SysLink";
            this.Size = new System.Drawing.Size(586, 396);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxJs;
        private System.Windows.Forms.Label lblJs;
        private System.Windows.Forms.ComboBox cbxJs;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cbxLink;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbxLink;
        private System.Windows.Forms.Label lblLink;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cbxCss;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxCss;
        private System.Windows.Forms.Label lblCss;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox cbxImg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxImg;
        private System.Windows.Forms.Label lblImg;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ComboBox cbxFile;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbxFile;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox cbxAll;
        private System.Windows.Forms.Label lblLinkTip;
        private System.Windows.Forms.Label lblJsTip;
        private System.Windows.Forms.Label lblCssTip;
        private System.Windows.Forms.Label lblImgTip;
        private System.Windows.Forms.Label lblFileTip;
    }
}
