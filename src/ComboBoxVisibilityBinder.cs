/*
 * Ties a combo box to a text box and its label, showing them when a given value is selected and
 * showing a hint label otherwise. Binding applies the current selection at once and then again on
 * each selection change.
 */
using System.Windows.Forms;
using DwrUtility;
using Tool.Common;

namespace Tool.MainForm
{
    class ComboBoxVisibilityBinder
    {
        /// <summary>
        /// The selected value, parsed as an integer, that shows the text box and label; any other
        /// value hides them and shows the tip.
        /// </summary>
        internal static int VisibleValue = 2;

        #region 页数
        internal static void Bind(ComboBox cbx, TextBox tbx, Label lbl, Label tip)
        {
            ComboBoxPresets.SetLinkRecognition(cbx);

            cbx.SelectedIndexChanged += (a, b) =>
            {
                var v = ((ComboBox)a).SelectedValue.ToString().ToInt();
                UpdateVisibility(tbx, lbl, v, tip);
            };

            // Applied once at bind time so the controls match the initial selection before any
            // change event fires.
            UpdateVisibility(tbx, lbl, cbx.SelectedValue.ToString().ToInt(), tip);
            FormHelper.Tip(tbx, MessageTexts2.LinkRegexTip);
        }

        private static void UpdateVisibility(TextBox tbx, Label lbl, int v, Label tip)
        {
            bool b = v == VisibleValue;
            tbx.Visible = lbl.Visible = b;
            if (b)
            {
                tbx.Focus();
            }

            tip.Visible = !b;
        }
        #endregion
    }
}
