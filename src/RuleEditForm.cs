/*
 * Builds a fixed-size dialog for editing one PatternModel. It lets the user pick which characters
 * to match, either a predefined class or custom ranges plus other characters, and a length rule,
 * and it shows read-only character and length code previews. The constructor stores the model,
 * creates the controls, then fills Choices from those controls before calling
 * CharDialogController.Attach. The Esc key is passed to FormHelper.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DwrUi.Forms;
using Tool.Common;
using Tool.Models;

namespace Tool.MainForm
{
    internal class RuleEditForm : BaseForm
    {
        #region Controls

        private IContainer components;
        internal Button btnSave;
        private Panel panel3;
        internal Label label9;
        private Label label10;
        internal TextBox LengthResultBox;
        internal TextBox tbxCrRes;
        private Label label11;
        internal Label lblLongDesc;
        internal TextBox rbnLong6A;
        internal TextBox rbnLong5A;
        internal RadioButton rbnLong3;
        internal CheckBox cbxLongLess;
        internal RadioButton rbnLong1;
        internal RadioButton rbnLong2;
        internal Label label4;
        internal RadioButton rbnLong4;
        internal TextBox rbnLong6B;
        internal RadioButton rbnLong5;
        internal Label label3;
        internal RadioButton rbnLong6;
        internal Label label1;
        internal Label label2;
        internal TextBox rbnLong4A;
        internal Panel CustomCharPanel;
        internal CheckBox DigitsCheck;
        internal Label label20;
        internal TextBox OtherCharsBox;
        internal Label label19;
        internal CheckBox UppercaseCheck;
        internal CheckBox cbxCrBool;
        internal CheckBox LowercaseCheck;
        internal Panel MatchTypePanel;
        internal RadioButton AnyExceptNewlineRadio;
        internal RadioButton WordCharRadio;
        internal RadioButton WhitespaceRadio;
        internal RadioButton DigitRadio;
        internal RadioButton NotWordCharRadio;
        internal RadioButton NotWhitespaceRadio;
        internal RadioButton NotDigitRadio;
        internal RadioButton rbnCharSel2;
        internal RadioButton rbnCharSel1;
        internal Label lblCharDesc;
        internal Label label13;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        internal CheckBox ChineseCheck;

        #endregion

        #region Props

        /// <summary>正则表达式模型</summary>
        internal PatternModel Pattern { get; set; }

        /// <summary>正则表达式控件数据绑定</summary>
        internal List<CharItem> Choices = new List<CharItem>();

        #endregion

        /// <summary>
        /// A null model returns at once, so InitializeComponent never runs and every control field
        /// and Pattern stay null.
        /// </summary>
        internal RuleEditForm(PatternModel md)
        {
            if (md == null) return;

            Pattern = md;
            InitializeComponent();

            // Must follow InitializeComponent, since each entry reads a live control's Name and
            // Text; entries come in order: the seven class radios, then the four range checkboxes,
            // each paired with a LabelTexts description.
            Choices.Clear();
            Choices.AddRange(new[]
            {
                new CharItem(AnyExceptNewlineRadio.Name, AnyExceptNewlineRadio.Text, LabelTexts.AnyChar),
                new CharItem(WordCharRadio.Name, WordCharRadio.Text, LabelTexts.WordChar),
                new CharItem(NotWordCharRadio.Name, NotWordCharRadio.Text, LabelTexts.NonWordChar),
                new CharItem(WhitespaceRadio.Name, WhitespaceRadio.Text, LabelTexts.SpaceChar),
                new CharItem(NotWhitespaceRadio.Name, NotWhitespaceRadio.Text, LabelTexts.NonSpaceChar),
                new CharItem(DigitRadio.Name, DigitRadio.Text, LabelTexts.DigitChar),
                new CharItem(NotDigitRadio.Name, NotDigitRadio.Text, LabelTexts.NonDigitChar),

                new CharItem(LowercaseCheck.Name, LowercaseCheck.Text, LabelTexts.LowerRange),
                new CharItem(UppercaseCheck.Name, UppercaseCheck.Text, LabelTexts.UpperRange),
                new CharItem(DigitsCheck.Name, DigitsCheck.Text, LabelTexts.DigitRange),
                new CharItem(ChineseCheck.Name, ChineseCheck.Text, LabelTexts.ChineseRange)
            });

            // Called last, once Pattern, the controls and Choices are all set.
            CharDialogController.Attach(this);
        }

        /// <summary>Esc关闭模态框</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // FormHelper.Esc decides the result for every key, including Esc.
            return FormHelper.Esc(this, msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            // Only disposes components when called from Dispose(), not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// CustomCharPanel and MatchTypePanel share location (1, 77) and size 508x150 and both
        /// start hidden, so they overlap in the same slot. AcceptButton makes Enter trigger
        /// btnSave. Layout is suspended while controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(RuleEditForm));
            this.btnSave = new Button();
            this.panel3 = new Panel();
            this.label9 = new Label();
            this.label10 = new Label();
            this.LengthResultBox = new TextBox();
            this.tbxCrRes = new TextBox();
            this.label11 = new Label();
            this.lblLongDesc = new Label();
            this.rbnLong6A = new TextBox();
            this.rbnLong5A = new TextBox();
            this.rbnLong3 = new RadioButton();
            this.cbxLongLess = new CheckBox();
            this.rbnLong1 = new RadioButton();
            this.rbnLong2 = new RadioButton();
            this.label4 = new Label();
            this.rbnLong4 = new RadioButton();
            this.rbnLong6B = new TextBox();
            this.rbnLong5 = new RadioButton();
            this.label3 = new Label();
            this.rbnLong6 = new RadioButton();
            this.label1 = new Label();
            this.label2 = new Label();
            this.rbnLong4A = new TextBox();
            this.CustomCharPanel = new Panel();
            this.ChineseCheck = new CheckBox();
            this.DigitsCheck = new CheckBox();
            this.label20 = new Label();
            this.OtherCharsBox = new TextBox();
            this.label19 = new Label();
            this.UppercaseCheck = new CheckBox();
            this.cbxCrBool = new CheckBox();
            this.LowercaseCheck = new CheckBox();
            this.MatchTypePanel = new Panel();
            this.AnyExceptNewlineRadio = new RadioButton();
            this.WordCharRadio = new RadioButton();
            this.WhitespaceRadio = new RadioButton();
            this.DigitRadio = new RadioButton();
            this.NotWordCharRadio = new RadioButton();
            this.NotWhitespaceRadio = new RadioButton();
            this.NotDigitRadio = new RadioButton();
            this.lblCharDesc = new Label();
            this.rbnCharSel2 = new RadioButton();
            this.rbnCharSel1 = new RadioButton();
            this.label13 = new Label();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.panel3.SuspendLayout();
            this.CustomCharPanel.SuspendLayout();
            this.MatchTypePanel.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(12, 600);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(510, 48);
            this.btnSave.TabIndex = 400;
            this.btnSave.Text = "-";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.White;
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.LengthResultBox);
            this.panel3.Controls.Add(this.tbxCrRes);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Location = new Point(13, 654);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(509, 73);
            this.panel3.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.DimGray;
            this.label9.Location = new Point(16, 10);
            this.label9.Margin = new Padding(0);
            this.label9.Name = "label9";
            this.label9.Size = new Size(426, 17);
            this.label9.TabIndex = 46;
            this.label9.Text = "-------------------------------------代码预览-------------------------------------";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(20, 36);
            this.label10.Name = "label10";
            this.label10.Size = new Size(56, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "字符代码";
            // 
            // LengthResultBox
            // 
            this.LengthResultBox.Location = new Point(301, 33);
            this.LengthResultBox.Name = "LengthResultBox";
            this.LengthResultBox.ReadOnly = true;
            this.LengthResultBox.Size = new Size(150, 23);
            this.LengthResultBox.TabIndex = 510;
            // 
            // tbxCrRes
            // 
            this.tbxCrRes.Location = new Point(82, 33);
            this.tbxCrRes.Name = "tbxCrRes";
            this.tbxCrRes.ReadOnly = true;
            this.tbxCrRes.Size = new Size(150, 23);
            this.tbxCrRes.TabIndex = 500;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(238, 36);
            this.label11.Name = "label11";
            this.label11.Size = new Size(56, 17);
            this.label11.TabIndex = 44;
            this.label11.Text = "长度代码";
            // 
            // lblLongDesc
            // 
            this.lblLongDesc.BackColor = Color.White;
            this.lblLongDesc.Dock = DockStyle.Bottom;
            this.lblLongDesc.ForeColor = Color.Blue;
            this.lblLongDesc.Location = new Point(3, 235);
            this.lblLongDesc.Name = "lblLongDesc";
            this.lblLongDesc.Padding = new Padding(8, 0, 8, 0);
            this.lblLongDesc.Size = new Size(503, 35);
            this.lblLongDesc.TabIndex = 61;
            this.lblLongDesc.Text = "选项解释：";
            this.lblLongDesc.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // rbnLong6A
            // 
            this.rbnLong6A.Location = new Point(86, 147);
            this.rbnLong6A.Name = "rbnLong6A";
            this.rbnLong6A.Size = new Size(44, 23);
            this.rbnLong6A.TabIndex = 280;
            // 
            // rbnLong5A
            // 
            this.rbnLong5A.Location = new Point(87, 100);
            this.rbnLong5A.Name = "rbnLong5A";
            this.rbnLong5A.Size = new Size(44, 23);
            this.rbnLong5A.TabIndex = 270;
            // 
            // rbnLong3
            // 
            this.rbnLong3.AutoSize = true;
            this.rbnLong3.Location = new Point(182, 29);
            this.rbnLong3.Name = "rbnLong3";
            this.rbnLong3.Size = new Size(85, 21);
            this.rbnLong3.TabIndex = 220;
            this.rbnLong3.Text = "长度=0或1";
            this.rbnLong3.UseVisualStyleBackColor = true;
            // 
            // cbxLongLess
            // 
            this.cbxLongLess.AutoSize = true;
            this.cbxLongLess.Location = new Point(20, 203);
            this.cbxLongLess.Name = "cbxLongLess";
            this.cbxLongLess.Size = new Size(111, 21);
            this.cbxLongLess.TabIndex = 300;
            this.cbxLongLess.Text = "但长度尽可能短";
            this.cbxLongLess.UseVisualStyleBackColor = true;
            // 
            // rbnLong1
            // 
            this.rbnLong1.AutoSize = true;
            this.rbnLong1.Location = new Point(20, 29);
            this.rbnLong1.Name = "rbnLong1";
            this.rbnLong1.Size = new Size(75, 21);
            this.rbnLong1.TabIndex = 200;
            this.rbnLong1.Text = "长度>=0";
            this.rbnLong1.UseVisualStyleBackColor = true;
            // 
            // rbnLong2
            // 
            this.rbnLong2.AutoSize = true;
            this.rbnLong2.Location = new Point(101, 29);
            this.rbnLong2.Name = "rbnLong2";
            this.rbnLong2.Size = new Size(75, 21);
            this.rbnLong2.TabIndex = 210;
            this.rbnLong2.Text = "长度>=1";
            this.rbnLong2.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(17, 173);
            this.label4.Margin = new Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(208, 17);
            this.label4.TabIndex = 25;
            this.label4.Text = "----------------------------------------";
            // 
            // rbnLong4
            // 
            this.rbnLong4.AutoSize = true;
            this.rbnLong4.Location = new Point(20, 75);
            this.rbnLong4.Name = "rbnLong4";
            this.rbnLong4.Size = new Size(59, 21);
            this.rbnLong4.TabIndex = 230;
            this.rbnLong4.Text = "长度=";
            this.rbnLong4.UseVisualStyleBackColor = true;
            // 
            // rbnLong6B
            // 
            this.rbnLong6B.Location = new Point(206, 147);
            this.rbnLong6B.Name = "rbnLong6B";
            this.rbnLong6B.Size = new Size(44, 23);
            this.rbnLong6B.TabIndex = 290;
            // 
            // rbnLong5
            // 
            this.rbnLong5.AutoSize = true;
            this.rbnLong5.Location = new Point(20, 102);
            this.rbnLong5.Name = "rbnLong5";
            this.rbnLong5.Size = new Size(68, 21);
            this.rbnLong5.TabIndex = 240;
            this.rbnLong5.Text = "长度>=";
            this.rbnLong5.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(132, 150);
            this.label3.Name = "label3";
            this.label3.Size = new Size(74, 17);
            this.label3.TabIndex = 23;
            this.label3.Text = "并且长度<=";
            // 
            // rbnLong6
            // 
            this.rbnLong6.AutoSize = true;
            this.rbnLong6.Location = new Point(20, 147);
            this.rbnLong6.Name = "rbnLong6";
            this.rbnLong6.Size = new Size(68, 21);
            this.rbnLong6.TabIndex = 250;
            this.rbnLong6.Text = "长度>=";
            this.rbnLong6.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.FromArgb(224, 224, 224);
            this.label1.Location = new Point(18, 55);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(208, 17);
            this.label1.TabIndex = 18;
            this.label1.Text = "----------------------------------------";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.FromArgb(224, 224, 224);
            this.label2.Location = new Point(17, 127);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(208, 17);
            this.label2.TabIndex = 21;
            this.label2.Text = "----------------------------------------";
            // 
            // rbnLong4A
            // 
            this.rbnLong4A.Location = new Point(87, 73);
            this.rbnLong4A.Name = "rbnLong4A";
            this.rbnLong4A.Size = new Size(44, 23);
            this.rbnLong4A.TabIndex = 260;
            // 
            // CustomCharPanel
            // 
            this.CustomCharPanel.BackColor = Color.White;
            this.CustomCharPanel.Controls.Add(this.ChineseCheck);
            this.CustomCharPanel.Controls.Add(this.DigitsCheck);
            this.CustomCharPanel.Controls.Add(this.label20);
            this.CustomCharPanel.Controls.Add(this.OtherCharsBox);
            this.CustomCharPanel.Controls.Add(this.label19);
            this.CustomCharPanel.Controls.Add(this.UppercaseCheck);
            this.CustomCharPanel.Controls.Add(this.cbxCrBool);
            this.CustomCharPanel.Controls.Add(this.LowercaseCheck);
            this.CustomCharPanel.Location = new Point(1, 77);
            this.CustomCharPanel.Name = "CustomCharPanel";
            this.CustomCharPanel.Size = new Size(508, 150);
            this.CustomCharPanel.TabIndex = 16;
            this.CustomCharPanel.Visible = false;
            // 
            // ChineseCheck
            // 
            this.ChineseCheck.AutoSize = true;
            this.ChineseCheck.Location = new Point(238, 15);
            this.ChineseCheck.Name = "ChineseCheck";
            this.ChineseCheck.Size = new Size(51, 21);
            this.ChineseCheck.TabIndex = 401;
            this.ChineseCheck.Text = "中文";
            this.ChineseCheck.UseVisualStyleBackColor = true;
            // 
            // DigitsCheck
            // 
            this.DigitsCheck.AutoSize = true;
            this.DigitsCheck.Location = new Point(181, 15);
            this.DigitsCheck.Name = "DigitsCheck";
            this.DigitsCheck.Size = new Size(51, 21);
            this.DigitsCheck.TabIndex = 100;
            this.DigitsCheck.Text = "数字";
            this.DigitsCheck.UseVisualStyleBackColor = true;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(19, 43);
            this.label20.Name = "label20";
            this.label20.Size = new Size(56, 17);
            this.label20.TabIndex = 54;
            this.label20.Text = "其他字符";
            // 
            // OtherCharsBox
            // 
            this.OtherCharsBox.Location = new Point(81, 40);
            this.OtherCharsBox.Name = "OtherCharsBox";
            this.OtherCharsBox.Size = new Size(278, 23);
            this.OtherCharsBox.TabIndex = 110;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.ForeColor = Color.Gainsboro;
            this.label19.Location = new Point(16, 76);
            this.label19.Margin = new Padding(0);
            this.label19.Name = "label19";
            this.label19.Size = new Size(198, 17);
            this.label19.TabIndex = 55;
            this.label19.Text = "--------------------------------------";
            // 
            // UppercaseCheck
            // 
            this.UppercaseCheck.AutoSize = true;
            this.UppercaseCheck.Location = new Point(100, 15);
            this.UppercaseCheck.Name = "UppercaseCheck";
            this.UppercaseCheck.Size = new Size(75, 21);
            this.UppercaseCheck.TabIndex = 90;
            this.UppercaseCheck.Text = "大写字母";
            this.UppercaseCheck.UseVisualStyleBackColor = true;
            // 
            // cbxCrBool
            // 
            this.cbxCrBool.AutoSize = true;
            this.cbxCrBool.Location = new Point(19, 102);
            this.cbxCrBool.Name = "cbxCrBool";
            this.cbxCrBool.Size = new Size(327, 21);
            this.cbxCrBool.TabIndex = 120;
            this.cbxCrBool.Text = "取反义（即除以上勾选项及自定义字符以外的任意字符）";
            this.cbxCrBool.UseVisualStyleBackColor = true;
            // 
            // LowercaseCheck
            // 
            this.LowercaseCheck.AutoSize = true;
            this.LowercaseCheck.Location = new Point(19, 15);
            this.LowercaseCheck.Name = "LowercaseCheck";
            this.LowercaseCheck.Size = new Size(75, 21);
            this.LowercaseCheck.TabIndex = 80;
            this.LowercaseCheck.Text = "小写字母";
            this.LowercaseCheck.UseVisualStyleBackColor = true;
            // 
            // MatchTypePanel
            // 
            this.MatchTypePanel.Controls.Add(this.AnyExceptNewlineRadio);
            this.MatchTypePanel.Controls.Add(this.WordCharRadio);
            this.MatchTypePanel.Controls.Add(this.WhitespaceRadio);
            this.MatchTypePanel.Controls.Add(this.DigitRadio);
            this.MatchTypePanel.Controls.Add(this.NotWordCharRadio);
            this.MatchTypePanel.Controls.Add(this.NotWhitespaceRadio);
            this.MatchTypePanel.Controls.Add(this.NotDigitRadio);
            this.MatchTypePanel.Location = new Point(1, 77);
            this.MatchTypePanel.Name = "MatchTypePanel";
            this.MatchTypePanel.Size = new Size(508, 150);
            this.MatchTypePanel.TabIndex = 15;
            this.MatchTypePanel.Visible = false;
            // 
            // AnyExceptNewlineRadio
            // 
            this.AnyExceptNewlineRadio.AutoSize = true;
            this.AnyExceptNewlineRadio.Location = new Point(19, 13);
            this.AnyExceptNewlineRadio.Name = "AnyExceptNewlineRadio";
            this.AnyExceptNewlineRadio.Size = new Size(158, 21);
            this.AnyExceptNewlineRadio.TabIndex = 10;
            this.AnyExceptNewlineRadio.Tag = "";
            this.AnyExceptNewlineRadio.Text = "除换行符以外的任意字符";
            this.AnyExceptNewlineRadio.UseVisualStyleBackColor = true;
            // 
            // WordCharRadio
            // 
            this.WordCharRadio.AutoSize = true;
            this.WordCharRadio.Location = new Point(19, 40);
            this.WordCharRadio.Name = "WordCharRadio";
            this.WordCharRadio.Size = new Size(170, 21);
            this.WordCharRadio.TabIndex = 20;
            this.WordCharRadio.Tag = "";
            this.WordCharRadio.Text = "字母或数字或下划线或汉字";
            this.WordCharRadio.UseVisualStyleBackColor = true;
            // 
            // WhitespaceRadio
            // 
            this.WhitespaceRadio.AutoSize = true;
            this.WhitespaceRadio.Location = new Point(19, 67);
            this.WhitespaceRadio.Name = "WhitespaceRadio";
            this.WhitespaceRadio.Size = new Size(74, 21);
            this.WhitespaceRadio.TabIndex = 30;
            this.WhitespaceRadio.Text = "空白字符";
            this.WhitespaceRadio.UseVisualStyleBackColor = true;
            // 
            // DigitRadio
            // 
            this.DigitRadio.AutoSize = true;
            this.DigitRadio.Location = new Point(19, 94);
            this.DigitRadio.Name = "DigitRadio";
            this.DigitRadio.Size = new Size(50, 21);
            this.DigitRadio.TabIndex = 40;
            this.DigitRadio.Text = "数字";
            this.DigitRadio.UseVisualStyleBackColor = true;
            // 
            // NotWordCharRadio
            // 
            this.NotWordCharRadio.AutoSize = true;
            this.NotWordCharRadio.Location = new Point(237, 40);
            this.NotWordCharRadio.Name = "NotWordCharRadio";
            this.NotWordCharRadio.Size = new Size(242, 21);
            this.NotWordCharRadio.TabIndex = 50;
            this.NotWordCharRadio.Text = "除字母或数字或下划线或汉字的任意字符";
            this.NotWordCharRadio.UseVisualStyleBackColor = true;
            // 
            // NotWhitespaceRadio
            // 
            this.NotWhitespaceRadio.AutoSize = true;
            this.NotWhitespaceRadio.Location = new Point(237, 67);
            this.NotWhitespaceRadio.Name = "NotWhitespaceRadio";
            this.NotWhitespaceRadio.Size = new Size(146, 21);
            this.NotWhitespaceRadio.TabIndex = 60;
            this.NotWhitespaceRadio.Text = "除空白字符的任意字符";
            this.NotWhitespaceRadio.UseVisualStyleBackColor = true;
            // 
            // NotDigitRadio
            // 
            this.NotDigitRadio.AutoSize = true;
            this.NotDigitRadio.Location = new Point(237, 94);
            this.NotDigitRadio.Name = "NotDigitRadio";
            this.NotDigitRadio.Size = new Size(122, 21);
            this.NotDigitRadio.TabIndex = 70;
            this.NotDigitRadio.Text = "除数字的任意字符";
            this.NotDigitRadio.UseVisualStyleBackColor = true;
            // 
            // lblCharDesc
            // 
            this.lblCharDesc.BackColor = Color.White;
            this.lblCharDesc.Dock = DockStyle.Bottom;
            this.lblCharDesc.ForeColor = Color.Blue;
            this.lblCharDesc.Location = new Point(3, 232);
            this.lblCharDesc.Name = "lblCharDesc";
            this.lblCharDesc.Padding = new Padding(8, 0, 8, 0);
            this.lblCharDesc.Size = new Size(504, 35);
            this.lblCharDesc.TabIndex = 60;
            this.lblCharDesc.Text = "选项解释：";
            this.lblCharDesc.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // rbnCharSel2
            // 
            this.rbnCharSel2.AutoSize = true;
            this.rbnCharSel2.Location = new Point(105, 29);
            this.rbnCharSel2.Name = "rbnCharSel2";
            this.rbnCharSel2.Size = new Size(74, 21);
            this.rbnCharSel2.TabIndex = 2;
            this.rbnCharSel2.Text = "组合字符";
            this.rbnCharSel2.UseVisualStyleBackColor = true;
            // 
            // rbnCharSel1
            // 
            this.rbnCharSel1.AutoSize = true;
            this.rbnCharSel1.Location = new Point(20, 29);
            this.rbnCharSel1.Name = "rbnCharSel1";
            this.rbnCharSel1.Size = new Size(62, 21);
            this.rbnCharSel1.TabIndex = 1;
            this.rbnCharSel1.Text = "元字符";
            this.rbnCharSel1.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = Color.DimGray;
            this.label13.Location = new Point(9, 57);
            this.label13.Margin = new Padding(0);
            this.label13.Name = "label13";
            this.label13.Size = new Size(492, 17);
            this.label13.TabIndex = 45;
            this.label13.Text = "--------------------------------------------选择------------------------------------------------";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.White;
            this.groupBox1.Controls.Add(this.lblCharDesc);
            this.groupBox1.Controls.Add(this.CustomCharPanel);
            this.groupBox1.Controls.Add(this.MatchTypePanel);
            this.groupBox1.Controls.Add(this.rbnCharSel1);
            this.groupBox1.Controls.Add(this.rbnCharSel2);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Location = new Point(12, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(510, 270);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "匹配字符";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblLongDesc);
            this.groupBox2.Controls.Add(this.rbnLong1);
            this.groupBox2.Controls.Add(this.rbnLong6A);
            this.groupBox2.Controls.Add(this.rbnLong4A);
            this.groupBox2.Controls.Add(this.rbnLong5A);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.rbnLong3);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.cbxLongLess);
            this.groupBox2.Controls.Add(this.rbnLong6);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.rbnLong2);
            this.groupBox2.Controls.Add(this.rbnLong5);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.rbnLong6B);
            this.groupBox2.Controls.Add(this.rbnLong4);
            this.groupBox2.Location = new Point(13, 321);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(509, 273);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "字符长度";
            // 
            // RuleEditForm
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(534, 739);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.DragSize = false;
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RuleEditForm";
            this.Opacity = 0.99D;
            this.ShowInTaskbar = false;
            this.Text = "添加";
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.CustomCharPanel.ResumeLayout(false);
            this.CustomCharPanel.PerformLayout();
            this.MatchTypePanel.ResumeLayout(false);
            this.MatchTypePanel.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
