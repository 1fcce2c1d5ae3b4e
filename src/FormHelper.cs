using System.Drawing;
using System.Windows.Forms;
using DwrUi.Forms;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>The small UI helpers the forms and panels share.</summary>
    internal static class FormHelper
    {
        private static readonly ToolTip Tips = new ToolTip { AutoPopDelay = 20000, InitialDelay = 300 };

        /// <summary>Shows a message over the control's form for the given milliseconds.</summary>
        internal static void Message<T>(T owner, string msg, int ms) where T : Control =>
            Toast.Show(owner?.FindForm(), msg, ms, Color.FromArgb(200, 60, 60));

        /// <summary>Opens the dialog over the control's form.</summary>
        internal static void ShowDialog(Control owner, Form dialog) => dialog.ShowDialog(owner?.FindForm());

        internal static bool Esc(BaseForm form, Message msg, Keys keyData) => form.Esc(msg, keyData);

        internal static void Tip(this Control c, string text) => Tips.SetToolTip(c, text);

        internal static void Tip(ToolStripItem item, string text) => item.ToolTipText = text;

        /// <summary>Gives every label and check box below the controls its own text as a tip.</summary>
        internal static void AddTip(Control.ControlCollection controls)
        {
            foreach (Control c in controls)
            {
                if ((c is Label || c is CheckBox) && !string.IsNullOrWhiteSpace(c.Text)) c.Tip(c.Text);
                AddTip(c.Controls);
            }
        }

        /// <summary>Selects the box's whole text when it is entered; a tip is shown for it when given.</summary>
        internal static void SelectAllText(TextBoxBase tb, string tip = null)
        {
            tb.Enter += (s, e) => tb.SelectAll();
            if (tip != null) tb.Tip(tip);
        }

        internal static void SelectFolder(TextBox tb)
        {
            using (var dlg = new FolderBrowserDialog { SelectedPath = tb.Text.Trim() })
            {
                if (dlg.ShowDialog(tb.FindForm()) == DialogResult.OK) tb.Text = dlg.SelectedPath;
            }
        }

        /// <summary>Titles the part editor and its save button for a new or an existing part.</summary>
        internal static void SetTitle(this BaseForm form, TitleDescriptor t)
        {
            form.Text = t.Pattern.Model == null ? "添加规则" : "修改规则";
            t.Btn.Text = t.Pattern.Model == null ? "添加" : "保存";
        }
    }
}
