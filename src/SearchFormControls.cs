/*
 * Bundles the search panel's controls for SearchFormBinder, which uses every property: the folder
 * box and its picker button, four file-type check boxes, the keyword box, the search button and
 * the status box.
 */
using System.Windows.Forms;
using DwrUtility;
using Tool.Common;
using Tool.Models;

namespace Tool.MainForm
{
    class SearchFormControls
    {
        #region 组件

        internal TextBox DirectoryBox
        {
            get;set;
        }

        internal Button BtnFolder
        {
            get; set;
        }

        internal CheckBox HtmlCheckBox
        {
            get; set;
        }

        internal CheckBox CssCheckBox
        {
            get; set;
        }

        internal CheckBox JsCheckBox
        {
            get; set;
        }

        internal CheckBox NoExtensionCheckBox
        {
            get; set;
        }

        internal TextBox WordBox
        {
            get; set;
        }

        internal Button BtnSearch
        {
            get; set;
        }

        /// <summary>
        /// A TextBox despite its name; the binder replaces its text with each status line or batch
        /// of found links.
        /// </summary>
        internal TextBox MessageBox
        {
            get; set;
        }

        #endregion
    }
}
