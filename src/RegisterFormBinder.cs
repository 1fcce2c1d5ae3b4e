/*
 * Wires the registration panel: shows the machine code for copying, submits an entered code on a
 * background worker, and fills the usage step captions. The worker reports progress 10 before
 * calling AddReg, and the UI thread reacts by clearing the input, showing a submitting status and
 * disabling the button. It then reports 90 with the formatted result text, and completion
 * re-enables the button. Each call of Initialize adds new handlers, so it belongs once per control
 * set.
 */
using DwrUtility;
using System;
using System.Windows.Forms;
using Tool.Common;
using Tool.Handler;
using Tool.MainForm;

namespace Tool.MainForm
{
    class RegisterFormBinder
    {
        static internal void Initialize(RegisterFormControls t)
        {
            BindRegister(t);
            BindUsage(t);
        }

        #region 注册
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="t"></param>
        static private void BindRegister(RegisterFormControls t)
        {
            // The machine code shown here is what the copy button copies, after trimming.
            string a = MessageTexts.MachineCode;
            t.ResultBox.Text = a;
            t.StatusLabel.Text = "";

            #region 后台
            var bgw = new System.ComponentModel.BackgroundWorker()
            {
                WorkerReportsProgress = true
            };

            bgw.DoWork += (s, e) =>
            {
                // Progress values serve as step codes rather than percentages: 10 marks the start
                // and 90 carries the result text in UserState.
                bgw.ReportProgress(10);

                new RegisterHandler().AddReg(e.Argument.ToString());

                bgw.ReportProgress(90, RegisterResultFormatter.Format(e));
            };

            bgw.ProgressChanged += (s, e) =>
            {
                if (e.ProgressPercentage == 10)
                {
                    t.InputBox.Text = "";
                    t.StatusLabel.Text = AppConfig.Submitting;
                    t.RegisterButton.Enabled = false;
                    return;
                }

                if (e.ProgressPercentage == 90)
                {
                    t.StatusLabel.Text = e.UserState.ToString();
                    return;
                }
            };

            // Completion fires even when AddReg throws, so the button comes back after a failure
            // too.
            bgw.RunWorkerCompleted += (s, e) =>
            {
                t.RegisterButton.Enabled = true;
            };
            #endregion
            
            #region 事件
            t.CopyButton.Click += (s, e) =>
            {
                // The caption changes only on success; on failure CopyTextClipboard has already
                // shown its message.
                if (Coms.CopyTextClipboard(t.ResultBox.Text.Trim()))
                {
                    t.CopyButton.Text = ClipboardTextProvider.Copied();
                }
            };

            t.ResultBox.Click += (x, y) =>
            {
                t.ResultBox.SelectAll();
            };

            t.RegisterButton.Click += (s, e) =>
            {
                string sn = t.InputBox.Text.Trim();
                // An empty or whitespace code just focuses the input and starts no work.
                if (sn.IsWhiteSpace())
                {
                    t.InputBox.Focus();
                    return;
                }
                bgw.RunWorkerAsync(sn);
            };
            #endregion

            if (!LicenseChecker.G())
            {
                t.StatusLabel.Text = string.Format(ResourceMessages.Unregistered, DateTime.Now);
            }
        }
        #endregion

        #region Usi
        /// <summary>
        /// Useage Introduction
        /// </summary>
        /// <param name="t"></param>
        static private void BindUsage(RegisterFormControls t)
        {
            // Sets captions only; no click handlers for the help or login buttons are attached
            // here.
            t.LabelStepOne.Text = LabelTexts.StepCopyCode;
            t.LabelStepTwo.Text = LabelTexts.StepSendCode;
            t.HelpButton.Text = LabelTexts.ContactService;
            t.LabelStepThree.Text = LabelTexts.StepGetCode;
            t.LoginButton.Text = LabelTexts.MemberCentre;
            t.LabelStepFour.Text = LabelTexts.StepRegister;
            t.RegisterDialog.Text = LabelTexts.EnterCode;

        }
        #endregion
    }
}
