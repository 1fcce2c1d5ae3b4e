/*
 * Pages of the Options dialog, each a UserControl built on SettingsPage, which lays out
 * caption-and-box rows inside one group box. Every page sets two delegates in its constructor.
 * InitData copies AppSettings fields into the controls. SetValue checks the controls and writes
 * them back, returning a ValidationResult whose message and box mark a failure. A page that fails
 * returns before assigning any field, so a rejected save leaves its settings as they were. Combo
 * values come back as numbers through Selected, except the encoding, which is kept as text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DwrUtility;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>An Options page in the style of RateLimitPanel: a group box titled as its node.</summary>
    [ToolboxItem(false)]
    internal class SettingsPage : UserControl, ISettingsPanel
    {
        protected readonly GroupBox groupBox1 = new GroupBox { Location = new Point(3, 3), Size = new Size(580, 389) };
        /// <summary>
        /// Top of the next row. Row moves it down, so rows appear in the order the constructor adds
        /// them.
        /// </summary>
        private int y = 30;

        protected SettingsPage(string name, string title)
        {
            Name = name;
            groupBox1.Text = title;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Size = new Size(586, 396);
            Controls.Add(groupBox1);
        }

        /// <summary>Adds a caption and its box as the next row.</summary>
        protected T Row<T>(string caption, T box, int width, int height = 0) where T : Control
        {
            // The label sits 4 pixels below the box's top to line up with its text, and every box
            // starts at x 130. Example: a 200-high box placed at y 30 moves the next row to 242.
            groupBox1.Controls.Add(new Label { AutoSize = true, Location = new Point(20, y + 4), Text = caption });
            box.Location = new Point(130, y);
            box.Width = width;
            // A height of 0 keeps the control's own height.
            if (height > 0) box.Height = height;
            // Every combo becomes a drop-down list, so only the filled values can be picked.
            if (box is ComboBox cb) cb.DropDownStyle = ComboBoxStyle.DropDownList;
            groupBox1.Controls.Add(box);
            y += box.Height + 12;
            return box;
        }

        /// <summary>A combo row, filled once it is on the page (a combo fills from its page's binding context).</summary>
        protected ComboBox ComboRow(string caption, Action<ComboBox> fill, int width)
        {
            var cb = Row(caption, new ComboBox(), width);
            // fill runs only after Row has put the combo into the group box.
            fill(cb);
            return cb;
        }

        /// <summary>
        /// Reads SelectedValue as text and converts it with ToInt, which turns text that is not a
        /// number into 0.
        /// </summary>
        protected static int Selected(ComboBox cb) => cb.SelectedValue.ToString().ToInt();

        /// <summary>
        /// None of the pages below read the panel or bool arguments.
        /// </summary>
        public Action<ISettingsPanel, AppSettings, bool> InitData { get; set; }

        public Func<ISettingsPanel, AppSettings, ValidationResult> SetValue { get; set; }
    }

    /// <summary>系统设置</summary>
    internal class GeneralSettingsPage : SettingsPage
    {
        internal readonly ComboBox cbxPath, cbxCase;

        public GeneralSettingsPage() : base("SysGeneral", "系统设置")
        {
            cbxPath = ComboRow("保存的链接", c => c.SetLinkPaths(), 200);
            cbxCase = ComboRow("网址大小写", c => c.SetUrlCases(), 200);
            InitData = (t, m, b) =>
            {
                // Stored numbers are matched against the combo values as text.
                cbxPath.SelectedValue = m.P1.ToString();
                cbxCase.SelectedValue = m.U1.ToString();
            };
            SetValue = (t, m) =>
            {
                m.P1 = Selected(cbxPath);
                m.U1 = Selected(cbxCase);
                // Nothing to check, since both values come from drop-down lists.
                return new ValidationResult();
            };
        }
    }

    /// <summary>标签链接</summary>
    internal class LinkSettingsPage : SettingsPage
    {
        internal readonly ComboBox cbxNl;

        public LinkSettingsPage() : base("SysTagLink", "标签链接")
        {
            cbxNl = ComboRow("未下载页面的链接", c => c.SetUnsavedLinks(), 200);
            InitData = (t, m, b) => cbxNl.SelectedValue = m.L1.ToString();
            SetValue = (t, m) =>
            {
                m.L1 = Selected(cbxNl);
                return new ValidationResult();
            };
        }
    }

    /// <summary>排除文件</summary>
    internal class ExcludeFilesPage : SettingsPage
    {
        internal readonly TextBox tbxExts;
        internal readonly ComboBox cbxImg;

        public ExcludeFilesPage() : base("SysExclude", "排除文件")
        {
            tbxExts = Row("不下载的扩展名", new TextBox(), 400);
            tbxExts.Tip("多个用|分隔，例如 .exe|.apk");
            cbxImg = ComboRow("图片", c => c.SetImageOptions(), 200);
            InitData = (t, m, b) =>
            {
                tbxExts.Text = m.E1;
                cbxImg.SelectedValue = m.M1.ToString();
            };
            SetValue = (t, m) =>
            {
                // Stored trimmed, with no check of the individual extensions.
                m.E1 = tbxExts.Text.Trim();
                m.M1 = Selected(cbxImg);
                return new ValidationResult();
            };
        }
    }

    /// <summary>编码转换</summary>
    internal class CodeEditPage : SettingsPage
    {
        internal readonly ComboBox cbxEncoding;

        public CodeEditPage() : base("SysEncoding", "编码转换")
        {
            cbxEncoding = ComboRow("网页编码改成", c => c.SetEncoding(), 200);
            InitData = (t, m, b) => cbxEncoding.SelectedValue = m.K1;
            SetValue = (t, m) =>
            {
                // The encoding is stored as the combo's value text, not parsed to a number,
                // matching K1's string type.
                m.K1 = cbxEncoding.SelectedValue.ToString();
                return new ValidationResult();
            };
        }
    }

    /// <summary>查找插入</summary>
    internal class FindInsertPage : SettingsPage
    {
        internal readonly TextBox tbxFind, tbxInsert;
        internal readonly CheckBox cbxAfter;

        public FindInsertPage() : base("SysFindInsert", "查找插入")
        {
            tbxFind = Row("查找内容", new TextBox(), 400);
            tbxInsert = Row("插入内容", new TextBox { Multiline = true }, 400, 120);
            // The empty caption still adds a label, and the check box lines up at x 130 with the
            // boxes above.
            cbxAfter = Row("", new CheckBox { Text = "插入到查找内容之后（不勾选：之前）" }, 400);
            InitData = (t, m, b) =>
            {
                tbxFind.Text = m.F1;
                tbxInsert.Text = m.F2;
                cbxAfter.Checked = m.F3;
            };
            SetValue = (t, m) =>
            {
                // Texts are stored untrimmed, so surrounding spaces and line breaks become part of
                // what is found or inserted.
                m.F1 = tbxFind.Text;
                m.F2 = tbxInsert.Text;
                m.F3 = cbxAfter.Checked;
                return new ValidationResult();
            };
        }
    }

    /// <summary>查找替换</summary>
    internal class FindReplacePage : SettingsPage
    {
        internal readonly TextBox tbxPairs;

        public FindReplacePage() : base("SysFindReplace", "查找替换")
        {
            tbxPairs = Row("查找|替换", new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 400, 200);
            // The hint sits at y 245, just under the pairs box, which Row placed at y 30 with
            // height 200.
            groupBox1.Controls.Add(new Label { AutoSize = true, Location = new Point(130, 245), ForeColor = Color.Gray, Text = "每行一对，查找内容和替换内容用|分隔" });
            InitData = (t, m, b) => tbxPairs.Text = m.R1;
            SetValue = (t, m) =>
            {
                foreach (var line in tbxPairs.Lines)
                {
                    // Each non-blank line needs a '|': "a|b" passes, while "abc" fails and focuses
                    // the box. Whitespace-only lines are skipped. Only the presence of '|' is
                    // checked, so "|b" passes too.
                    if (!line.IsWhiteSpace() && !line.Contains("|")) return new ValidationResult($"【{line}】缺少|分隔") { Tbx = tbxPairs };
                }
                // Saved only after every line has passed.
                m.R1 = tbxPairs.Text.Trim();
                return new ValidationResult();
            };
        }
    }

    /// <summary>插入链接</summary>
    internal class InsertLinkPage : SettingsPage
    {
        internal readonly TextBox tbxLinks;
        internal readonly ComboBox cbxNum;

        public InsertLinkPage() : base("SysInsertLink", "插入链接")
        {
            tbxLinks = Row("链接（文字|网址）", new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 400, 160);
            cbxNum = ComboRow("每页插入", c => c.SetInsertCounts(), 200);
            InitData = (t, m, b) =>
            {
                tbxLinks.Text = m.I1;
                cbxNum.SelectedValue = m.I2.ToString();
            };
            SetValue = (t, m) =>
            {
                // The lines are stored trimmed as a whole, without checking the text|url form.
                m.I1 = tbxLinks.Text.Trim();
                m.I2 = Selected(cbxNum);
                return new ValidationResult();
            };
        }
    }

    /// <summary>简繁互译</summary>
    internal class ChineseConversionPage : SettingsPage
    {
        internal readonly ComboBox cbxFc;

        public ChineseConversionPage() : base("SysStr", "简繁互译")
        {
            cbxFc = ComboRow("简繁转换", c => c.SetChineseConversions(), 200);
            InitData = (t, m, b) => cbxFc.SelectedValue = m.T1.ToString();
            SetValue = (t, m) =>
            {
                m.T1 = Selected(cbxFc);
                return new ValidationResult();
            };
        }
    }

    /// <summary>英中翻译</summary>
    internal class EnglishChineseTranslatePage : SettingsPage
    {
        internal readonly ComboBox cbxFy;

        public EnglishChineseTranslatePage() : base("SysTranslate", "英中翻译")
        {
            cbxFy = ComboRow("翻译服务", c => c.SetTranslationTiers(), 300);
            InitData = (t, m, b) => cbxFy.SelectedValue = m.Y1.ToString();
            SetValue = (t, m) =>
            {
                m.Y1 = Selected(cbxFy);
                return new ValidationResult();
            };
        }
    }

    /// <summary>运行程序</summary>
    internal class RunProgramPage : SettingsPage
    {
        internal readonly TextBox tbxProgram, tbxArgs;

        public RunProgramPage() : base("SysRunProgram", "运行程序")
        {
            tbxProgram = Row("下载完成后运行", new TextBox(), 360);
            // Placed at x 495, just right of the program box (x 130 plus width 360), level with
            // the first row at y 30.
            var btn = new Button { Text = "选择", Location = new Point(495, 28), Size = new Size(60, 25) };
            btn.Click += (s, e) => Coms.ChooseFileIntoTextBox(tbxProgram, "选择程序", "所有文件|*.*");
            groupBox1.Controls.Add(btn);
            tbxArgs = Row("运行参数", new TextBox(), 360);
            InitData = (t, m, b) =>
            {
                tbxProgram.Text = m.X1;
                tbxArgs.Text = m.X2;
            };
            SetValue = (t, m) =>
            {
                var p = tbxProgram.Text.Trim();
                // A blank path passes and clears the program; a non-blank one must name an
                // existing file.
                if (!p.IsWhiteSpace() && !File.Exists(p)) return new ValidationResult("程序文件不存在") { Tbx = tbxProgram };
                m.X1 = p;
                m.X2 = tbxArgs.Text.Trim();
                return new ValidationResult();
            };
        }
    }

    /// <summary>代理设置</summary>
    internal class ProxySettingsPage : SettingsPage
    {
        internal readonly ComboBox cbxProxy;
        internal readonly TextBox tbxHost, tbxPort, tbxUser, tbxPassword;

        public ProxySettingsPage() : base("SysProxy", "代理设置")
        {
            cbxProxy = ComboRow("代理", c => c.SetProxy(), 200);
            tbxHost = Row("主机", new TextBox(), 200);
            tbxPort = Row("端口", new TextBox(), 80);
            tbxUser = Row("用户名", new TextBox(), 200);
            tbxPassword = Row("密码", new TextBox { UseSystemPasswordChar = true }, 200);
            InitData = (t, m, b) =>
            {
                cbxProxy.SelectedValue = m.Q1.ToString();
                tbxHost.Text = m.Proxy.Host;
                tbxPort.Text = m.Proxy.Port;
                tbxUser.Text = m.Proxy.UserName;
                tbxPassword.Text = m.Proxy.Password;
            };
            SetValue = (t, m) =>
            {
                // Host and port are checked only when mode 1 is chosen. Otherwise whatever is
                // typed is saved unchecked.
                var on = Selected(cbxProxy) == 1;
                if (on && tbxHost.Text.IsWhiteSpace()) return new ValidationResult("请填写代理主机") { Tbx = tbxHost };
                // The port must parse to 1..65535: "8080" passes, while "0", "70000" or "80a"
                // fail.
                if (on && !(int.TryParse(tbxPort.Text.Trim(), out var port) && port > 0 && port < 65536)) return new ValidationResult("端口必须是1到65535的数字") { Tbx = tbxPort };
                m.Q1 = Selected(cbxProxy);
                // A new ProxySettings replaces the old one on each save. The port stays text, and
                // the password is kept untrimmed while the other fields are trimmed.
                m.Proxy = new ProxySettings { Host = tbxHost.Text.Trim(), Port = tbxPort.Text.Trim(), UserName = tbxUser.Text.Trim(), Password = tbxPassword.Text };
                return new ValidationResult();
            };
        }
    }
}
