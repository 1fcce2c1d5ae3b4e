/*
 * MainForm2 is the main window: a menu strip picks which module panel fills panel1, a status strip
 * and menus open dialogs, and a tray icon takes over while the window is minimized. The
 * constructor builds the layout, asks MenuFactory for the menu set, restores the last chosen
 * module from an encrypted state file, then wires all event handlers. SwitchTab is the single
 * place that swaps panels and rewrites that state file, so reading and writing it both use the
 * same Key. AppState.IsRunning is shared with other code and blocks tab switches and makes closing
 * ask for confirmation.
 */
using DwrUi.Forms;
using DwrUi.Utilities;
using DwrUtility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Tool.Common;
using Tool.Handler;
using Tool.MainForm.Properties;
using Tool.Models;
namespace Tool.MainForm
{
    internal class MainForm2 : BaseForm
    {
        internal MainForm2()
        {
            InitializeComponent();
            // The same MenuItems instance goes to Init and Event, so the module restored at
            // startup and the one a later click selects come from the same list.
            var mf = MenuFactory.BuildMenu(this);
            // 初始化
            Init(mf);
            // Init runs before Event, so restoring the saved tab happens before any menu Click
            // handler is attached.
            Event(mf);
            MouseHookService.Init();
            Tip();
        }

        /// <summary>
        /// Built by plain string concatenation, so any path separators must already be part of the
        /// three parts.
        /// </summary>
        private static readonly string Path = AppPaths.DataDir + DirectoryConfig.DataFolder + AppConfig.StateFile;
        /// <summary>
        /// Used to decrypt in Init and to encrypt in SwitchTab; changing it makes an existing state
        /// file fail to decrypt, which falls back to the first module.
        /// </summary>
        private static readonly string Key = AppConfig.StateFileKey;

        /// <summary>
        /// Restores the last chosen mode. If the file is missing or cannot be decrypted or parsed,
        /// the first menu mode is used. First() throws if ModuleMenus is empty.
        /// </summary>
        private void Init(MenuItems mf)
        {
            // 初始化
            if (File.Exists(Path))
            {
                // The read sits outside the try block, so an I/O error here leaves the constructor
                // with an exception instead of falling back.
                var datas = File.ReadAllText(Path, Encoding.UTF8);
                try
                {
                    // SwitchTab stores the mode as an int, so the cast reverses it: a saved A of 2
                    // selects the item whose Task equals (ActionMode)2.
                    var c = (ActionMode)JsonHelper.ToDeserialize<SavedState>(EncryptionHelper.DecryptDes(datas, Key)).A;
                    foreach (var item in mf.ModuleMenus)
                    {
                        // Stops at the first item whose mode matches the saved value; with no such
                        // item the first mode is shown.
                        if (item.Task == c)
                        {
                            SwitchTab(item);
                            return;
                        }
                    }
                    SwitchTab(mf.ModuleMenus.First());
                }
                catch (Exception)
                {
                    SwitchTab(mf.ModuleMenus.First());
                }
            }
            else
            {
                SwitchTab(mf.ModuleMenus.First());
            }
        }

        /// <summary>
        /// Shows the module's panel and saves its mode as the one to restore next start; when
        /// AppState.IsRunning is set it only shows a message and changes nothing, and this also
        /// applies to the calls made from Init.
        /// </summary>
        private void SwitchTab(MenuTabItem mm)
        {
            if (AppState.IsRunning)
            {
                FormHelper.Message<MainForm2>(this, ResourceMessages.BusySwitching, 1000);
                return;
            }
            // Emptying the panel first keeps exactly one module panel in it.
            panel1.Controls.Clear();
            panel1.Controls.Add(mm.PanelFactory());
            // Every successful switch rewrites the whole file with just the current mode, so the
            // file always holds the last module shown.
            var datas = EncryptionHelper.EncryptDes(Tool.Common.JsonHelper.ToSerialize(new SavedState
            {
                A = (int)mm.Task
            }), Key);
            // File.WriteAllText fails when the folder is absent, so the folder is made first.
            DwrUtility.ObjectExt.CreateDirByFilePath(Path);
            File.WriteAllText(Path, datas);
        }

