/*
 * Tests the regex tools. RegexGeneratorDialog collects parts built in RuleEditForm, which hands
 * them over through the PatternModel Action callback, and joins them into txtPattern.
 * LongPanelController turns the length options into quantifiers, and RegexTestForm.Run reports
 * matches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Tool.MainForm;
using Tool.Models;
using Xunit;

namespace Tool.Tests
{
    public class RegexTests
    {
        [Fact]
        public void GeneratorBuildsAnAnchoredPatternFromEditedParts()
        {
            Ui.Run(dir =>
            {
                var dlg = new RegexGeneratorDialog(null);
                dlg.Show();
                // Action = dlg.AddPart makes Save hand the built part to the generator.
                var letters = new RuleEditForm(new PatternModel { Action = dlg.AddPart });
                letters.Show();
                // Option 2 with lowercase and the extra characters -_ gives [a-z\-_]; length
                // option 6 with 2 and 4 gives {2,4}.
                letters.rbnCharSel2.Checked = true;
                letters.LowercaseCheck.Checked = true;
                letters.OtherCharsBox.Text = "-_";
                letters.rbnLong6.Checked = true;
                letters.rbnLong6A.Text = "2";
                letters.rbnLong6B.Text = "4";
                letters.btnSave.PerformClick();
                var digits = new RuleEditForm(new PatternModel { Action = dlg.AddPart });
                digits.Show();
                // Digits with length option 2 give \d+.
                digits.DigitRadio.Checked = true;
                digits.rbnLong2.Checked = true;
                digits.btnSave.PerformClick();
                // Index 3 anchors the joined pattern with ^ and $.
                dlg.cbxReg.SelectedIndex = 3;
                Assert.Equal(@"^[a-z\-_]{2,4}\d+$", dlg.txtPattern.Text);
                // a-b12 has three set characters followed by digits; abcde12 has five, over the
                // upper bound of 4.
                Assert.Matches(dlg.txtPattern.Text, "a-b12");
                Assert.DoesNotMatch(dlg.txtPattern.Text, "abcde12");

                // Opening a stored part restores its choices in the editor.
                var edit = new RuleEditForm(new PatternModel { Model = dlg.Parts[1], Action = v => { } });
                Assert.True(edit.DigitRadio.Checked && edit.rbnLong2.Checked);
                string tested = null;
                var model = new CleanupModel { Apply = s => tested = s };
                // With a CleanupModel, btnUse passes the pattern to Apply; this dialog's default
                // anchor choice adds nothing around \d+.
                var fromOptions = new RegexGeneratorDialog(model);
                fromOptions.Show();
                fromOptions.AddPart(dlg.Parts[1]);
                fromOptions.btnUse.PerformClick();
                Assert.Equal(@"\d+", tested);
                dlg.Close();
            });
        }

        [Fact]
        public void TemplatePartOpensInTheEditorAndTheEditedPartShowsItsNewDescription()
        {
            Ui.Run(dir =>
            {
                var dlg = new RegexGeneratorDialog(null);
                dlg.Show();
                dlg.Templates[1].Btn.PerformClick();
                dlg.lbxParts.SelectedIndex = 0;
                var opened = false;
                // The assertion after btnEdit relies on the editor having been handled already, so
                // a timer finds the open editor, records its choices, unchecks uppercase and
                // saves.
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var f = Application.OpenForms.OfType<RuleEditForm>().FirstOrDefault();
                    if (f == null) return;
                    timer.Stop();
                    opened = f.LowercaseCheck.Checked && f.UppercaseCheck.Checked && f.rbnLong2.Checked;
                    f.UppercaseCheck.Checked = false;
                    f.btnSave.PerformClick();
                };
                timer.Start();
                dlg.btnEdit.PerformClick();
                Assert.True(opened);
                // The template part was lower and upper letters one or more times; with uppercase
                // off, its list entry and the pattern become [a-z]+.
                Assert.Equal("[a-z]+    小写字母(1次或多次)", dlg.lbxParts.Items[0]);
                Assert.Equal("[a-z]+", dlg.txtPattern.Text);
                dlg.Close();
            });
        }

        [Fact]
        public void LengthOptionsGiveTheirQuantifiersAndRefuseMissingBounds()
        {
            Ui.Run(dir =>
            {
                var f = new RuleEditForm(new PatternModel { Action = v => { } });
                // Yields null when GetLongValue refuses the options.
                string Code() => LongPanelController.GetLongValue(f, out _, out _, out _)?.Code;
                f.rbnLong1.Checked = true;
                Assert.Equal("*", Code());
                f.rbnLong3.Checked = true;
                Assert.Equal("?", Code());
                f.rbnLong4.Checked = true;
                f.rbnLong4A.Text = "3";
                Assert.Equal("{3}", Code());
                f.rbnLong5.Checked = true;
                f.rbnLong5A.Text = "2";
                f.cbxLongLess.Checked = true;
                // Option 5 with 2 gives {2,}, and cbxLongLess adds the lazy ?.
                Assert.Equal("{2,}?", Code());
                f.rbnLong6.Checked = true;
                f.rbnLong6A.Text = "1";
                f.rbnLong6B.Text = "";
                // Option 6 with an empty upper bound is refused with a message, and a non-number
                // is refused too.
                Assert.Null(LongPanelController.GetLongValue(f, out var msg, out _, out _));
                Assert.Equal("长度必须填写数字", msg);
                f.rbnLong6B.Text = "x";
                Assert.Null(Code());
            });
        }

        [Fact]
        public void RegexTestListsMatchesAndTheTextWithoutThem()
        {
            Ui.Run(dir =>
            {
                var text = RegexTestForm.Run(new List<string> { "<b>", @"\d+" }, "a<b>12c3");
                Assert.Contains("【<b>】匹配1处：\r\n<b>", text);
                Assert.Contains("【\\d+】匹配2处：\r\n12\r\n3", text);
                // The text ends with every match removed: a<b>12c3 minus <b>, 12 and 3 leaves ac.
                Assert.EndsWith("\r\nac", text);
            });
        }
    }
}
