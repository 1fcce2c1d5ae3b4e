/*
 * Settings panel with a single drop-down list for requests per second, loaded from and stored into
 * AppSettings.N1 through the InitData and SetValue delegates. The constructor fills the list with
 * ComboBoxPresets.SetReqNum after InitializeComponent creates it.
 */
using DwrUi.Forms;
using System;
using System.Windows.Forms;
using Tool.Common;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>下载限速</summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class RateLimitPanel : UserControl, ISettingsPanel
    {
        private System.ComponentModel.IContainer components;
        private Label label21;
        private ComboBox cbxReqNum;
        private GroupBox groupBox1;

        /// <summary>初始化数据</summary>
        public Action<ISettingsPanel, AppSettings, bool> InitData { get; set; } = (ISettingsPanel t, AppSettings m, bool b) =>
        {
            var c = (RateLimitPanel)t;
            // N1 is selected by its string form, so it only shows when SetReqNum supplied a
            // matching value.
            c.cbxReqNum.SelectedValue = m.N1.ToString();
        };

        /// <summary>数据设置事件</summary>
        public Func<ISettingsPanel, AppSettings, ValidationResult> SetValue { get; set; } = (ISettingsPanel t, AppSettings m) =>
        {
            var c = (RateLimitPanel)t;
            // The selected value is parsed back to int, and this panel never returns a failed
            // ValidationResult.
            m.N1 = int.Parse(c.cbxReqNum.SelectedValue.ToString());
            return new ValidationResult();
        };

        #region 构造

        /// <summary>构造</summary>
        public RateLimitPanel()
        {
            InitializeComponent();
            FormHelper.AddTip(Controls);
            ComboBoxPresets.SetReqNum(cbxReqNum);
        }

        #endregion

        /// <summary>
        /// Maps the interface's Name onto Control.Name, set to "SysRequest".
        /// </summary>
        string ISettingsPanel.Name
        {
            get { return Name; }
            set { Name = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DropDownList style stops typed input, so the value always comes from the preset list.
        /// </summary>
        private void InitializeComponent()
        {
            this.label21 = new System.Windows.Forms.Label();
            this.cbxReqNum = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(38, 38);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(65, 12);
            this.label21.TabIndex = 63;
            this.label21.Text = "每秒请求数";
            // 
            // cbxReqNum
            // 
            this.cbxReqNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxReqNum.FormattingEnabled = true;
            this.cbxReqNum.Location = new System.Drawing.Point(109, 35);
            this.cbxReqNum.Name = "cbxReqNum";
            this.cbxReqNum.Size = new System.Drawing.Size(167, 20);
            this.cbxReqNum.TabIndex = 64;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxReqNum);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(580, 89);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "下载限速";
            // 
            // RateLimitPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox1);
            this.Name = "SysRequest";
            this.Size = new System.Drawing.Size(586, 396);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
