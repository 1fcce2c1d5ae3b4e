/*
 * Shows a settings dialog: a tree of entries on the left and one settings page at a time in
 * panel1, where a parent entry and its first child are built from the same page instance. Clicking
 * a node finds it by its full path, highlights it by hand-set colours and shows the page whose
 * control Name matches the node. Saving has every page write into one settings object loaded from
 * storage. The first page that fails is brought forward, its input is focused and nothing is
 * stored. After a save or a reset, Reload re-reads storage, refills every page and publishes the
 * object to SharedSettingsHolder.Current.
 */
using DwrUi.Common;
using DwrUi.Forms;
using DwrUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Tool.Common;
using Tool.DataAccess;
using Tool.Models;

namespace Tool.MainForm
{
    [ToolboxItem(false)]
    class SettingsForm : BaseForm
    {
        private IContainer components;
        private LinkLabel lblReset;
        private Button btnOk;
        private Label label1;
        private TreeView tv;
        private Panel panel1;
        private Label label2;

        /// <summary>
        /// Filled by TreeBuilder.Generate; the constructor casts each entry to UserControl, so
        /// every ISettingsPanel here must also be a UserControl. List order sets which page is
        /// visible first and which failure Save reports.
        /// </summary>
        public List<ISettingsPanel> ConfigControls { get; set; }
        private TreeNode SelectedNode { get; set; }

        public TreeNode[] RootNodes { get; set; }

        private void InitData()
        {
            // A page shared by a parent and its first child gets a single instance, so both tree
            // items carry the same Name and show the same control.
            var uc1 = new GeneralSettingsPage();
            var uc2 = new LinkSettingsPage();
            var uc3 = new SysLinkPanel();

            var uc4 = new ExcludeFilesPage();
            var uc5 = new RateLimitPanel();

            var uc6 = new CodeEditPage();
            var uc7 = new FindInsertPage();
            var uc8 = new FindReplacePage();
            var uc9 = new InsertLinkPage();
            var uc10 = new CleanupRulesPanel();

            var uc11 = new ChineseConversionPage();
            var uc12 = new EnglishChineseTranslatePage();

            var uc15 = new RunProgramPage();
            var uc14 = new ProxySettingsPage();
            TreeBuilder.Generate(new()
            {
                CreateItem(uc1, "系统设置"),
                CreateItem(uc2, "特殊链接",new()
                {
                    CreateItem(uc2, "标签链接"),
                    CreateItem(uc3, "识别链接"),
                }),
                CreateItem(uc4, "下载设置",new()
                {
                    CreateItem(uc4, "排除文件"),
                    CreateItem(uc5, "下载限速"),
                }),
                CreateItem(uc6, "修改代码",new(){
                    CreateItem(uc6, "编码转换"),
                    CreateItem(uc7, "查找插入"),
                    CreateItem(uc8, "查找替换"),
                    CreateItem(uc9, "插入链接"),
                    CreateItem(uc10, "删除代码"),
                }),
                CreateItem(uc11, "网页翻译",new(){
                    CreateItem(uc11, "简繁互译"),
                    CreateItem(uc12, "英中翻译"),
                }),
                CreateItem(uc15, "执行完毕",new(){
                    CreateItem(uc15, "运行程序"),
                }),
                CreateItem(uc14, "网络设置",new()
                {
                    CreateItem(uc14, "代理设置")
                }),
            }, out var ns, out var ucs);
            RootNodes = ns;
            ConfigControls = ucs;
        }

