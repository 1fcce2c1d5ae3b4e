/*
 * Shows a URL entry page. The constructor packs the text box, start button and clear link into a
 * WizardStep and hands it to InputBinder.Bind. The step's Next callback trims the URL, replaces
 * everything on this panel with a SiteDownloadControl built from it, and returns true.
 */
using Tool.Common;
using Tool.Handler;
using Tool.Models;
using Tool.Service;
using DwrUi;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tool.MainForm
{
    [ToolboxItem(false)]
    class SiteManagerPanel : UserControl
    {
        private IContainer components;
        private Label label1;
        private Button btnStart;
        private LinkLabel lbClear;
        private LinkLabel linkLabel1;
        internal GroupBox groupBox1;
        internal TextBox tbxUrl;

        internal SiteManagerPanel()
        {
            InitializeComponent();
            var nm = new WizardStep
            {
                Task = ActionMode.Main,
                Panel = this,
                Btn = btnStart,
                Next = () =>
                {
                    var url = tbxUrl.Text.Trim();
                    // Clearing first removes groupBox1, so the download control becomes the
                    // panel's only child.
                    Controls.Clear();
                    Controls.Add(new SiteDownloadControl(url));
                    return true;
                },
                InputBox = tbxUrl,
                Clear = lbClear
            };
            InputBinder.Bind(nm);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tbxUrl = new TextBox();
            this.btnStart = new Button();
            this.groupBox1 = new GroupBox();
            this.linkLabel1 = new LinkLabel();
            this.lbClear = new LinkLabel();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(168, 161);
            this.label1.Name = "label1";
            this.label1.Size = new Size(94, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "输入网址";
            // 
            // tbxUrl
            // 
            this.tbxUrl.Font = new Font("宋体", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.tbxUrl.Location = new Point(169, 213);
            this.tbxUrl.Name = "tbxUrl";
            this.tbxUrl.Size = new Size(386, 31);
            this.tbxUrl.TabIndex = 1;
            // 
            // btnStart
            // 
            this.btnStart.Enabled = false;
            this.btnStart.Font = new Font("宋体", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnStart.Location = new Point(169, 268);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(386, 50);
            this.btnStart.TabIndex = 2;
            this.btnStart.Text = "-";
            this.btnStart.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.lbClear);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbxUrl);
            this.groupBox1.Controls.Add(this.btnStart);
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(6);
            this.groupBox1.Size = new Size(770, 514);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "整站下载";
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = Color.Gray;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Cursor = Cursors.Default;
            this.linkLabel1.LinkBehavior = LinkBehavior.NeverUnderline;
            this.linkLabel1.LinkColor = Color.DarkGray;
            this.linkLabel1.Location = new Point(382, 170);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(173, 12);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "输入一个网址就能下载一个网站";
            this.linkLabel1.VisitedLinkColor = Color.DarkGray;
            // 
            // lbClear
            // 
            this.lbClear.AutoSize = true;
            this.lbClear.LinkColor = Color.DarkGray;
            this.lbClear.Location = new Point(561, 224);
            this.lbClear.Name = "lbClear";
            this.lbClear.Size = new Size(53, 12);
            this.lbClear.TabIndex = 10;
            this.lbClear.TabStop = true;
            this.lbClear.Text = "清除网址";
            this.lbClear.Visible = false;
            this.lbClear.VisitedLinkColor = Color.DarkGray;
            // 
            // SiteManagerPanel
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.Name = "Main";
            this.Size = new Size(776, 520);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
