/*
 * Builds a bordered text editor from nested split containers: an optional title strip with an
 * icon, a content area with a narrow line-number box beside the main rich text box, and a bottom
 * strip with a result label on the left and a message label on the right. Text, Lines, ReadOnly,
 * WordWrap and Enabled forward to ContentBox, and ContentBox edits are re-raised through this
 * class's own TextChanged event. The outer border and its hover colour come from HotTrackControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Tool.MainForm
{
    [ToolboxItem(true)]
    internal class TitledTextBox : HotTrackControl
    {
        private IContainer components;
        private SplitContainer sc1;
        internal RichTextBox ContentBox;
        internal SplitContainer InnerSplitter;
        internal RichTextBox LineNumbers;
        internal Label ResultLabel;
        private Label lblMsg;
        private SplitContainer scAll;
        private Label lblTitle;
        private PictureBox pbx;

        internal Dictionary<int, int> IndexMap { get; set; }

        internal TitledTextBox()
        {
            InitializeComponent();

            // Called after InitializeComponent so that LineNumbers and ContentBox exist when it
            // runs.
            LineNumberGutter.Init(this);

            ContentBox.TextChanged += (s, e) => { TextChanged?.Invoke(s, e); };

            // Only the top edge is drawn, one pixel wide in BorderCol, separating the status strip
            // from the content above it.
            sc1.Panel2.Paint += (s, e) =>
            {
                ControlPaint.DrawBorder(e.Graphics, sc1.Panel2.ClientRectangle,
                    BorderCol, 0, ButtonBorderStyle.None,//left
                    BorderCol, 1, ButtonBorderStyle.Solid,//top
                    BorderCol, 0, ButtonBorderStyle.None,//right
                    BorderCol, 0, ButtonBorderStyle.None);//bottom
            };
            // Clears the designer's placeholder dash and hides the title strip until Title is
            // given non-blank text.
            Msg = "";
            scAll.Panel1Collapsed = true;
        }

        /// <summary>
        /// This event hides the inherited TextChanged, so only code holding a TitledTextBox
        /// reference subscribes to the forwarded ContentBox event.
        /// </summary>
        internal event EventHandler TextChanged;

        public override string Text
        {
            get
            {
                return ContentBox.Text;
            }
            set
            {
                ContentBox.Text = value;
            }
        }

        [Browsable(true), Category("Appearance"), Description("标题")]
        public string Title
        {
            get
            {
                return lblTitle.Text;
            }
            set
            {
                lblTitle.Text = value;
                // Blank or whitespace titles collapse the strip, so setting Title to an empty
                // string hides it again.
                scAll.Panel1Collapsed = string.IsNullOrWhiteSpace(value);
            }
        }

        [Browsable(true), Category("Appearance"), Description("提示信息")]
        public string Msg
        {
            get
            {
                return this.lblMsg.Text;
            }
            set
            {
                this.lblMsg.Text = value;
            }
        }

        [Browsable(true), Category("Appearance"), Description("提示信息字体颜色")]
        public Color MsgForeColor
        {
            get
            {
                return this.lblMsg.ForeColor;
            }
            set
            {
                this.lblMsg.ForeColor = value;
            }
        }

        [Browsable(true), Category("Data"), Description("每一行内容")]
        public string[] Lines
        {
            get
            {
                return ContentBox.Lines;
            }
            set
            {
                ContentBox.Lines = value;
            }
        }

        [Browsable(true), Category("Behavior"), Description("是否只读")]
        public bool ReadOnly
        {
            get
            {
                return ContentBox.ReadOnly;
            }
            set
            {
                ContentBox.ReadOnly = value;
                ContentBox.BackColor = value ? Color.FromArgb(245, 245, 245) : Color.White;
            }
        }

        [Browsable(true), Category("Behavior"), Description("是否自动换行")]
        public bool WordWrap
        {
            get { return ContentBox.WordWrap; }
            set { ContentBox.WordWrap = value; }
        }

        /// <summary>
        /// Hides Control.Enabled and toggles only ContentBox. The title, the labels and the control
        /// itself keep their state, and code using a Control reference reaches the base property
        /// instead.
        /// </summary>
        public new bool Enabled
        {
            get
            {
                return ContentBox.Enabled;
            }

            set
            {
                ContentBox.Enabled = value;
            }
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
        /// scAll holds the title strip in Panel1 and sc1 in Panel2. sc1 holds InnerSplitter above
        /// the status strip, and InnerSplitter holds LineNumbers beside ContentBox.
        /// </summary>
        private void InitializeComponent()
        {
            this.sc1 = new SplitContainer();
            this.InnerSplitter = new SplitContainer();
            this.LineNumbers = new RichTextBox();
            this.ContentBox = new RichTextBox();
            this.lblMsg = new Label();
            this.ResultLabel = new Label();
            this.scAll = new SplitContainer();
            this.pbx = new PictureBox();
            this.lblTitle = new Label();
            ((ISupportInitialize)(this.sc1)).BeginInit();
            this.sc1.Panel1.SuspendLayout();
            this.sc1.Panel2.SuspendLayout();
            this.sc1.SuspendLayout();
            ((ISupportInitialize)(this.InnerSplitter)).BeginInit();
            this.InnerSplitter.Panel1.SuspendLayout();
            this.InnerSplitter.Panel2.SuspendLayout();
            this.InnerSplitter.SuspendLayout();
            ((ISupportInitialize)(this.scAll)).BeginInit();
            this.scAll.Panel1.SuspendLayout();
            this.scAll.Panel2.SuspendLayout();
            this.scAll.SuspendLayout();
            ((ISupportInitialize)(this.pbx)).BeginInit();
            this.SuspendLayout();
            // 
            // sc1
            // 
            this.sc1.Dock = DockStyle.Fill;
            this.sc1.FixedPanel = FixedPanel.Panel2;
            this.sc1.IsSplitterFixed = true;
            this.sc1.Location = new Point(0, 0);
            this.sc1.Margin = new Padding(1);
            this.sc1.Name = "sc1";
            this.sc1.Orientation = Orientation.Horizontal;
            this.sc1.Panel1.Controls.Add(this.InnerSplitter);
            this.sc1.Panel1MinSize = 18;
            this.sc1.Panel2.BackColor = Color.White;
            this.sc1.Panel2.Controls.Add(this.lblMsg);
            this.sc1.Panel2.Controls.Add(this.ResultLabel);
            this.sc1.Panel2.Padding = new Padding(0, 4, 0, 0);
            this.sc1.Panel2MinSize = 18;
            this.sc1.Size = new Size(428, 170);
            this.sc1.SplitterDistance = 144;
            this.sc1.SplitterWidth = 1;
            this.sc1.TabIndex = 0;
            // 
            // InnerSplitter
            // 
            this.InnerSplitter.Dock = DockStyle.Fill;
            this.InnerSplitter.FixedPanel = FixedPanel.Panel1;
            this.InnerSplitter.IsSplitterFixed = true;
            this.InnerSplitter.Location = new Point(0, 0);
            this.InnerSplitter.Margin = new Padding(0);
            this.InnerSplitter.Name = "sc";
            this.InnerSplitter.Panel1.BackColor = Color.FromArgb(240, 240, 240);
            this.InnerSplitter.Panel1.Controls.Add(this.LineNumbers);
            this.InnerSplitter.Panel1MinSize = 18;
            this.InnerSplitter.Panel2.Controls.Add(this.ContentBox);
            this.InnerSplitter.Size = new Size(428, 144);
            this.InnerSplitter.SplitterDistance = 25;
            this.InnerSplitter.SplitterWidth = 1;
            this.InnerSplitter.TabIndex = 2;
            this.InnerSplitter.Text = "sc2";
            // 
            // LineNumbers
            // 
            this.LineNumbers.BackColor = Color.FromArgb(240, 240, 240);
            this.LineNumbers.BorderStyle = BorderStyle.None;
            this.LineNumbers.Enabled = false;
            this.LineNumbers.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            this.LineNumbers.ForeColor = Color.Gray;
            this.LineNumbers.Location = new Point(0, 0);
            this.LineNumbers.Margin = new Padding(0);
            this.LineNumbers.Name = "ln";
            this.LineNumbers.ReadOnly = true;
            this.LineNumbers.RightToLeft = RightToLeft.Yes;
            this.LineNumbers.ScrollBars = RichTextBoxScrollBars.None;
            this.LineNumbers.Size = new Size(20, 172);
            this.LineNumbers.TabIndex = 0;
            this.LineNumbers.Text = "";
            this.LineNumbers.WordWrap = false;
            // 
            // ContentBox
            // 
            this.ContentBox.BackColor = Color.White;
            this.ContentBox.BorderStyle = BorderStyle.None;
            this.ContentBox.DetectUrls = false;
            this.ContentBox.Dock = DockStyle.Fill;
            this.ContentBox.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            this.ContentBox.ForeColor = Color.FromArgb(64, 64, 64);
            this.ContentBox.Location = new Point(0, 0);
            this.ContentBox.Margin = new Padding(0);
            this.ContentBox.Name = "rtb";
            this.ContentBox.Size = new Size(402, 144);
            this.ContentBox.TabIndex = 0;
            this.ContentBox.Text = "";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Dock = DockStyle.Right;
            this.lblMsg.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblMsg.ForeColor = Color.Gray;
            this.lblMsg.Location = new Point(417, 4);
            this.lblMsg.Margin = new Padding(0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(11, 15);
            this.lblMsg.TabIndex = 1;
            this.lblMsg.Text = "-";
            this.lblMsg.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ResultLabel
            // 
            this.ResultLabel.AutoSize = true;
            this.ResultLabel.Dock = DockStyle.Left;
            this.ResultLabel.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ResultLabel.ForeColor = Color.Gray;
            this.ResultLabel.Location = new Point(0, 4);
            this.ResultLabel.Name = "lblRs";
            this.ResultLabel.Size = new Size(11, 15);
            this.ResultLabel.TabIndex = 0;
            this.ResultLabel.Text = "-";
            // 
            // scAll
            // 
            this.scAll.BackColor = Color.White;
            this.scAll.Dock = DockStyle.Fill;
            this.scAll.FixedPanel = FixedPanel.Panel1;
            this.scAll.IsSplitterFixed = true;
            this.scAll.Location = new Point(1, 1);
            this.scAll.Margin = new Padding(0);
            this.scAll.Name = "scAll";
            this.scAll.Orientation = Orientation.Horizontal;
            this.scAll.Panel1.BackColor = Color.FromArgb(224, 224, 224);
            this.scAll.Panel1.Controls.Add(this.pbx);
            this.scAll.Panel1.Controls.Add(this.lblTitle);
            this.scAll.Panel1.Padding = new Padding(0, 4, 0, 0);
            this.scAll.Panel2.Controls.Add(this.sc1);
            this.scAll.Size = new Size(428, 196);
            this.scAll.SplitterDistance = 25;
            this.scAll.SplitterWidth = 1;
            this.scAll.TabIndex = 1;
            // 
            // pbx
            // 
            this.pbx.Image = Properties.Resources.right;
            this.pbx.Location = new Point(4, 3);
            this.pbx.Name = "pbx";
            this.pbx.Size = new Size(16, 16);
            this.pbx.TabIndex = 1;
            this.pbx.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblTitle.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblTitle.Location = new Point(19, 4);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(38, 16);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "标题";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TitledTextBox
            // 
            this.AutoScaleDimensions = new SizeF(8F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.scAll);
            this.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Pixel, 134);
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "Lrt";
            this.Padding = new Padding(1);
            this.Size = new Size(430, 198);
            this.sc1.Panel1.ResumeLayout(false);
            this.sc1.Panel2.ResumeLayout(false);
            this.sc1.Panel2.PerformLayout();
            ((ISupportInitialize)(this.sc1)).EndInit();
            this.sc1.ResumeLayout(false);
            this.InnerSplitter.Panel1.ResumeLayout(false);
            this.InnerSplitter.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.InnerSplitter)).EndInit();
            this.InnerSplitter.ResumeLayout(false);
            this.scAll.Panel1.ResumeLayout(false);
            this.scAll.Panel1.PerformLayout();
            this.scAll.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.scAll)).EndInit();
            this.scAll.ResumeLayout(false);
            ((ISupportInitialize)(this.pbx)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
