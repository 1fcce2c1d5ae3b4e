using System;
using System.ComponentModel;
using System.Windows.Forms;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>An Options page in the style of RateLimitPanel: a group box titled as its node.</summary>
    [ToolboxItem(false)]
    internal class SettingsPage : UserControl, ISettingsPanel
    {
        protected readonly GroupBox groupBox1 = new GroupBox { Location = new System.Drawing.Point(3, 3), Size = new System.Drawing.Size(580, 389) };

        protected SettingsPage(string name, string title)
        {
            Name = name;
            groupBox1.Text = title;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = System.Drawing.Color.White;
            Size = new System.Drawing.Size(586, 396);
            Controls.Add(groupBox1);
        }

        public Action<ISettingsPanel, AppSettings, bool> InitData { get; set; } = (t, m, b) => { };

        public Func<ISettingsPanel, AppSettings, ValidationResult> SetValue { get; set; } = (t, m) => new ValidationResult();
    }

    internal class GeneralSettingsPage : SettingsPage { public GeneralSettingsPage() : base("SysGeneral", "系统设置") { } }

    internal class LinkSettingsPage : SettingsPage { public LinkSettingsPage() : base("SysTagLink", "标签链接") { } }

    internal class ExcludeFilesPage : SettingsPage { public ExcludeFilesPage() : base("SysExclude", "排除文件") { } }

    internal class CodeEditPage : SettingsPage { public CodeEditPage() : base("SysEncoding", "编码转换") { } }

    internal class FindInsertPage : SettingsPage { public FindInsertPage() : base("SysFindInsert", "查找插入") { } }

    internal class FindReplacePage : SettingsPage { public FindReplacePage() : base("SysFindReplace", "查找替换") { } }

    internal class InsertLinkPage : SettingsPage { public InsertLinkPage() : base("SysInsertLink", "插入链接") { } }

    internal class Str : SettingsPage { public Str() : base("SysStr", "简繁互译") { } }

    internal class EnglishChineseTranslatePage : SettingsPage { public EnglishChineseTranslatePage() : base("SysTranslate", "英中翻译") { } }

    internal class RunProgramPage : SettingsPage { public RunProgramPage() : base("SysRunProgram", "运行程序") { } }

    internal class ProxySettingsPage : SettingsPage { public ProxySettingsPage() : base("SysProxy", "代理设置") { } }
}