        public SettingsForm()
        {
            InitializeComponent();
            InitData();

            tv.Nodes.AddRange(RootNodes);
            // The click passes FullPath, so a parent and a child that share a page Name still
            // resolve to the node actually clicked.
            tv.NodeMouseClick += (_, e) =>
            {
                ShowConfigControl(e.Node.Name, e.Node.FullPath);
            };
            tv.ItemHeight = 22;
            // Only index 0 starts visible, and each page is sized to exactly fill panel1
            // (586x396).
            for (int i = 0; i < ConfigControls.Count; i++)
            {
                UserControl uc = (UserControl)ConfigControls[i];
                uc.Visible = i == 0;
                uc.AutoScaleMode = AutoScaleMode.None;
                uc.BackColor = System.Drawing.Color.White;
                uc.Size = new System.Drawing.Size(586, 396);
                panel1.Controls.Add(uc);
            }
            if (tv.Nodes.Count > 0)
            {
                SetSelected(tv.Nodes[0]);
            }
            // Runs after the pages are placed in panel1, with first set to true so each page knows
            // this is its initial fill.
            Reload(true);
        }

        private void ClearSelection(TreeNodeCollection ns)
        {
            // Recurses through every level, so highlight colours are cleared at any depth.
            if (ns.Count == 0) return;
            foreach (TreeNode tn in ns)
            {
                tn.BackColor = System.Drawing.Color.White;
                tn.ForeColor = System.Drawing.Color.Black;
                ClearSelection(tn.Nodes);
            }
        }

        private void SetSelected(TreeNode tn)
        {
            tn.BackColor = System.Drawing.Color.FromArgb(64, 150, 236);
            tn.ForeColor = System.Drawing.Color.White;
            SelectedNode = tn;
        }

        /// <summary>
        /// Depth-first search by FullPath; returns null when nothing matches, including when fp is
        /// null.
        /// </summary>
        private TreeNode FindNodeByPath(TreeNode[] nodes, string? fp = null)
        {
            foreach (TreeNode tn in nodes)
            {
                if (tn.FullPath == fp) return tn;
                if (tn.Nodes.Count > 0)
                {
                    var f = FindNodeByPath(tn.Nodes.Cast<TreeNode>().ToArray(), fp);
                    if (f is not null) return f;
                }
            }
            return null!;
        }

        private TreeNode FindNodeByName(TreeNode[] nodes, string nn)
        {
            foreach (TreeNode tn in nodes)
            {
                // On a name match, a direct child with the same Name wins. For example, the parent
                // and first child built from uc4 share a Name, so the lookup returns the child.
                if (tn.Name == nn)
                {
                    var n = tn.Nodes.Cast<TreeNode>().ToList().Find(p => p.Name == nn);
                    if (n is not null) return n;
                    return tn;
                }
                if (tn.Nodes.Count > 0)
                {
                    var f = FindNodeByName(tn.Nodes.Cast<TreeNode>().ToArray(), nn);
                    if (f != null) return f;
                }
            }
            return null!;
        }

        internal void ShowConfigControl(string nn, string? fp = null!)
        {
            // Save passes only a name (fp null), so the name lookup is used; tree clicks pass a
            // path.
            TreeNode tn = fp is null ? FindNodeByName(RootNodes, nn) : FindNodeByPath(RootNodes, fp);
            ClearSelection(tv.Nodes);
            SetSelected(tn);
            var cs = panel1.Controls.Find(nn, true);
            // The cast in the loop requires that panel1 hold only UserControls. Every page is
            // hidden before the first control found by Name is shown.
            foreach (UserControl item in panel1.Controls)
            {
                item.Visible = false;
            }
            if (cs.Length > 0)
            {
                cs[0].Visible = true;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var sv = SettingsData.Get();
            foreach (var uc in ConfigControls)
            {
                // SetValue writes the page's inputs into sv; a failed result stops the loop at
                // that page, before anything is saved.
                var res = uc.SetValue(uc,sv);
                if (!res.Ok)
                {
                    // Compared by Name, so when the failing page is already shown through its
                    // parent or child node, the view is left as it is.
                    if (SelectedNode?.Name != uc.Name)
                    {
                        ShowConfigControl(uc.Name);
                    }

                    if (!res.Msg.IsWhiteSpace())
                    {
                        this.Message(res.Msg, 2500);
                    }

                    FocusInvalidInput(res);

                    return;
                }
            }

            // A failed save shows a message and keeps the pages as they are.
            if (!SettingsData.Save(sv))
            {
                this.Message(SaveMessages.SaveFailed, 2500);
                return;
            }
            this.Success(SaveMessages.Saved, 500);
            // Refreshes the pages from storage and republishes the shared settings after a
            // successful save.
            Reload(false);
        }
        private static void FocusInvalidInput(ValidationResult res)
        {
            // A text box takes priority over a combo box. Text is selected only when there is
            // some, so an empty field just gets the caret.
            if (res.Tbx != null)
            {
                res.Tbx.Focus();
                if (!res.Tbx.Text.IsWhiteSpace())
                {
                    res.Tbx.SelectAll();
                }
            }
            else if (res.Cbx != null)
            {
                res.Cbx.Focus();
                if (!res.Cbx.Text.IsWhiteSpace() || !res.Cbx.SelectedText.IsWhiteSpace())
                {
                    res.Cbx.SelectAll();
                }
            }
        }

        private void lblReset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Stores a freshly constructed AppSettings as the defaults. If the save fails, nothing
            // is shown and the pages keep their values.
            var res = SettingsData.Save(new());
            if (res)
            {
                this.Success(FileDialogTexts.DefaultsRestored, 500);
                Reload(false);
            }
        }

