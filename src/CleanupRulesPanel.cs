/*
 * Settings panel that edits a list of regular expressions, one per line, plus four checkboxes, and
 * moves them to and from AppSettings through the InitData and SetValue delegates. SetValue drops
 * blank lines and compiles each remaining line with Regex. If a line fails to compile, it returns
 * a ValidationResult naming that line and pointing at the text box, and writes nothing. The link
 * labels insert preset patterns, and the generate button opens a dialog that writes back through
 * Model.Apply. The test button runs the same check before handing the patterns to the test form.
 */
using DwrUi.Forms;
using DwrUtility;
using System;
using System.Text.RegularExpressions;
using System.Linq;
using System.Windows.Forms;
using Tool.Common;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>删除代码</summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class CleanupRulesPanel : UserControl, ISettingsPanel
    {
        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Button btnTest;
        private Label label12;
        private Label label13;
        private TextBox tbxReg;
        private GroupBox groupBox2;
        private CheckBox cbxEng;
        private CheckBox cbDelCode;
        private LinkLabel lblLink;
        private LinkLabel lblJs;
        private LinkLabel lblStyle;
        private CheckBox cbxProperty;
        private Label label1;
        private CheckBox cbxComment;
        private LinkLabel lblAllCode;
        private Button btnGene;

        /// <summary>模型</summary>
        private CleanupModel Model { get; set; }

        /// <summary>初始化数据</summary>
        public Action<ISettingsPanel, AppSettings, bool> InitData { get; set; } = (ISettingsPanel t, AppSettings m, bool b) =>
        {
            // The delegate gets the panel as ISettingsPanel and casts it back, so it only works
            // for a CleanupRulesPanel instance; the bool argument is not used here.
            var c = (CleanupRulesPanel)t;
            c.tbxReg.Text = m.G1;
            c.cbDelCode.Checked = m.G2;
            c.cbxEng.Checked = m.G3;
            c.cbxProperty.Checked = m.G4;
            c.cbxComment.Checked = m.G5;
        };

        /// <summary>数据设置事件</summary>
        public Func<ISettingsPanel, AppSettings, ValidationResult> SetValue { get; set; } = (ISettingsPanel t, AppSettings m) =>
        {
            var c = (CleanupRulesPanel)t;
            // Lines that are only whitespace are dropped, so the lines "a", "", "b" become
            // ["a","b"] and are later stored as "a\r\nb".
            var a = c.tbxReg.Lines.Where(p => !p.IsWhiteSpace()).ToList();
            //判断正则表达式是否正确
            if (a.Count > 0)
            {
                var reg = string.Empty;
                try
                {
                    // reg is assigned before each Regex is built, so when a constructor throws,
                    // reg still holds the offending line for the message; the Regex objects
                    // themselves are discarded.
                    foreach (var s in a) new Regex(reg = s);
                }
                catch (Exception)
                {
                    // Returning here skips every assignment below, so one bad pattern also leaves
                    // the checkbox values in m unchanged.
                    return new ValidationResult($"【{reg}】{ResourceMessages.NotARegex}") { Tbx = c.tbxReg };
                }
            }
            m.G1 = string.Join("\r\n", a);
            m.G2 = c.cbDelCode.Checked;
            m.G3 = c.cbxEng.Checked;
            m.G4 = c.cbxProperty.Checked;
            m.G5 = c.cbxComment.Checked;
            return new ValidationResult();
        };

        #region 构造

        /// <summary>构造</summary>
        public CleanupRulesPanel()
        {
            InitializeComponent();
            FormHelper.AddTip(Controls);
            FormHelper.SelectAllText(tbxReg);
            FormHelper.Tip(cbxComment, MessageTexts2.RemoveCommentsTip);
            // The script, link and style links append through Set, while the all-code link
            // replaces the whole text box.
            lblJs.LinkClicked += (s, e) => Set(ResourceMessages.ScriptPattern);
            lblLink.LinkClicked += (s, e) => Set(ResourceMessages.LinkTagPattern);
            lblStyle.LinkClicked += (s, e) => Set(ResourceMessages.StylePattern);
            lblAllCode.LinkClicked += (s, e) => tbxReg.Text = MessageTexts2.TagPattern;
            // Apply is the path by which the generator dialog puts its result into the text box.
            Model = new CleanupModel { Apply = (str) => tbxReg.Text = str };
            //生成正则表达式
            btnGene.Click += (s, e) => FormHelper.ShowDialog(this, new RegexGeneratorDialog(Model));
            //测试正则表达式
            btnTest.Click += (s, e) =>
            {
                var a = tbxReg.Lines.Where(p => !p.IsWhiteSpace()).ToList();
                //判断正则表达式是否正确
                if (a.Count > 0)
                {
                    var reg = string.Empty;
                    try
                    {
                        // Same compile check as SetValue, but a failure shows a message and stops
                        // instead of returning a result.
                        foreach (var str in a) new Regex(reg = str);
                    }
                    catch (Exception)
                    {
                        FormHelper.Message(ParentForm, $"【{reg}】{ResourceMessages.NotARegexMessage}", 1000);
                        return;
                    }
                }
                // Model.Patterns is set only after every line compiles, so the test form never receives a
                // pattern that fails to build.
                Model.Patterns = a;
                var f = new RegexTestForm(Model);
                // The cast requires the panel's parent form to be a BaseForm.
                FormHelper.ShowDialog((BaseForm)ParentForm, f);
            };
        }

        #endregion

        /// <summary>
        /// If the box holds exactly the all-tags pattern, s replaces it. Otherwise s is skipped
        /// when any trimmed line passes IsContains with s. If neither applies, s is appended on a
        /// new line after the trimmed text, or used alone when the text is blank.
        /// </summary>
        private void Set(string s)
        {
            if (tbxReg.Text == MessageTexts2.TagPattern) tbxReg.Text = s;
            else
            {
                //判断是否已存在
                var b = tbxReg.Lines.Select(p => p.Trim()).ToList().Exists(p => p.IsContains(s));
                if (b) return;
                var str = tbxReg.Text.Trim();
                tbxReg.Text = str.IsWhiteSpace() ? s : $"{str}{Environment.NewLine}{s}";
            }
        }

        /// <summary>
        /// Maps the interface's Name onto Control.Name, which InitializeComponent sets to
        /// "SysDelCode".
        /// </summary>
        string ISettingsPanel.Name
        {
            get { return Name; }
            set { Name = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tbxReg is multiline, which is what lets Lines split the patterns per row.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblAllCode = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblStyle = new System.Windows.Forms.LinkLabel();
            this.lblLink = new System.Windows.Forms.LinkLabel();
            this.lblJs = new System.Windows.Forms.LinkLabel();
            this.btnTest = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.tbxReg = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbxComment = new System.Windows.Forms.CheckBox();
            this.cbxProperty = new System.Windows.Forms.CheckBox();
            this.cbxEng = new System.Windows.Forms.CheckBox();
            this.cbDelCode = new System.Windows.Forms.CheckBox();
            this.btnGene = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGene);
            this.groupBox1.Controls.Add(this.lblAllCode);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.lblStyle);
            this.groupBox1.Controls.Add(this.lblLink);
            this.groupBox1.Controls.Add(this.lblJs);
            this.groupBox1.Controls.Add(this.btnTest);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tbxReg);
            this.groupBox1.Location = new System.Drawing.Point(3, 89);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(579, 284);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "自定义删除代码";
            // 
            // lblAllCode
            // 
            this.lblAllCode.AutoSize = true;
            this.lblAllCode.Location = new System.Drawing.Point(391, 248);
            this.lblAllCode.Name = "lblAllCode";
            this.lblAllCode.Size = new System.Drawing.Size(101, 12);
            this.lblAllCode.TabIndex = 45;
            this.lblAllCode.TabStop = true;
            this.lblAllCode.Text = "删除所有html代码";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(41, 248);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 44;
            this.label1.Text = "常用表达式：";
            // 
            // lblStyle
            // 
            this.lblStyle.AutoSize = true;
            this.lblStyle.Location = new System.Drawing.Point(302, 248);
            this.lblStyle.Name = "lblStyle";
            this.lblStyle.Size = new System.Drawing.Size(83, 12);
            this.lblStyle.TabIndex = 42;
            this.lblStyle.TabStop = true;
            this.lblStyle.Text = "删除style代码";
            // 
            // lblLink
            // 
            this.lblLink.AutoSize = true;
            this.lblLink.Location = new System.Drawing.Point(219, 248);
            this.lblLink.Name = "lblLink";
            this.lblLink.Size = new System.Drawing.Size(77, 12);
            this.lblLink.TabIndex = 41;
            this.lblLink.TabStop = true;
            this.lblLink.Text = "删除link代码";
            // 
            // lblJs
            // 
            this.lblJs.AutoSize = true;
            this.lblJs.Location = new System.Drawing.Point(124, 248);
            this.lblJs.Name = "lblJs";
            this.lblJs.Size = new System.Drawing.Size(89, 12);
            this.lblJs.TabIndex = 40;
            this.lblJs.TabStop = true;
            this.lblJs.Text = "删除script代码";
            // 
            // btnTest
            // 
            this.btnTest.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTest.Location = new System.Drawing.Point(435, 32);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(105, 25);
            this.btnTest.TabIndex = 39;
            this.btnTest.Text = "测试正则表达式";
            this.btnTest.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.LightGray;
            this.label12.Location = new System.Drawing.Point(38, 21);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(137, 12);
            this.label12.TabIndex = 38;
            this.label12.Text = "（每行一条正则表达式）";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(38, 38);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(161, 12);
            this.label13.TabIndex = 36;
            this.label13.Text = "正则表达式匹配删除页面代码";
            // 
            // tbxReg
            // 
            this.tbxReg.Location = new System.Drawing.Point(41, 58);
            this.tbxReg.Multiline = true;
            this.tbxReg.Name = "tbxReg";
            this.tbxReg.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxReg.Size = new System.Drawing.Size(499, 183);
            this.tbxReg.TabIndex = 37;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbxComment);
            this.groupBox2.Controls.Add(this.cbxProperty);
            this.groupBox2.Controls.Add(this.cbxEng);
            this.groupBox2.Controls.Add(this.cbDelCode);
            this.groupBox2.Location = new System.Drawing.Point(3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(579, 79);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "内置删除代码";
            // 
            // cbxComment
            // 
            this.cbxComment.AutoSize = true;
            this.cbxComment.Location = new System.Drawing.Point(435, 27);
            this.cbxComment.Name = "cbxComment";
            this.cbxComment.Size = new System.Drawing.Size(96, 16);
            this.cbxComment.TabIndex = 20;
            this.cbxComment.Text = "删除注释代码";
            this.cbxComment.UseVisualStyleBackColor = true;
            // 
            // cbxProperty
            // 
            this.cbxProperty.AutoSize = true;
            this.cbxProperty.Location = new System.Drawing.Point(40, 49);
            this.cbxProperty.Name = "cbxProperty";
            this.cbxProperty.Size = new System.Drawing.Size(348, 16);
            this.cbxProperty.TabIndex = 19;
            this.cbxProperty.Text = "删除富媒体对象代码，如标签：<meta property=\"og:***\" />";
            this.cbxProperty.UseVisualStyleBackColor = true;
            // 
            // cbxEng
            // 
            this.cbxEng.AutoSize = true;
            this.cbxEng.Location = new System.Drawing.Point(216, 27);
            this.cbxEng.Name = "cbxEng";
            this.cbxEng.Size = new System.Drawing.Size(168, 16);
            this.cbxEng.TabIndex = 18;
            this.cbxEng.Text = "删除自动推送搜索引擎代码";
            this.cbxEng.UseVisualStyleBackColor = true;
            // 
            // cbDelCode
            // 
            this.cbDelCode.AutoSize = true;
            this.cbDelCode.Location = new System.Drawing.Point(40, 27);
            this.cbDelCode.Name = "cbDelCode";
            this.cbDelCode.Size = new System.Drawing.Size(126, 16);
            this.cbDelCode.TabIndex = 15;
            this.cbDelCode.Text = "删除统计/广告代码";
            this.cbDelCode.UseVisualStyleBackColor = true;
            // 
            // btnGene
            // 
            this.btnGene.Font = new System.Drawing.Font("微软雅黑", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGene.Location = new System.Drawing.Point(324, 32);
            this.btnGene.Name = "btnGene";
            this.btnGene.Size = new System.Drawing.Size(105, 25);
            this.btnGene.TabIndex = 46;
            this.btnGene.Text = "生成正则表达式";
            this.btnGene.UseVisualStyleBackColor = true;
            // 
            // CleanupRulesPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "SysDelCode";
            this.Size = new System.Drawing.Size(586, 396);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
