/*
 * Data holders that link menu entries to what they open. MenuTabItem pairs a ToolStripMenuItem
 * with an ActionMode and a UserControl factory, MenuFormItem pairs one with a BaseForm factory,
 * and MenuItems keeps each kind in its own list. WizardStep groups a task, panel, button, input
 * box and callbacks, with no behaviour of its own.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DwrUi.Forms;
using Tool.Models;

namespace Tool.MainForm
{
    class MenuItems
    {
        public List<MenuTabItem> ModuleMenus { get; set; }

        public List<MenuFormItem> FormMenus { get; set; }
    }

    class MenuTabItem
    {
        internal MenuTabItem(ToolStripMenuItem item, ActionMode task,Func<UserControl> panelFactory)
        {
            PanelFactory = panelFactory;
            Task = task;
            Item = item;
        }

        public Func<UserControl> PanelFactory { get; set; }

        public ToolStripMenuItem Item { get; set; }

        public ActionMode Task { get; set; }
    }

    class MenuFormItem
    {
        internal MenuFormItem(ToolStripMenuItem item, Func<BaseForm> form)
        {
            Item = item;
            Form = form;
        }

        public ToolStripMenuItem Item { get; set; }

        public Func<BaseForm> Form { get; set; }
    }

    class WizardStep
    {
        public ActionMode Task { get; set; }

        public UserControl Panel { get; set; }

        public Button Btn { get; set; }

        public TextBoxBase InputBox { get; set; }

        public Func<bool> Next { get; set; }

        public Control Clear { get; set; }

        public Action FinishAction { get; set; }
    }


}
