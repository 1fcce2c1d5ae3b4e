/*
 * Builds one combined pattern value from the character panel and the length panel of a rule
 * editing form, and saves it. Attach sets the title, initializes the character panel and then the
 * length panel, and wires the save button. On save, GetValue asks the character panel first and
 * the length panel second, and stops at the first one that fails. Save then passes the result to
 * the pattern's Action and closes the form.
 */
using System;
using System.Windows.Forms;
using DwrUtility;
using Tool.Common;
using Tool.Models;

namespace Tool.MainForm
{
    internal class CharDialogController
    {
        internal static void Attach(RuleEditForm self)
        {
            self.SetTitle(new TitleDescriptor() { Btn = self.btnSave, Pattern = self.Pattern });
            // The character panel is initialized before the length panel, and both are set up
            // before the save handler exists.
            CharPanelController.Init(self);
            LongPanelController.Init(self);

            self.btnSave.Click += (s, e) =>
            {
                Save(self);
            };
        }

        internal static void Save(RuleEditForm self)
        {
            var val = GetValue(self);
            if (val == null) return;

            var md = self.Pattern.Model;
            // With no existing model, the newly built value is passed on as it is, with its new
            // Guid and Custom type.
            if (md == null)
            {
                self.Pattern.Action(val);
                self.Close();
                return;
            }
            // When editing, only the code, the descriptions and the two parts are copied, so the
            // existing model keeps its own Guid and Type.
            md.Code = val.Code;
            md.CharDesc = val.CharDesc;
            md.LongDesc = val.LongDesc;
            md.SimDesc = val.SimDesc;
            md.Echar = val.Echar;
            md.Elong = val.Elong;

            self.Pattern.Action(md);
            self.Close();
        }

        internal static CombinedValue GetValue(RuleEditForm self)
        {
            string msg1, desc1, sim1;
            var echar = CharPanelController.GetCharValue(self, out msg1, out desc1, out sim1);
            if (echar == null)
            {
                // Each panel reports its own message and returns null, so only the first failing
                // panel's message is shown.
                self.Message(msg1, 500);
                return null;
            }

            string msg2, desc2, sim2;
            var elong = LongPanelController.GetLongValue(self, out msg2, out desc2, out sim2);
            if (elong == null)
            {
                self.Message(msg2, 500);
                return null;
            }
            // Example: codes "x" and "y" give "xy", or "(xy)" when the pattern is grouped, and the
            // short texts "a" and "b" give "a(b)".
            var data = new CombinedValue()
            {
                Guid = Guid.NewGuid(),
                Type = Tool.Models.ValueType.Custom,
                Code = self.Pattern.Grouped ? $"({echar.Code}{elong.Code})" : $"{echar.Code}{elong.Code}",
                CharDesc = desc1,
                LongDesc = desc2,
                SimDesc = $"{sim1}({sim2})",
                Echar = echar,
                Elong = elong
            };
            return data;
        }
    }
}
