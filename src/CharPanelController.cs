/*
 * Drives the character part of the rule editor, where characters are chosen either as one
 * predefined match type or as a set of class check boxes plus extra characters, optionally
 * negated. Init wires the two mode radios and every option control so that each change recomputes
 * the preview through SetCode. It then selects the first mode and, when a model is being edited,
 * loads its character part through Edit. GetCharValue dispatches on the checked mode and returns
 * an Echar with Select 1 or 2, the selection that produced it and its regex code. It also returns
 * the description texts, or an error message and null when nothing usable is chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DwrUtility;
using Tool.Common;
using Tool.Models;

namespace Tool.MainForm
{
    internal class CharPanelController
    {
        internal static void Init(RuleEditForm self)
        {
            // CheckedChanged is raised when a radio is unchecked as well as when it is checked; in
            // this mode the choice is reset to the any-except-newline radio.
            self.rbnCharSel1.CheckedChanged += (s, e) =>
            {
                self.MatchTypePanel.Visible = true;
                self.CustomCharPanel.Visible = false;
                self.AnyExceptNewlineRadio.Checked = true;
                SetCode(self);
            };
            self.rbnCharSel2.CheckedChanged += (s, e) =>
            {
                self.MatchTypePanel.Visible = false;
                self.CustomCharPanel.Visible = true;
                // Entering custom mode unchecks every check box and empties every text box in the
                // panel, so it starts from no selection; other control types are left as they are.
                foreach (Control item in self.CustomCharPanel.Controls)
                {
                    {
                        if (item is CheckBox cbx)
                        {
                            if (cbx.Checked) cbx.Checked = false;
                            continue;
                        }
                    }
                    {
                        if (item is TextBox tb)
                        {
                            if (!string.IsNullOrEmpty(tb.Text)) tb.Text = "";
                            continue;
                        }
                    }
                }
                SetCode(self);
            };
            // A new rule starts in match-type mode; Edit below may switch to the other mode for an
            // existing model.
            self.rbnCharSel1.Checked = true;
            var cbxes = new List<CheckBox>();
            cbxes.Add(self.LowercaseCheck);
            cbxes.Add(self.UppercaseCheck);
            cbxes.Add(self.DigitsCheck);
            cbxes.Add(self.ChineseCheck);
            // The negation box is wired like the class boxes, so toggling it also recomputes the
            // code.
            cbxes.Add(self.cbxCrBool);
            var rbns = new List<RadioButton>() { self.AnyExceptNewlineRadio, self.WordCharRadio, self.NotWordCharRadio, self.WhitespaceRadio, self.NotWhitespaceRadio, self.DigitRadio, self.NotDigitRadio };
            foreach (var item in cbxes)
            {
                item.CheckedChanged += (s, e) =>
                {
                    SetCode(self);
                };
            }
            foreach (var item in rbns)
            {
                item.CheckedChanged += (s, e) =>
                {
                    SetCode(self);
                };
            }
            // Typing extra characters recomputes the code on every keystroke.
            self.OtherCharsBox.TextChanged += (s, e) =>
            {
                SetCode(self);
            };

            // Edit runs after every handler is attached, so each control it changes recomputes the
            // preview, which can replace the stored Code it writes first.
            if (self.Pattern.Model != null) Edit(self, self.Pattern.Model.Echar);

            // Focus goes to whichever mode radio is checked after loading.
            if (self.rbnCharSel1.Checked)
            {
                self.rbnCharSel1.Select();
                self.rbnCharSel1.Focus();
            }
            else
            {
                self.rbnCharSel2.Select();
                self.rbnCharSel2.Focus();
            }
        }

        /// <summary>
        /// Restores the controls from a saved Echar. For Select 1, it checks the radio in
        /// MatchTypePanel whose name matches the stored RadioSelection name. For Select 2, each
        /// class box is checked only when its name is among the stored chars, and the extra text
        /// and negation flag are restored. Any other Select value sets only the code box.
        /// </summary>
        internal static void Edit(RuleEditForm self, Echar m)
        {
            self.tbxCrRes.Text = m.Code;
            if (m.Select == 1)
            {
                self.rbnCharSel1.Checked = true;
                var radio = m.Selection as RadioSelection;
                foreach (var item in self.MatchTypePanel.Controls)
                {
                    if (!(item is RadioButton rbn)) continue;

                    if (rbn.Name.IsEquals(radio.Name))
                    {
                        rbn.Checked = true;
                        break;
                    }
                }
                return;
            }
            if (m.Select == 2)
            {
                self.rbnCharSel2.Checked = true;
                var check = m.Selection as CheckSelection;
                var cns = check.Chars.Select(p => p.Name).ToList();
                self.LowercaseCheck.Checked = cns.Contains(self.LowercaseCheck.Name);
                self.UppercaseCheck.Checked = cns.Contains(self.UppercaseCheck.Name);
                self.DigitsCheck.Checked = cns.Contains(self.DigitsCheck.Name);
                self.ChineseCheck.Checked = cns.Contains(self.ChineseCheck.Name);
                self.OtherCharsBox.Text = check.OtherChars;
                self.cbxCrBool.Checked = check.Negated;
            }
        }

        /// <summary>
        /// Refreshes the preview only. The error message is dropped here and shown only when
        /// saving. An invalid value clears the code box, and the label shows just its prefix
        /// because desc is null.
        /// </summary>
        private static void SetCode(RuleEditForm self)
        {
            var charVal = GetCharValue(self, out string msg, out string desc, out string sim);
            self.tbxCrRes.Text = charVal?.Code;
            self.lblCharDesc.Text = $"{MessageTexts2.CharsLabel}{desc}";
        }

        /// <summary>
        /// When neither mode radio is checked, it returns null with every output null.
        /// </summary>
        internal static Echar GetCharValue(RuleEditForm self, out string msg, out string desc, out string sim)
        {
            if (self.rbnCharSel1.Checked) return GetRadioCharValue(self, out msg, out desc, out sim);
            if (self.rbnCharSel2.Checked) return GetCheckCharValue(self, out msg, out desc, out sim);
            msg = null;
            desc = sim = null;
            return null;
        }

        /// <summary>
        /// Scans MatchTypePanel in control order and takes the first checked radio that has a
        /// Choices entry of the same name.
        /// </summary>
        private static Echar GetRadioCharValue(RuleEditForm self, out string msg, out string desc, out string sim)
        {
            CharItem cnv = null;
            foreach (Control item in self.MatchTypePanel.Controls)
            {
                if (!(item is RadioButton rbn)) continue;

                if (rbn.Checked)
                {
                    // A checked radio whose name has no entry in Choices is skipped, which ends in
                    // the ChooseCharKind message.
                    var found = self.Choices.Find(p => p.Name == rbn.Name);
                    if (found != null)
                    {
                        cnv = found;
                        break;
                    }
                }
            }

            if (cnv == null)
            {
                msg = MessageTexts2.ChooseCharKind;
                desc = sim = null;
                return null;
            }
            msg = null;
            // The full description adds MatchPrefix before the choice text; the short text is the
            // choice text with every MatchWord removed.
            desc = $"{MessageTexts2.MatchPrefix}{cnv.Text}";
            sim = cnv.Text.Replace($"{MessageTexts2.MatchWord}", "");

            return new Echar()
            {
                Select = 1,
                Selection = new RadioSelection()
                {
                    Name = cnv.Name
                },
                Code = cnv.Code
            };
        }

        private static Echar GetCheckCharValue(RuleEditForm self, out string msg, out string desc, out string sim)
        {
            var names = new List<string>();
            if (self.LowercaseCheck.Checked) names.Add(self.LowercaseCheck.Name);
            if (self.UppercaseCheck.Checked) names.Add(self.UppercaseCheck.Name);
            if (self.DigitsCheck.Checked) names.Add(self.DigitsCheck.Name);
            if (self.ChineseCheck.Checked) names.Add(self.ChineseCheck.Name);
            // The join keeps the Choices order rather than the order of the boxes. A checked box
            // whose name has no Choices entry adds nothing to the code or the description.
            var items = self.Choices.Join(names, p => p.Name, p => p, (p, q) => p).ToList();

            string cs = self.OtherCharsBox.Text;
            var cr = self.cbxCrBool.Checked;

            // At least one checked class or some extra characters are required; otherwise the ChooseOrEnterChars
            // message is returned.
            if (items.Count == 0 && string.IsNullOrEmpty(cs))
            {
                msg = MessageTexts2.ChooseOrEnterChars;
                desc = sim = null;
                return null;
            }
            msg = null;
            // Example: classes with texts A and B plus extra text xy give "A、B", then A、B followed
            // by And and xy. With no classes the part is just xy.
            var d = string.Join("、", items.Select(p => p.Text));
            if (!string.IsNullOrEmpty(cs))
            {
                if (items.Count == 0)
                {
                    d = cs;
                }
                else
                {
                    d = $"{d}{MessageTexts2.And}{cs}";
                }
            }
            desc = cr ? string.Format(MessageTexts2.AnyCharExcept, d) : string.Format(MessageTexts2.AnyCharOf, d);
            // The short text uses the same part, wrapped in NotFormat only when negated.
            sim = cr ? string.Format(MessageTexts2.NotFormat, d) : d;

            // Class codes are concatenated in Choices order before the escaped extra characters
            // are appended.
            var code = string.Join("", items.Select(p => p.Code));
            if (!string.IsNullOrEmpty(cs))
            {
                // The extra characters are passed through EscapeEach with the ClassSpecialChars
                // pattern and rejoined before being added to the class.
                code += string.Join("", TextTools.EscapeEach(cs, RegexPatterns.ClassSpecialChars, false));
            }

            // The negation check box picks between the NegatedClassFormat and CharClassFormat
            // formats for wrapping the combined character code.
            code = cr ? string.Format(MessageTexts2.NegatedClassFormat, code) : string.Format(MessageTexts2.CharClassFormat, code);

            // The Echar keeps the matched CharItem objects and the raw extra text, so Edit can
            // restore the boxes and the text box later.
            return new Echar()
            {
                Select = 2,
                Selection = new CheckSelection()
                {
                    Chars = items,
                    OtherChars = cs,
                    Negated = cr
                },
                Code = code
            };
        }
    }
}