        /// <summary>
        /// Restores the window only when it is minimized, undoing the hidden taskbar button set in
        /// the SizeChanged handler; the sender and event arguments are not used, so rmOpenForm can
        /// pass null for both.
        /// </summary>
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                // 激活窗口
                this.Activate();
                this.ShowInTaskbar = true;
                this.WindowState = FormWindowState.Normal;
            }
        }

        /// <summary>
        /// Attaches every runtime handler; everything here is added once, from the constructor.
        /// </summary>
        private void Event(MenuItems mf)
        {
            lblUpgrade.LinkClicked += (s, e) =>
            {
                FormHelper.ShowDialog(this, new UpgradeDialog(true));
            };
            miBuyPage.Click += (s, e) =>
            {
                Process.Start((ArgTexts.HomePage + AppConfig.BuyPage).AsAgu());
            };
            miHomePage.Click += (s, e) =>
            {
                Process.Start(ArgTexts.HomePage.AsAgu());
            };

            // Each foreach iteration has its own item variable, so every Click handler opens the
            // form of its own menu entry.
            foreach (var item in mf.FormMenus)
            {
                item.Item.Click += (s, e) =>
                {
                    // item.Form() is called on each click, so every opening gets the form that
                    // call returns.
                    FormHelper.ShowDialog(this, item.Form());
                };
            }
            foreach (var item in mf.ModuleMenus)
            {
                item.Item.Click += (s, e) =>
                {
                    SwitchTab(item);
                };
            }
            // Only top-level menus that already have sub-items when this runs get the
            // hover-to-open handler; items added later get none.
            var items = new List<ToolStripMenuItem>();
            foreach (var item in menuStrip1.Items)
            {
                if (item is ToolStripMenuItem i && i.DropDownItems.Count > 0)
                {
                    items.Add(i);
                }
            }
            foreach (var item in items)
            {
                item.MouseEnter += (s, e) =>
                {
                    (s as ToolStripMenuItem).ShowDropDown();
                };
            }

            // 遍历状态栏的项集合，将含有子菜单的ToolStripDropDownButton添加到列表中
            var list2 = new List<ToolStripDropDownButton>();
            foreach (object i in statusStrip1.Items)
            {
                if (i is ToolStripDropDownButton tsbi && tsbi.DropDownItems.Count > 0)
                {
                    list2.Add(tsbi);
                }
            }
            foreach (ToolStripDropDownButton item in list2)//遍历各ToolStripDropDownButton对象
            {
                item.MouseEnter += (s, e) =>//该ToolStripDropDownButton对象的MouseEnter事件
                {
                    (s as ToolStripDropDownButton).ShowDropDown();//设置按钮的子菜单展开
                };
            }

            // While a task runs, closing asks first, and choosing Cancel keeps the window open.
            this.FormClosing += (s, e) =>
            {
                if (AppState.IsRunning)
                {
                    if (MessageBox.Show(ResourceMessages.BusyExit, ResourceMessages.Notice, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            };
            this.MouseEnter += (s, e) =>
            {
                this.Activate();
            };
            rmOpenForm.Click += (s, e) =>
            {
                notifyIcon1_DoubleClick(null, null);
            };
            // Tray exit: while a task runs it asks before closing; otherwise it closes and
            // disposes at once.
            rmExit.Click += (s, e) =>
            {
                if (AppState.IsRunning)
                {
                    if (MessageBox.Show(ResourceMessages.BusyExit, ResourceMessages.Notice, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        // Close raises FormClosing, which asks the same question again while
                        // AppState.IsRunning is still set.
                        this.Close();
                        // FormClosing may have cancelled the close; the window then stays.
                        if (!this.Visible) this.Dispose();
                    }
                    return;
                }
                this.Close();
                this.Dispose();
            };
            // Minimizing moves the window to the tray and shows a balloon for 2000 ms.
            this.SizeChanged += (s, e) =>
            {
                if (this.WindowState == FormWindowState.Minimized)
                {
                    //隐藏任务栏区图标 
                    this.ShowInTaskbar = false;
                    //图标显示在托盘区 
                    notifyIcon1.ShowBalloonTip(2000, ResourceMessages.Minimised, ResourceMessages.TrayHint, ToolTipIcon.Info);
                    // Gives other code a way to show tray balloons through Notifications.NtfNone;
                    // while the window is not minimized the hook is null.
                    Notifications.NtfNone = (int a, string b, string c) =>
                    {
                        notifyIcon1.ShowBalloonTip(a, b, c, ToolTipIcon.None);
                    };
                }
                else
                {
                    Notifications.NtfNone = null;
                }
            };
            MainWindowStartup.Init(this);
        }

        private void Tip()
        {
            // Attaches hover tips to the clean and options menus.
            FormHelper.Tip(menuClean, MessageTexts2.CleanMenuTip);
            FormHelper.Tip(menuOpt, MessageTexts2.OptionsMenuTip);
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
        /// Builds the layout; notifyIcon1 and rightMenu are created with the components container,
        /// so Dispose releases them. The tray icon is visible from the start, lblUpgrade starts
        /// hidden, and Ctrl+D and Ctrl+F trigger the clean and options menus.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menuSiteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPageBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSiteBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSiteImage = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClean = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpt = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPro = new System.Windows.Forms.ToolStripMenuItem();
            this.miBuyPage = new System.Windows.Forms.ToolStripMenuItem();
            this.miReg = new System.Windows.Forms.ToolStripMenuItem();
            this.miUserCenter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.miHomePage = new System.Windows.Forms.ToolStripMenuItem();
            this.miJonUs = new System.Windows.Forms.ToolStripMenuItem();
            this.miUpgrade = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblUpgrade = new System.Windows.Forms.LinkLabel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.rightMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.rmOpenForm = new System.Windows.Forms.ToolStripMenuItem();
            this.rmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.ddbSeo = new System.Windows.Forms.ToolStripDropDownButton();
            this.diDealLink = new System.Windows.Forms.ToolStripMenuItem();
            this.diGenerateLink = new System.Windows.Forms.ToolStripMenuItem();
            this.ddbData = new System.Windows.Forms.ToolStripDropDownButton();
            this.diExtractLink = new System.Windows.Forms.ToolStripMenuItem();
            this.ddbDown = new System.Windows.Forms.ToolStripDropDownButton();
            this.diDownFile = new System.Windows.Forms.ToolStripMenuItem();
            this.ddbTool = new System.Windows.Forms.ToolStripDropDownButton();
            this.dlRegexGene = new System.Windows.Forms.ToolStripMenuItem();
            this.tsslSpeed = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.rightMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSiteAll,
            this.menuPageBatch,
            this.menuSiteBatch,
            this.menuSiteImage,
            this.menuClean,
            this.menuOpt,
            this.menuPro,
            this.menuHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 30);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(552, 25);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menuSiteAll
            // 
            this.menuSiteAll.Name = "menuSiteAll";
            this.menuSiteAll.Size = new System.Drawing.Size(68, 21);
            this.menuSiteAll.Text = "整站下载";
            // 
            // menuPageBatch
            // 
            this.menuPageBatch.Name = "menuPageBatch";
            this.menuPageBatch.Size = new System.Drawing.Size(92, 21);
            this.menuPageBatch.Text = "网页批量下载";
            // 
            // menuSiteBatch
            // 
            this.menuSiteBatch.Name = "menuSiteBatch";
            this.menuSiteBatch.Size = new System.Drawing.Size(92, 21);
            this.menuSiteBatch.Text = "整站批量下载";
            // 
            // menuSiteImage
            // 
            this.menuSiteImage.Name = "menuSiteImage";
            this.menuSiteImage.Size = new System.Drawing.Size(92, 21);
            this.menuSiteImage.Text = "整站图片下载";
            // 
            // menuClean
            // 
            this.menuClean.Name = "menuClean";
            this.menuClean.ShortcutKeyDisplayString = "快捷键Ctrl+D";
            this.menuClean.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.menuClean.Size = new System.Drawing.Size(68, 21);
            this.menuClean.Text = "清理数据";
            // 
            // menuOpt
            // 
            this.menuOpt.Name = "menuOpt";
            this.menuOpt.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.menuOpt.Size = new System.Drawing.Size(44, 21);
            this.menuOpt.Text = "选项";
            // 
            // menuPro
            // 
            this.menuPro.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miBuyPage,
            this.miReg,
            this.miUserCenter});
            this.menuPro.Name = "menuPro";
            this.menuPro.Size = new System.Drawing.Size(44, 21);
            this.menuPro.Text = "高级";
            // 
            // miBuyPage
            // 
            this.miBuyPage.Image = global::Tool.MainForm.Properties.Resources.chrome;
            this.miBuyPage.Name = "miBuyPage";
            this.miBuyPage.Size = new System.Drawing.Size(136, 22);
            this.miBuyPage.Text = "购买专业版";
            // 
            // miReg
            // 
            this.miReg.Image = global::Tool.MainForm.Properties.Resources.yanzhengma;
            this.miReg.Name = "miReg";
            this.miReg.Size = new System.Drawing.Size(136, 22);
            this.miReg.Text = "输入注册码";
            // 
            // miUserCenter
            // 
            this.miUserCenter.Image = global::Tool.MainForm.Properties.Resources.zhuce;
            this.miUserCenter.Name = "miUserCenter";
            this.miUserCenter.Size = new System.Drawing.Size(136, 22);
            this.miUserCenter.Text = "会员中心";
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHomePage,
            this.miJonUs,
            this.miUpgrade});
            this.menuHelp.Name = "menuHelp";
            this.menuHelp.Size = new System.Drawing.Size(44, 21);
            this.menuHelp.Text = "帮助";
            // 
            // miHomePage
            // 
            this.miHomePage.Image = ((System.Drawing.Image)(resources.GetObject("miHomePage.Image")));
            this.miHomePage.Name = "miHomePage";
            this.miHomePage.Size = new System.Drawing.Size(124, 22);
            this.miHomePage.Text = "官网首页";
            // 
            // miJonUs
            // 
            this.miJonUs.Image = global::Tool.MainForm.Properties.Resources.jiarujiazu;
            this.miJonUs.Name = "miJonUs";
            this.miJonUs.Size = new System.Drawing.Size(124, 22);
            this.miJonUs.Text = "加入我们";
            // 
            // miUpgrade
            // 
            this.miUpgrade.Image = global::Tool.MainForm.Properties.Resources.upgrade;
            this.miUpgrade.Name = "miUpgrade";
            this.miUpgrade.Size = new System.Drawing.Size(124, 22);
            this.miUpgrade.Text = "软件升级";
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(12, 67);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(776, 520);
            this.panel1.TabIndex = 1;
            // 
            // lblUpgrade
            // 
            this.lblUpgrade.AutoSize = true;
            this.lblUpgrade.LinkColor = System.Drawing.Color.Red;
            this.lblUpgrade.Location = new System.Drawing.Point(708, 38);
            this.lblUpgrade.Name = "lblUpgrade";
            this.lblUpgrade.Size = new System.Drawing.Size(13, 17);
            this.lblUpgrade.TabIndex = 2;
            this.lblUpgrade.TabStop = true;
            this.lblUpgrade.Text = "-";
            this.lblUpgrade.Visible = false;
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.rightMenu;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "eldavia";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // rightMenu
            // 
            this.rightMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rmOpenForm,
            this.rmExit});
            this.rightMenu.Name = "contextMenuStrip1";
            this.rightMenu.Size = new System.Drawing.Size(137, 48);
            // 
            // rmOpenForm
            // 
            this.rmOpenForm.Name = "rmOpenForm";
            this.rmOpenForm.Size = new System.Drawing.Size(136, 22);
            this.rmOpenForm.Text = "打开主面板";
            // 
            // rmExit
            // 
            this.rmExit.Name = "rmExit";
            this.rmExit.Size = new System.Drawing.Size(136, 22);
            this.rmExit.Text = "退出";
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ddbSeo,
            this.ddbData,
            this.ddbDown,
            this.ddbTool,
            this.tsslSpeed,
            this.tsslCount});
            this.statusStrip1.Location = new System.Drawing.Point(0, 595);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.statusStrip1.Size = new System.Drawing.Size(800, 23);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // ddbSeo
            // 
            this.ddbSeo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ddbSeo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.diDealLink,
            this.diGenerateLink});
            this.ddbSeo.Image = ((System.Drawing.Image)(resources.GetObject("ddbSeo.Image")));
            this.ddbSeo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddbSeo.Name = "ddbSeo";
            this.ddbSeo.Size = new System.Drawing.Size(69, 21);
            this.ddbSeo.Text = "SEO工具";
            // 
            // diDealLink
            // 
            this.diDealLink.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Strikeout);
            this.diDealLink.Image = global::Tool.MainForm.Properties.Resources.deallink;
            this.diDealLink.Name = "diDealLink";
            this.diDealLink.Size = new System.Drawing.Size(160, 22);
            this.diDealLink.Text = "检查网站死链接";
            // 
            // diGenerateLink
            // 
            this.diGenerateLink.Image = global::Tool.MainForm.Properties.Resources.link;
            this.diGenerateLink.Name = "diGenerateLink";
            this.diGenerateLink.ShowShortcutKeys = false;
            this.diGenerateLink.Size = new System.Drawing.Size(160, 22);
            this.diGenerateLink.Text = "生成整站网址";
            // 
            // ddbData
            // 
            this.ddbData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ddbData.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.diExtractLink});
            this.ddbData.Image = ((System.Drawing.Image)(resources.GetObject("ddbData.Image")));
            this.ddbData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddbData.Name = "ddbData";
            this.ddbData.Size = new System.Drawing.Size(69, 21);
            this.ddbData.Text = "数据挖掘";
            // 
            // diExtractLink
            // 
            this.diExtractLink.Image = ((System.Drawing.Image)(resources.GetObject("diExtractLink.Image")));
            this.diExtractLink.Name = "diExtractLink";
            this.diExtractLink.Size = new System.Drawing.Size(148, 22);
            this.diExtractLink.Text = "提取文件链接";
            // 
            // ddbDown
            // 
            this.ddbDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ddbDown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.diDownFile});
            this.ddbDown.Image = ((System.Drawing.Image)(resources.GetObject("ddbDown.Image")));
            this.ddbDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddbDown.Name = "ddbDown";
            this.ddbDown.Size = new System.Drawing.Size(69, 21);
            this.ddbDown.Text = "下载工具";
            // 
            // diDownFile
            // 
            this.diDownFile.Image = global::Tool.MainForm.Properties.Resources.batchdown;
            this.diDownFile.Name = "diDownFile";
            this.diDownFile.Size = new System.Drawing.Size(180, 22);
            this.diDownFile.Text = "批量文件下载";
            // 
            // ddbTool
            // 
            this.ddbTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ddbTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dlRegexGene});
            this.ddbTool.Image = ((System.Drawing.Image)(resources.GetObject("ddbTool.Image")));
            this.ddbTool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ddbTool.Name = "ddbTool";
            this.ddbTool.Size = new System.Drawing.Size(69, 21);
            this.ddbTool.Text = "实用工具";
            // 
            // dlRegexGene
            // 
            this.dlRegexGene.Image = global::Tool.MainForm.Properties.Resources.regex;
            this.dlRegexGene.Name = "dlRegexGene";
            this.dlRegexGene.Size = new System.Drawing.Size(180, 22);
            this.dlRegexGene.Text = "正则表达式生成器";
            // 
            // tsslSpeed
            // 
            this.tsslSpeed.Name = "tsslSpeed";
            this.tsslSpeed.Size = new System.Drawing.Size(426, 18);
            this.tsslSpeed.Spring = true;
            this.tsslSpeed.Text = "下载速度：0K/s";
            this.tsslSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tsslCount
            // 
            this.tsslCount.Name = "tsslCount";
            this.tsslCount.Size = new System.Drawing.Size(83, 18);
            this.tsslCount.Text = "下载合计：0B";
            this.tsslCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 618);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lblUpgrade);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.DragSize = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "galnefen";
            this.menuStrip1.PerformLayout();
            this.rightMenu.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Owns notifyIcon1 and rightMenu and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.ToolStripMenuItem menuPro;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem miBuyPage;

        /// <summary>
        /// Fields marked internal can be reached by other classes in the assembly; the private ones
        /// are used only by this form.
        /// </summary>
        internal System.Windows.Forms.ToolStripMenuItem miReg;
        internal System.Windows.Forms.LinkLabel lblUpgrade;
        internal System.Windows.Forms.ToolStripMenuItem miJonUs;
        internal System.Windows.Forms.ToolStripMenuItem menuOpt;
        internal System.Windows.Forms.ToolStripMenuItem miHomePage;
        internal System.Windows.Forms.ToolStripMenuItem menuSiteAll;
        internal System.Windows.Forms.ToolStripMenuItem miUserCenter;
        internal System.Windows.Forms.ToolStripMenuItem menuPageBatch;
        internal System.Windows.Forms.ToolStripMenuItem menuSiteBatch;
        internal System.Windows.Forms.ToolStripMenuItem menuSiteImage;
        internal System.Windows.Forms.ToolStripMenuItem menuClean;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip rightMenu;
        private System.Windows.Forms.ToolStripMenuItem rmOpenForm;
        private System.Windows.Forms.ToolStripMenuItem rmExit;
        private StatusStrip statusStrip1;
        /// <summary>
        /// Status labels for speed and total start at zero and are updated from outside this class.
        /// </summary>
        internal ToolStripStatusLabel tsslSpeed;
        internal ToolStripStatusLabel tsslCount;
        internal ToolStripMenuItem miUpgrade;
        private ToolStripDropDownButton ddbSeo;
        internal ToolStripMenuItem diDealLink;
        internal ToolStripMenuItem diGenerateLink;
        internal ToolStripMenuItem diExtractLink;
        internal ToolStripMenuItem diDownFile;
        private ToolStripDropDownButton ddbData;
        private ToolStripDropDownButton ddbDown;
        private ToolStripDropDownButton ddbTool;
        internal ToolStripMenuItem dlRegexGene;
    }
}
