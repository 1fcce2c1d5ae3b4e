/*
 * Bundles the registration panel's controls for RegisterFormBinder, which uses every property
 * except GroupPanel. The caller must fill all of those before Initialize, because the binder
 * dereferences each one.
 */
using System.Windows.Forms;

namespace Tool.MainForm
{
    class RegisterFormControls
    {
        /// <summary>
        /// 注册
        /// </summary>
        internal GroupBox GroupPanel
        {
            get; set;
        }
        internal Label StatusLabel
        {
            get; set;
        }

        /// <summary>
        /// Shows the machine code; clicking it selects all the text.
        /// </summary>
        internal TextBox ResultBox
        {
            get; set;
        }

        /// <summary>
        /// The code typed by the user, trimmed before submission and cleared once the worker
        /// starts.
        /// </summary>
        internal TextBox InputBox
        {
            get; set;
        }

        internal Button CopyButton
        { 
            get; set; 
        }

        internal Button RegisterButton
        {
            get; set;
        }
        /// <summary>
        /// 使用介绍
        /// </summary>
        internal Label LabelStepOne
        {
            get; set;
        }
        internal Label LabelStepTwo
        {
            get; set;
        }
        internal Button HelpButton
        {
            get; set;
        }
        internal Label LabelStepThree
        {
            get; set;
        }
        internal Button LoginButton
        {
            get; set;
        }
        internal Label LabelStepFour
        {
            get; set ;
        }
        /// <summary>
        /// The hosting RegistrationForm, whose window title is set to the enter-code caption.
        /// </summary>
        internal RegistrationForm RegisterDialog
        {
            get;set;
        }
    }
}
