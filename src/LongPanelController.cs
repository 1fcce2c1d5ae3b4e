/*
 * Turns the length options of the rule editor into a regex quantifier and its Chinese description.
 * Init hooks every radio button, bound box and the lazy check box to SetCode, restores a saved
 * Elong and then shows the current result. GetLongValue maps the checked option to a code, checks
 * the typed bounds and returns null with a message when they are unusable. SetCode shows either
 * the code and description or that message.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>The length part of RuleEditForm: the quantifier the chosen option gives.</summary>
    internal class LongPanelController
    {
        internal static void Init(RuleEditForm self)
        {
            var rbns = Options(self);
            // Handlers are attached before the saved values are restored, so each restored value
            // already refreshes the code; the final SetCode covers the case where nothing changed.
            foreach (var item in rbns) item.CheckedChanged += (s, e) => SetCode(self);
            foreach (var tb in new[] { self.rbnLong4A, self.rbnLong5A, self.rbnLong6A, self.rbnLong6B }) tb.TextChanged += (s, e) => SetCode(self);
            self.cbxLongLess.CheckedChanged += (s, e) => SetCode(self);
            // Option 2, "+", is the default when there is no saved part.
            self.rbnLong2.Checked = true;
            var m = self.Pattern.Model?.Elong;
            if (m != null)
            {
                // Select is 1-based and indexes Options, whose order matches GetLongValue's cases;
                // a value outside 1 to 6 throws here.
                rbns[m.Select - 1].Checked = true;
                if (m.Select == 4) self.rbnLong4A.Text = m.From;
                if (m.Select == 5) self.rbnLong5A.Text = m.From;
                if (m.Select == 6)
                {
                    self.rbnLong6A.Text = m.From;
                    self.rbnLong6B.Text = m.To;
                }
                self.cbxLongLess.Checked = m.Less;
            }
            SetCode(self);
        }

        private static List<RadioButton> Options(RuleEditForm self) =>
            new List<RadioButton> { self.rbnLong1, self.rbnLong2, self.rbnLong3, self.rbnLong4, self.rbnLong5, self.rbnLong6 };

        private static void SetCode(RuleEditForm self)
        {
            var v = GetLongValue(self, out var msg, out var desc, out _);
            self.LengthResultBox.Text = v?.Code;
            self.lblLongDesc.Text = "选项解释：" + (v == null ? msg : desc);
        }

        /// <summary>The quantifier of the chosen option; null with a message when a bound is missing or not a number.</summary>
        internal static Elong GetLongValue(RuleEditForm self, out string msg, out string desc, out string sim)
        {
            msg = desc = sim = null;
            // When no option is checked, FindIndex gives -1, so select becomes 0 and falls into
            // the default branch.
            var select = Options(self).FindIndex(p => p.Checked) + 1;
            string from = null, to = null, code;
            switch (select)
            {
                case 1: code = "*"; sim = "0次或多次"; break;
                case 2: code = "+"; sim = "1次或多次"; break;
                case 3: code = "?"; sim = "0次或1次"; break;
                // For example, "3" gives the code "{3}" and the text "3次".
                case 4: from = self.rbnLong4A.Text.Trim(); code = $"{{{from}}}"; sim = $"{from}次"; break;
                case 5: from = self.rbnLong5A.Text.Trim(); code = $"{{{from},}}"; sim = $"至少{from}次"; break;
                case 6: from = self.rbnLong6A.Text.Trim(); to = self.rbnLong6B.Text.Trim(); code = $"{{{from},{to}}}"; sim = $"{from}到{to}次"; break;
                default:
                    msg = "请选择长度";
                    return null;
            }
            foreach (var bound in new[] { from, to })
            {
                // For options 4 and 5, To is null and is skipped; option 6 needs both bounds.
                // Parsing as uint rejects empty text, negatives and non-digits.
                if (select >= 4 && (bound != null || select == 6) && !uint.TryParse(bound, out _))
                {
                    msg = "长度必须填写数字";
                    sim = null;
                    return null;
                }
            }
            // A range such as 5 to 2 is rejected; equal bounds like 3 to 3 pass.
            if (select == 6 && uint.Parse(from) > uint.Parse(to))
            {
                msg = "最小长度不能大于最大长度";
                sim = null;
                return null;
            }
            var less = self.cbxLongLess.Checked;
            // The lazy flag appends "?", so "+" becomes "+?" and "{2,5}" becomes "{2,5}?".
            if (less) code += "?";
            desc = "重复" + sim + (less ? "，尽可能少" : "");
            // The bounds are kept as trimmed text, so Init can put them back into the boxes
            // unchanged.
            return new Elong { Select = select, From = from, To = to, Less = less, Code = code };
        }
    }
}