        private void Reload(bool first)
        {
            var sv = SettingsData.Get();
            foreach (var uc in ConfigControls)
            {
                // first is true only from the constructor; saves and resets pass false.
                uc.InitData(uc,sv, first);
            }
            // Set after every page has been filled, from the same object the pages were loaded
            // from.
            SharedSettingsHolder.Current = sv;
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Every command key goes through Esc and its result is returned, so the base
            // ProcessCmdKey isn't called here.
            return this.Esc(msg, keyData);
        }

        /// <summary>
        /// Static, so one data-access instance is shared by every SettingsForm.
        /// </summary>
        private static readonly SettingsDataAccess<AppSettings> SettingsData = new();

        private static TreeItem CreateItem(ISettingsPanel uc, string text,List<TreeItem>? ns = null)
        {
            // The item's Name comes from the control's Name. ShowConfigControl searches panel1 for
            // that same Name, which is what links a node to its page.
            var control = (UserControl)uc;
            return new()
            {
                Name= control.Name,
                Uc = uc,
                Text = text,
                Childs = ns
            };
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
            var resources = new ComponentResourceManager(typeof(SettingsForm));
            lblReset = new LinkLabel();
            btnOk = new Button();
            label1 = new Label();
            tv = new TreeView();
            panel1 = new Panel();
            label2 = new Label();
            SuspendLayout();

            lblReset.AutoSize = true;
            lblReset.Location = new System.Drawing.Point(12, 458);
            lblReset.Name = "lblReset";
            lblReset.Size = new System.Drawing.Size(140, 17);
            lblReset.TabIndex = 10;
            lblReset.TabStop = true;
            lblReset.Text = "所有配置项恢复为默认值";
            lblReset.LinkClicked += lblReset_LinkClicked;

            btnOk.Location = new System.Drawing.Point(603, 451);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(141, 30);
            btnOk.TabIndex = 9;
            btnOk.Text = "保存";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;

            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(8, 36);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 17);
            label1.TabIndex = 8;
            label1.Text = "选择配置项：";

            tv.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, 134);
            tv.Location = new System.Drawing.Point(11, 56);
            tv.Name = "tv";
            tv.ShowPlusMinus = false;
            tv.ShowRootLines = false;
            tv.Size = new System.Drawing.Size(141, 380);
            tv.TabIndex = 6;

            panel1.Location = new System.Drawing.Point(158, 40);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(586, 396);
            panel1.TabIndex = 7;

            label2.BorderStyle = BorderStyle.Fixed3D;
            label2.Location = new System.Drawing.Point(158, 436);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(587, 1);
            label2.TabIndex = 0;

            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(751, 492);
            Controls.Add(label2);
            Controls.Add(lblReset);
            Controls.Add(btnOk);
            Controls.Add(label1);
            Controls.Add(tv);
            Controls.Add(panel1);
            DragSize = false;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SysSetting";
            Opacity = 0.98;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "选项";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
