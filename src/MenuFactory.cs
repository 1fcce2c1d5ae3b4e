/*
 * Builds the main form's menu table from two lists. Panel entries pair a menu item of MainForm2
 * with an ActionMode and a factory for its panel; dialog entries pair a menu item with a factory
 * for its form. The factories are lambdas, so no panel or form is constructed here; each is
 * created only when whoever receives the MenuItems calls its factory. Each menu item appears in
 * exactly one entry across the two lists.
 */
using DwrUi.Forms;
using System.Collections.Generic;
using System.Windows.Forms;
using Tool.Models;

namespace Tool.MainForm
{
    /// <summary>
    /// 创建菜单
    /// </summary>
    class MenuFactory
    {
        #region MenuForm&UC

        /// <summary>
        /// 获取菜单窗体
        /// </summary>
        /// <param name="self"></param>
        /// <returns></returns>
        static internal MenuItems BuildMenu(MainForm2 self)
        {
            // Eight panel entries, each tying one menu item to the ActionMode it selects and the
            // panel type it shows.
            var ucs = new List<MenuTabItem>()
            {
                new MenuTabItem(self.menuSiteAll, ActionMode.SiteAll,()=>new SiteManagerPanel()),

                new MenuTabItem(self.menuPageBatch, ActionMode.PageBats,()=>new PageBatchPanel()),
                new MenuTabItem(self.menuSiteBatch, ActionMode.SiteAllBat,()=>new SiteBatchPanel()),

                new MenuTabItem(self.menuSiteImage,ActionMode.SiteImages,()=>new SiteImagePanel()),

                new MenuTabItem(self.diGenerateLink,ActionMode.GenLinks, ()=>new GenerateLinkPanel()),
                new MenuTabItem(self.diDealLink, ActionMode.DealLinks, ()=>new DealLinkPanel()),
                new MenuTabItem(self.diExtractLink, ActionMode.ExtractLinks, ()=>new ExtractLinkPanel()),

                new MenuTabItem(self.diDownFile,ActionMode.DownFile,()=>new DownloadFilePanel()),
            };

            // Dialog entries need no ActionMode; constructor arguments, such as false for
            // UpgradeDialog and null for RegexGeneratorDialog, are fixed here for every opening.
            var forms = new List<MenuFormItem>()
            {
                new MenuFormItem(self.menuClean,()=>new CleanDialog()),

                new MenuFormItem(self.menuOpt,()=>new SettingsForm()),
                new MenuFormItem(self.miReg,()=>new RegistrationForm()),
                new MenuFormItem(self.miUserCenter,()=>new UserCenterDialog()),
                new MenuFormItem(self.miJonUs, ()=>new JoinUsDialog()),
                new MenuFormItem(self.miUpgrade,()=>new UpgradeDialog(false)),

                new MenuFormItem(self.dlRegexGene,()=>new RegexGeneratorDialog(null))
            };

            // ModuleMenus holds the panel entries and FormMenus the form entries.
            return new MenuItems()
            {
                ModuleMenus = ucs,
                FormMenus = forms
            };
        }
        #endregion
    }
}
