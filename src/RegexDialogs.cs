/*
 * Two dialogs for cleanup patterns. RegexGeneratorDialog keeps a list of parts, each carrying a
 * regex fragment in Code. Adding, editing, deleting or picking an anchor all end in Show, which
 * redraws the list and rebuilds the pattern from Parts. Its use button either copies the pattern
 * or hands it to the CleanupModel through Apply and closes. RegexTestForm runs the model's
 * patterns over sample text and reports what each one matches, then the text with all of them
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Tool.Common;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>正则表达式生成器: builds a pattern from parts edited in RuleEditForm.</summary>
    internal class RegexGeneratorDialog : SimpleDialog
    {
        /// <summary>
        /// Parts is the source of truth: the list box is rebuilt from it in the same order, so a
        /// selected list index is also a Parts index.
        /// </summary>
        internal readonly List<CombinedValue> Parts = new List<CombinedValue>();
        internal readonly ListBox lbxParts;
        internal readonly ComboBox cbxReg;
        internal readonly TextBox txtPattern;
        internal readonly Button btnAdd, btnEdit, btnDel, btnUse;
        internal readonly List<TemplateTab> Templates = new List<TemplateTab>();

        internal RegexGeneratorDialog(CleanupModel md) : base("正则表达式生成器", 560, 360)
        {
            lbxParts = Add(new ListBox(), 12, 12, 420, 200);
            btnAdd = Add(new Button { Text = "添加规则" }, 442, 12, 106, 28);
            btnEdit = Add(new Button { Text = "修改规则" }, 442, 46, 106, 28);
            btnDel = Add(new Button { Text = "删除规则" }, 442, 80, 106, 28);
            var y = 114;
            // Each template holds the character and length choices the part editor opens on: a built-in class or a custom set, once or more.
            var once = new Elong { Select = 2, Code = "+" };
            Echar CustomSet(string code, params CharItem[] items) => new Echar { Select = 2, Selection = new CheckSelection { Chars = items.ToList(), OtherChars = "" }, Code = string.Format(MessageTexts2.CharClassFormat, code) };
            foreach (var (text, echar, desc) in new[]
            {
                ("数字", new Echar { Select = 1, Selection = new RadioSelection { Name = "DigitRadio" }, Code = LabelTexts.DigitChar }, "数字1次或多次"),
                ("字母", CustomSet(LabelTexts.LowerRange + LabelTexts.UpperRange, new CharItem("LowercaseCheck", "小写字母", LabelTexts.LowerRange), new CharItem("UppercaseCheck", "大写字母", LabelTexts.UpperRange)), "字母1次或多次"),
                ("汉字", CustomSet(LabelTexts.ChineseRange, new CharItem("ChineseCheck", "中文", LabelTexts.ChineseRange)), "汉字1次或多次")
            })
            {
                // Each template becomes a button 34 pixels below the previous one, starting at 114
                // under the three edit buttons. Its model's Code is the character code followed by
                // the length code.
                var tab = new TemplateTab
                {
                    Btn = Add(new Button { Text = "+" + text }, 442, y, 106, 28),
                    Template = new PatternModel { Model = new CombinedValue { Type = Models.ValueType.Template, Code = echar.Code + once.Code, SimDesc = desc, Echar = echar, Elong = once } }
                };
                // A click adds a new part with a fresh Guid plus the template's type, code,
                // description and choices, so repeated clicks give separate rows.
                tab.Btn.Click += (s, e) => AddPart(new CombinedValue { Guid = Guid.NewGuid(), Type = tab.Template.Model.Type, Code = tab.Template.Model.Code, SimDesc = tab.Template.Model.SimDesc, Echar = tab.Template.Model.Echar, Elong = tab.Template.Model.Elong });
                Templates.Add(tab);
                y += 34;
            }
            Add(new Label { Text = "匹配位置" }, 12, 225, 70);
            cbxReg = Add(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 84, 222, 348);
            cbxReg.SetAnchors();
            Add(new Label { Text = "正则表达式" }, 12, 260, 70);
            txtPattern = Add(new TextBox { ReadOnly = true }, 84, 257, 464);
            btnUse = Add(new Button { Text = md == null ? "复制" : "使用" }, 84, 295, 120, 30);

            // A new part reaches the list only when the editor calls AddPart.
            btnAdd.Click += (s, e) => FormHelper.ShowDialog(this, new RuleEditForm(new PatternModel { Action = AddPart }));
            btnEdit.Click += (s, e) =>
            {
                if (lbxParts.SelectedIndex < 0) return;
                // The callback ignores the value it receives and only redraws from Parts.
                FormHelper.ShowDialog(this, new RuleEditForm(new PatternModel { Model = Parts[lbxParts.SelectedIndex], Action = v => Show() }));
            };
            btnDel.Click += (s, e) =>
            {
                if (lbxParts.SelectedIndex < 0) return;
                Parts.RemoveAt(lbxParts.SelectedIndex);
                Show();
            };
            cbxReg.SelectedIndexChanged += (s, e) => Show();
            btnUse.Click += (s, e) =>
            {
                // Without a model the dialog only copies the pattern and stays open; with one it
                // applies the pattern and closes.
                if (md == null)
                {
                    Coms.CopyTextClipboard(txtPattern.Text);
                    return;
                }
                md.Apply(txtPattern.Text);
                Close();
            };
        }

        internal void AddPart(CombinedValue v)
        {
            Parts.Add(v);
            Show();
        }

        /// <summary>The parts' codes joined, anchored as the 匹配位置 choice says.</summary>
        internal string Pattern()
        {
            // Example: parts \d+ and [a-z]+ with choice "3" give ^\d+[a-z]+$. Choice "1" adds only
            // ^ and "2" only $. Any other value, or no selection (read as "0"), adds neither. With
            // no parts the result is just the anchors.
            var p = string.Concat(Parts.Select(x => x.Code));
            var anchor = (cbxReg.SelectedValue ?? "0").ToString();
            return (anchor == "1" || anchor == "3" ? "^" : "") + p + (anchor == "2" || anchor == "3" ? "$" : "");
        }

        /// <summary>
        /// Hides Form.Show inside this class, so the calls here redraw the list and pattern rather
        /// than display the form.
        /// </summary>
        private new void Show()
        {
            lbxParts.Items.Clear();
            foreach (var x in Parts) lbxParts.Items.Add($"{x.Code}    {x.SimDesc}");
            txtPattern.Text = Pattern();
        }
    }

    /// <summary>测试正则表达式: what each pattern of 删除代码 matches in a text, and the text with the matches removed.</summary>
    internal class RegexTestForm : SimpleDialog
    {
        internal readonly TextBox txtInput, txtResult;
        internal readonly Button btnRun;

        internal RegexTestForm(CleanupModel md) : base("测试正则表达式", 620, 460)
        {
            Add(new Label { Text = "测试文本" }, 12, 12, 200);
            txtInput = Add(new TextBox { Multiline = true, ScrollBars = ScrollBars.Both }, 12, 34, 596, 160);
            btnRun = Add(new Button { Text = "测试" }, 12, 200, 100, 28);
            txtResult = Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both }, 12, 236, 596, 212);
            btnRun.Click += (s, e) => txtResult.Text = Run(md.Patterns, txtInput.Text);
        }

        internal static string Run(List<string> patterns, string text)
        {
            // Each pattern is compiled once and reused for both passes. An invalid one throws from
            // the Regex constructor before any report is built.
            var compiled = patterns.Select(p => new CompiledRegex { Regex = new Regex(p), Text = p }).ToList();
            // Matches are taken from the untouched input, so each pattern is reported
            // independently of the others.
            var rules = compiled.Select(c => new RegexRule { Regex = c.Text, Text = c.Regex.Matches(text).Cast<Match>().Select(m => m.Value).ToList() });
            // Removal chains: each regex runs on the previous one's output. Example: patterns a
            // and ab on "aab" report 2 and 1 matches but leave "b", because removing a first
            // leaves no ab.
            var rest = compiled.Aggregate(text, (t, c) => c.Regex.Replace(t, ""));
            // Each block is the pattern in brackets, its count, then one match per line. An empty
            // pattern list yields only the trailing header and the input.
            return string.Join("\r\n", rules.Select(r => $"【{r.Regex}】匹配{r.Text.Count}处：\r\n" + string.Join("\r\n", r.Text)))
                + "\r\n\r\n删除匹配后的文本：\r\n" + rest;
        }
    }
}
