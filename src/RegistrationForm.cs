/*
 * A registration dialog that only builds its controls and then hands most of them to
 * RegisterFormBinder.Initialize, which supplies their behavior; the form itself attaches no event
 * handlers. Key handling goes through FormHelper.Esc.
 */
using DwrUi.Forms;

using DwrUi.Utilities;

using DwrUtility;

using Tool.Common;
using Tool.Handler;
using Tool.Models;

namespace Tool.MainForm
{
    internal class RegistrationForm : BaseForm
    {
        internal RegistrationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns what FormHelper.Esc returns, and the base ProcessCmdKey is not called here.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            return FormHelper.Esc(this, msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only RegisterButton gets a caption here; the binder call at the end runs after layout
        /// resumes, so every control it receives already exists and sits in MainGroup.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationForm));
            this.MainGroup = new System.Windows.Forms.GroupBox();
            this.HelpLink = new System.Windows.Forms.LinkLabel();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.BrowseButton = new System.Windows.Forms.Button();
            this.PathBox = new System.Windows.Forms.TextBox();
            this.PathLabel = new System.Windows.Forms.Label();
            this.CopyButton = new System.Windows.Forms.Button();
            this.ContentBox = new System.Windows.Forms.TextBox();
            this.ContentLabel = new System.Windows.Forms.Label();
            this.InputBox = new System.Windows.Forms.TextBox();
            this.RegisterButton = new System.Windows.Forms.Button();
            this.LabelStepOne = new System.Windows.Forms.Label();
            this.LabelStepTwo = new System.Windows.Forms.Label();
            this.LabelStepThree = new System.Windows.Forms.Label();
            this.LabelStepFour = new System.Windows.Forms.Label();
            this.HelpButton2 = new System.Windows.Forms.Button();
            this.LoginButton = new System.Windows.Forms.Button();
            this.MainGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainGroup
            // 
            this.MainGroup.Controls.Add(this.InputBox);
            this.MainGroup.Controls.Add(this.RegisterButton);
            this.MainGroup.Controls.Add(this.LabelStepOne);
            this.MainGroup.Controls.Add(this.LabelStepTwo);
            this.MainGroup.Controls.Add(this.LabelStepThree);
            this.MainGroup.Controls.Add(this.LabelStepFour);
            this.MainGroup.Controls.Add(this.HelpButton2);
            this.MainGroup.Controls.Add(this.LoginButton);
            this.MainGroup.Controls.Add(this.HelpLink);
            this.MainGroup.Controls.Add(this.StatusLabel);
            this.MainGroup.Controls.Add(this.BrowseButton);
            this.MainGroup.Controls.Add(this.PathBox);
            this.MainGroup.Controls.Add(this.PathLabel);
            this.MainGroup.Controls.Add(this.CopyButton);
            this.MainGroup.Controls.Add(this.ContentBox);
            this.MainGroup.Controls.Add(this.ContentLabel);
            this.MainGroup.Location = new System.Drawing.Point(12, 37);
            this.MainGroup.Name = "A";
            this.MainGroup.Size = new System.Drawing.Size(460, 326);
            this.MainGroup.TabIndex = 1;
            this.MainGroup.TabStop = false;
            // 
            // HelpLink
            // 
            this.HelpLink.ActiveLinkColor = System.Drawing.Color.Gray;
            this.HelpLink.AutoSize = true;
            this.HelpLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.HelpLink.LinkColor = System.Drawing.Color.DarkGray;
            this.HelpLink.Location = new System.Drawing.Point(215, 17);
            this.HelpLink.Name = "I";
            this.HelpLink.Size = new System.Drawing.Size(239, 17);
            this.HelpLink.TabIndex = 8;
            this.HelpLink.TabStop = true;
            this.HelpLink.VisitedLinkColor = System.Drawing.Color.DarkGray;
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.ForeColor = System.Drawing.Color.Blue;
            this.StatusLabel.Location = new System.Drawing.Point(131, 285);
            this.StatusLabel.Name = "H";
            this.StatusLabel.Size = new System.Drawing.Size(56, 17);
            this.StatusLabel.TabIndex = 6;
            // 
            // BrowseButton
            // 
            this.BrowseButton.Location = new System.Drawing.Point(365, 40);
            this.BrowseButton.Name = "B";
            this.BrowseButton.Size = new System.Drawing.Size(89, 23);
            this.BrowseButton.TabIndex = 5;
            this.BrowseButton.UseVisualStyleBackColor = true;
            // 
            // PathBox
            // 
            this.PathBox.Location = new System.Drawing.Point(9, 40);
            this.PathBox.Name = "C";
            this.PathBox.ReadOnly = true;
            this.PathBox.Size = new System.Drawing.Size(350, 23);
            this.PathBox.TabIndex = 4;
            // 
            // PathLabel
            // 
            this.PathLabel.AutoSize = true;
            this.PathLabel.Location = new System.Drawing.Point(7, 19);
            this.PathLabel.Name = "D";
            this.PathLabel.Size = new System.Drawing.Size(44, 17);
            this.PathLabel.TabIndex = 3;
            // 
            // CopyButton
            // 
            this.CopyButton.Location = new System.Drawing.Point(9, 272);
            this.CopyButton.Name = "E";
            this.CopyButton.Size = new System.Drawing.Size(116, 42);
            this.CopyButton.TabIndex = 2;
            this.CopyButton.UseVisualStyleBackColor = true;
            // 
            // ContentBox
            // 
            this.ContentBox.Location = new System.Drawing.Point(9, 87);
            this.ContentBox.Multiline = true;
            this.ContentBox.Name = "F";
            this.ContentBox.Size = new System.Drawing.Size(445, 56);
            this.ContentBox.TabIndex = 1;
            // 
            // InputBox
            // 
            this.InputBox.Location = new System.Drawing.Point(9, 150);
            this.InputBox.Name = "J";
            this.InputBox.Size = new System.Drawing.Size(350, 23);
            this.InputBox.TabIndex = 9;
            // 
            // RegisterButton
            // 
            this.RegisterButton.Location = new System.Drawing.Point(365, 149);
            this.RegisterButton.Name = "K";
            this.RegisterButton.Size = new System.Drawing.Size(89, 25);
            this.RegisterButton.TabIndex = 10;
            this.RegisterButton.Text = "注册";
            this.RegisterButton.UseVisualStyleBackColor = true;
            // 
            // LabelStepOne .. LabelStepFour, HelpButton2, LoginButton
            // 
            this.LabelStepOne.AutoSize = true;
            this.LabelStepOne.Location = new System.Drawing.Point(7, 182);
            this.LabelStepOne.Name = "L";
            this.LabelStepTwo.AutoSize = true;
            this.LabelStepTwo.Location = new System.Drawing.Point(7, 204);
            this.LabelStepTwo.Name = "M";
            this.LabelStepThree.AutoSize = true;
            this.LabelStepThree.Location = new System.Drawing.Point(7, 226);
            this.LabelStepThree.Name = "N";
            this.LabelStepFour.AutoSize = true;
            this.LabelStepFour.Location = new System.Drawing.Point(7, 248);
            this.LabelStepFour.Name = "O";
            this.HelpButton2.Location = new System.Drawing.Point(365, 200);
            this.HelpButton2.Name = "P";
            this.HelpButton2.Size = new System.Drawing.Size(89, 23);
            this.HelpButton2.UseVisualStyleBackColor = true;
            this.LoginButton.Location = new System.Drawing.Point(365, 222);
            this.LoginButton.Name = "Q";
            this.LoginButton.Size = new System.Drawing.Size(89, 23);
            this.LoginButton.UseVisualStyleBackColor = true;
            // 
            // ContentLabel
            // 
            this.ContentLabel.AutoSize = true;
            this.ContentLabel.Location = new System.Drawing.Point(7, 68);
            this.ContentLabel.Name = "G";
            this.ContentLabel.Size = new System.Drawing.Size(92, 17);
            this.ContentLabel.TabIndex = 0;
            // 
            // R
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 380);
            this.Controls.Add(this.MainGroup);
            this.DragSize = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "R";
            this.Opacity = 0.98;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.MainGroup.ResumeLayout(false);
            this.MainGroup.PerformLayout();
            this.ResumeLayout(false);
            RegisterFormBinder.Initialize(new RegisterFormControls
            {
                GroupPanel = this.MainGroup, StatusLabel = this.StatusLabel, ResultBox = this.ContentBox, InputBox = this.InputBox,
                CopyButton = this.CopyButton, RegisterButton = this.RegisterButton, LabelStepOne = this.LabelStepOne,
                LabelStepTwo = this.LabelStepTwo, HelpButton = this.HelpButton2, LabelStepThree = this.LabelStepThree,
                LoginButton = this.LoginButton, LabelStepFour = this.LabelStepFour, RegisterDialog = this
            });
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// BrowseButton, PathBox, PathLabel, ContentLabel and HelpLink are placed in the group but
        /// not passed to the binder.
        /// </summary>
        internal System.Windows.Forms.GroupBox MainGroup;
        internal System.Windows.Forms.Button BrowseButton;
        internal System.Windows.Forms.TextBox PathBox;
        internal System.Windows.Forms.Label PathLabel;
        internal System.Windows.Forms.Button CopyButton;
        internal System.Windows.Forms.TextBox ContentBox;
        internal System.Windows.Forms.Label ContentLabel;
        internal System.Windows.Forms.Label StatusLabel;
        internal System.Windows.Forms.LinkLabel HelpLink;
        internal System.Windows.Forms.TextBox InputBox;
        internal System.Windows.Forms.Button RegisterButton;
        internal System.Windows.Forms.Label LabelStepOne;
        internal System.Windows.Forms.Label LabelStepTwo;
        internal System.Windows.Forms.Label LabelStepThree;
        internal System.Windows.Forms.Label LabelStepFour;
        internal System.Windows.Forms.Button HelpButton2;
        internal System.Windows.Forms.Button LoginButton;
    }
}
