namespace Tool.MainForm
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxItem(false)]
    internal class ExtractLinkPanel : UserControl
    {
        private IContainer components;

        internal GroupBox groupBox1;
        private Button btnFoeld;
        private Label label15;
        private TextBox txtPath;
        private Label link;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private TextBox txtLink;
        private Label label2;
        private CheckBox cbxJs;
        private CheckBox cbxCss;
        private CheckBox cbxHtml;
        private TextBox txtResult;
        private Button tbnSearch;
        private CheckBox cbxOther;
        private GroupBox groupBox2;

        internal ExtractLinkPanel()
        {
            this.InitializeComponent();
            SearchFormBinder.BindSearchForm(this, new SearchFormControls()
            {
                DirectoryBox = this.txtPath,
                BtnFolder = this.btnFoeld,
                HtmlCheckBox = this.cbxHtml,
                CssCheckBox = this.cbxCss,
                JsCheckBox = this.cbxJs,
                NoExtensionCheckBox=this.cbxOther,
                WordBox = this.txtLink,
                BtnSearch = this.tbnSearch,
                MessageBox=this.txtResult
            });
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.cbxOther = new CheckBox();
            this.tbnSearch = new Button();
            this.cbxJs = new CheckBox();
            this.cbxCss = new CheckBox();
            this.cbxHtml = new CheckBox();
            this.label2 = new Label();
            this.txtLink = new TextBox();
            this.link = new Label();
            this.btnFoeld = new Button();
            this.label15 = new Label();
            this.txtPath = new TextBox();
            this.txtResult = new TextBox();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.groupBox2 = new GroupBox();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxOther);
            this.groupBox1.Controls.Add(this.tbnSearch);
            this.groupBox1.Controls.Add(this.cbxJs);
            this.groupBox1.Controls.Add(this.cbxCss);
            this.groupBox1.Controls.Add(this.cbxHtml);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtLink);
            this.groupBox1.Controls.Add(this.link);
            this.groupBox1.Controls.Add(this.btnFoeld);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtPath);
            this.groupBox1.ForeColor = Color.DarkRed;
            this.groupBox1.Location = new Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new Padding(6);
            this.groupBox1.Size = new Size(770, 223);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "提取文件链接";
            // 
            // cbxOther
            // 
            this.cbxOther.AutoSize = true;
            this.cbxOther.Location = new Point(300, 82);
            this.cbxOther.Name = "cbxOther";
            this.cbxOther.Size = new Size(96, 16);
            this.cbxOther.TabIndex = 139;
            this.cbxOther.Text = "无扩展名文件";
            this.cbxOther.UseVisualStyleBackColor = true;
            // 
            // tbnSearch
            // 
            this.tbnSearch.Font = new Font("宋体", 9F);
            this.tbnSearch.Location = new Point(25, 139);
            this.tbnSearch.Name = "tbnSearch";
            this.tbnSearch.Size = new Size(718, 39);
            this.tbnSearch.TabIndex = 137;
            this.tbnSearch.Text = "开始搜索";
            this.tbnSearch.UseVisualStyleBackColor = true;
            // 
            // cbxJs
            // 
            this.cbxJs.AutoSize = true;
            this.cbxJs.Checked = true;
            this.cbxJs.CheckState = CheckState.Checked;
            this.cbxJs.Location = new Point(234, 81);
            this.cbxJs.Name = "cbxJs";
            this.cbxJs.Size = new Size(60, 16);
            this.cbxJs.TabIndex = 135;
            this.cbxJs.Text = "Js文件";
            this.cbxJs.UseVisualStyleBackColor = true;
            // 
            // cbxCss
            // 
            this.cbxCss.AutoSize = true;
            this.cbxCss.Checked = true;
            this.cbxCss.CheckState = CheckState.Checked;
            this.cbxCss.Location = new Point(162, 81);
            this.cbxCss.Name = "cbxCss";
            this.cbxCss.Size = new Size(66, 16);
            this.cbxCss.TabIndex = 134;
            this.cbxCss.Text = "Css文件";
            this.cbxCss.UseVisualStyleBackColor = true;
            // 
            // cbxHtml
            // 
            this.cbxHtml.AutoSize = true;
            this.cbxHtml.Checked = true;
            this.cbxHtml.CheckState = CheckState.Checked;
            this.cbxHtml.Location = new Point(84, 82);
            this.cbxHtml.Name = "cbxHtml";
            this.cbxHtml.Size = new Size(72, 16);
            this.cbxHtml.TabIndex = 133;
            this.cbxHtml.Text = "Html文件";
            this.cbxHtml.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(24, 82);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 132;
            this.label2.Text = "搜索文件";
            // 
            // txtLink
            // 
            this.txtLink.Location = new Point(83, 109);
            this.txtLink.Name = "txtLink";
            this.txtLink.Size = new Size(660, 21);
            this.txtLink.TabIndex = 131;
            // 
            // link
            // 
            this.link.AutoSize = true;
            this.link.Location = new Point(24, 112);
            this.link.Name = "link";
            this.link.Size = new Size(53, 12);
            this.link.TabIndex = 130;
            this.link.Text = "匹配链接";
            // 
            // btnFoeld
            // 
            this.btnFoeld.Font = new Font("宋体", 9F);
            this.btnFoeld.Location = new Point(702, 46);
            this.btnFoeld.Name = "btnFoeld";
            this.btnFoeld.Size = new Size(40, 25);
            this.btnFoeld.TabIndex = 127;
            this.btnFoeld.Text = "选择";
            this.btnFoeld.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(23, 52);
            this.label15.Name = "label15";
            this.label15.Size = new Size(53, 12);
            this.label15.TabIndex = 128;
            this.label15.Text = "文件目录";
            // 
            // txtPath
            // 
            this.txtPath.Location = new Point(82, 49);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(614, 21);
            this.txtPath.TabIndex = 126;
            // 
            // txtResult
            // 
            this.txtResult.Location = new Point(25, 28);
            this.txtResult.MaxLength = 999999999;
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            this.txtResult.Size = new Size(718, 241);
            this.txtResult.TabIndex = 136;
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtResult);
            this.groupBox2.ForeColor = Color.DarkRed;
            this.groupBox2.Location = new Point(3, 232);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(770, 285);
            this.groupBox2.TabIndex = 140;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "处理消息";
            // 
            // ExtractUrl
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "ExtractUrl";
            this.Size = new Size(776, 520);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
