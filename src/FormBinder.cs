/*
 * Binds a set of optional crawler settings controls to cached values, and gathers them back into a
 * download job. BindForm wires the buttons, fills the combo presets and registers defaults through
 * SettingsStore. It then restores the last PageRecord cached under a key made from the mode and
 * the URL text, and finally applies the AppFlags.A19 switch that decides whether the depth, page
 * number and size fields are editable. CollectSettings reads each present control into a new
 * PageRecord, saves it under the same key and converts it through SettingHandler. A later bind
 * with the same URLs and mode therefore shows the values last used. ElapsedTimer shows the time
 * since its creation on a label until it is stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DwrUtility;
using Tool.Common;
using Tool.Models;
using Tool.Handler;

namespace Tool.MainForm
{
    internal class FormBinder
    {
        /// <summary>
        /// The order matters. Presets are loaded before cached values are applied, so selections by
        /// index or text can find their items. The A19 block near the end runs last, so when the
        /// flag is off it overrides any restored depth, page number and size values. The URL box
        /// must be present, because the cache key reads it.
        /// </summary>
        internal static void BindForm(ActionMode mode, CrawlerSettings m)
        {
            if (m.BtnBack != null)
            {
                m.BtnBack.Click += (a, b) =>
                {
                    // CreateDetailPanel supplies the view to return to; with no factory set, the back button
                    // does nothing.
                    if (m.CreateDetailPanel == null) return;
                    m.Self.Controls.Clear();
                    m.Self.Controls.Add(m.CreateDetailPanel() as Control);
                };
            }
            // URL tips are set only when the flag is off, and only for the three list modes; other
            // modes get no tip.
            if (!AppFlags.A19)
            {
                RichTextBox rtb = m.Urls as RichTextBox;
                if (rtb != null)
                {
                    switch (mode)
                    {
                        case ActionMode.PageListDownload:
                            rtb.Tip(MessageTexts2.OneUrlPerLine + ArgTexts.PageByPage);
                            break;
                        case ActionMode.FileListDownload:
                            rtb.Tip(BatTexts.OneFileUrlPerLine);
                            break;
                        case ActionMode.SiteListDownload:
                            rtb.Tip(MessageTexts2.OneUrlPerLine + ArgTexts.SiteBySite);
                            break;
                    }
                }
            }
            // Depth and page number start read-only and are made editable only in the A19 branch
            // further down.
            if (m.Depth != null) m.Depth.ReadOnly = true;
            if (m.PageNumber != null) m.PageNumber.ReadOnly = true;
            if (m.CrawlScope != null)
            {
                ComboBoxPresets.SetCrawlScopes(m.CrawlScope);
            }
            if (m.StartType != null)
            {
                ComboBoxPresets.SetStartTypes(m.StartType);
            }


            if (m.Simulation != null)
            {
                ComboBoxPresets.SetUserAgents(m.Simulation, m.UserAgent);
            }
            if (m.Encoding != null)
            {
                ComboBoxPresets.SetEncoding(m.Encoding);
            }
            if (m.Timeout != null)
            {
                ComboBoxPresets.SetTimeouts(m.Timeout);
            }
            if (m.BatchMode != null)
            {
                ComboBoxPresets.SetBatchModes(m.BatchMode);
            }

            // This runs before the cached record is applied, so the restored values are written
            // after whatever it sets.
            SettingsStore.SetDefaults(new Mod()
            {
                Depth = m.Depth,
                Pn = m.PageNumber,

                Cds = m.CrawlScope,
                St = m.StartType,

                Encoding = m.Encoding,
                To = m.Timeout,
                ToOutSite = m.ToOutSite,
                IsDownFile = m.IsDownFile,
                DirPath = m.DirPath,
            });
            // The record is found only when the URL box already holds the same text, or the same
            // set of non-blank lines, as when it was saved. Otherwise data is null and each
            // control keeps its current value, although tips and handlers are still attached.
            PageRecord data = CacheStore.Get<PageRecord>(Key(m.Urls, mode));
            if (m.Domain != null)
            {
                m.Domain.Tip(MessageTexts2.SeparateWithBar);
                if (data != null) m.Domain.Text = data.Domain;
                // A domain that is still blank after restoring is filled with the host of the
                // first non-blank URL line, or with the trimmed single-line text.
                if (m.Domain.Text.IsWhiteSpace())
                {
                    var url = m.Urls.Multiline ? m.Urls.Lines.FirstOrDefault(p => !p.IsWhiteSpace()) : m.Urls.Text.Trim();
                    if (url != null)
                    {
                        m.Domain.Text = UrlTools.GetHost(url);
                    }
                }
            }
            if (m.Include != null)
            {
                m.Include.Tip(MessageTexts2.SeparateWithBar);
                if (data != null) m.Include.Text = data.IncludeUrl;
            }
            if (m.ExpUrl != null)
            {
                m.ExpUrl.Tip(MessageTexts2.SeparateWithBar);
                if (data != null) m.ExpUrl.Text = data.ExpUrl;
            }
            if (m.Depth != null)
            {
                m.Depth.Tip(AppFlags.A19 ? AppConfig.DepthTip : AppConfig.FreeDepthTip);
                if (data != null) m.Depth.Text = data.Depth.ToString();
            }
            if (m.PageNumber != null)
            {
                m.PageNumber.Tip(AppFlags.A19 ? AppConfig.PageNumberTip : AppConfig.FreePageNumberTip);
                if (data != null) m.PageNumber.Text = data.Pn.ToString();
            }
            if (m.CrawlScope != null)
            {
                m.CrawlScope.Tip(FieldTexts.CrawlScopeTip);
                // True selects index 1 and false selects index 0; CollectSettings reverses this by
                // comparing the shown text with SettingHandler.Same.
                if (data != null) m.CrawlScope.SelectedIndex = data.Cds ? 1 : 0;
            }
            if (m.StartType != null)
            {
                // Semicolons in the tip text become line breaks, and empty pieces are dropped.
                m.StartType.Tip(string.Join("\r\n", FieldTexts.StartTypeTip.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)));
                if (data != null) m.StartType.SelectedIndex = data.St ? 1 : 0;
            }
            if (m.Cookie != null)
            {
                m.Cookie.Tip(AppConfig.CookieTip);
                if (data != null) m.Cookie.Text = data.Cookie;
            }
            if (m.Simulation != null)
            {
                m.Simulation.Tip(AppConfig.UserAgentTip);
                if (data != null) m.Simulation.Text = data.UserAgentSelected;
                // The preset list is tied to the user agent box only when both exist. Picking an
                // item copies its RealValue into the box, and an empty value moves focus there so
                // an agent can be typed. The handler is attached after the cached selection is
                // restored, so that restore does not trigger it; the cached user agent is applied
                // just below.
                if (m.UserAgent != null)
                {
                    m.Simulation.SelectedIndexChanged += (a, b) =>
                    {
                        var c = (ComboItem)(((ComboBox)a).SelectedItem);
                        m.UserAgent.Text = c.RealValue;
                        if (string.IsNullOrWhiteSpace(c.RealValue)) m.UserAgent.Focus();
                    };
                }
            }
            if (m.UserAgent != null)
            {
                m.UserAgent.Tip(AppConfig.UserAgentTip);
                if (data != null) m.UserAgent.Text = data.UserAgent;
            }
            if (m.Encoding != null)
            {
                m.Encoding.Tip(AppConfig.EncodingTip);
                if (data != null)
                {
                    m.Encoding.SelectedValue = data.Encoding;
                    m.Encoding.Text = data.Encoding;
                }
            }
            if (m.ToOutSite != null)
            {
                m.ToOutSite.Tip(FieldTexts.OutSiteCheckedTip + "\r\n" + FieldTexts.OutSiteUncheckedTip);
                if (data != null) m.ToOutSite.Checked = data.ToOutSite;
            }
            if (m.IsDownFile != null)
            {
                m.IsDownFile.Tip(FieldTexts.DownFileTip);
                if (data != null) m.IsDownFile.Checked = data.IsDf;
            }
            if (m.Timeout != null)
            {
                m.Timeout.Tip(FieldTexts.TimeoutTip);
                if (data != null)
                {
                    // The timeout is stored as a number and shown through its string form.
                    m.Timeout.SelectedValue = data.To.ToString();
                    m.Timeout.Text = data.To.ToString();
                }
            }
            if (m.DirPath != null)
            {
                if (data != null) m.DirPath.Text = data.DirPath;
            }
            if (m.BatchMode != null)
            {
                // Bar-separated pieces of the tip become separate lines.
                m.BatchMode.Tip(string.Join("\r\n", BatTexts.BatchModeTip.Split('|')));
                if (data != null) m.BatchMode.Text = data.Bat;
            }
            if (m.WidthFrom != null)
            {
                if (data != null) m.WidthFrom.Text = data.WidthFrom.ToString();
            }
            if (m.WidthTo != null)
            {
                // A stored upper bound of zero or less is shown as the NoLimit text instead of the
                // number.
                if (data != null) m.WidthTo.Text = data.WidthTo <= 0 ? SaveMessages.NoLimit : data.WidthTo.ToString();
            }
            if (m.HeightFrom != null)
            {
                if (data != null) m.HeightFrom.Text = data.HeightFrom.ToString();
            }
            if (m.HeightTo != null)
            {
                if (data != null) m.HeightTo.Text = data.HeightTo <= 0 ? SaveMessages.NoLimit : data.HeightTo.ToString();
            }
            if (m.SizeFrom != null)
            {
                if (data != null) m.SizeFrom.Text = data.SizeFrom.ToString();
            }
            if (m.SizeTo != null)
            {
                if (data != null) m.SizeTo.Text = data.SizeTo <= 0 ? SaveMessages.NoSizeLimit : data.SizeTo.ToString();
            }
            if (m.DownBackgroundCheck != null)
            {
                if (data != null) m.DownBackgroundCheck.Checked = data.Dbg;
            }

            if (m.BtnCookie != null)
            {
                // The dialog is created on each click, so it always reads the URL box as it is at
                // that moment.
                m.BtnCookie.Click += (a, b) =>
                {
                    // Only the first URL line is used; an empty multiline box gives an empty URL.
                    var frm = new CookieFetchForm(m.Urls.Multiline ? m.Urls.Lines.FirstOrDefault() ?? "" : m.Urls.Text.Trim(), (cookie, ua) =>
                    {
                        // The fetched cookie and user agent come as a pair, so the preset selector
                        // is switched to the CustomUserAgent entry to match the manual user agent.
                        if (m.Simulation != null) m.Simulation.Text = SaveMessages.CustomUserAgent;
                        if (m.Cookie != null) m.Cookie.Text = cookie;
                        if (m.UserAgent != null) m.UserAgent.Text = ua;
                    });
                    FormHelper.ShowDialog(m.Self, frm);
                };
            }
            if (m.BtnFolder != null)
            {
                m.BtnFolder.Click += (a, b) =>
                {
                    var user = m.DirPath;
                    // Without a folder box there is nothing to fill, so the click is ignored.
                    if (user == null) return;
                    FormHelper.SelectFolder(user);
                };
            }
            if (AppFlags.A19)
            {
                if (m.Depth != null) m.Depth.ReadOnly = false;
                if (m.PageNumber != null) m.PageNumber.ReadOnly = false;
            }
            else
            {
                // The first two bar-separated pieces of Nk fill depth and page number; if there
                // were fewer than two pieces, indexing would throw when those boxes exist.
                var tem = ConfigTexts.Nk.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (m.Depth != null)
                {
                    m.Depth.Text = tem[0];
                    m.Depth.ReadOnly = true;
                }
                if (m.PageNumber != null)
                {
                    m.PageNumber.Text = tem[1];
                    m.PageNumber.ReadOnly = true;
                }
            }
            if (AppFlags.A19)
            {
                if (m.WidthFrom != null) m.WidthFrom.ReadOnly = false;
                if (m.WidthTo != null) m.WidthTo.ReadOnly = false;
                if (m.HeightFrom != null) m.HeightFrom.ReadOnly = false;
                if (m.HeightTo != null) m.HeightTo.ReadOnly = false;
                if (m.SizeFrom != null) m.SizeFrom.ReadOnly = false;
                if (m.SizeTo != null) m.SizeTo.ReadOnly = false;
            }
            else
            {
                // With the flag off, each size box gets a fixed text and is made read-only,
                // replacing anything restored from the cache.
                if (m.WidthFrom != null)
                {
                    m.WidthFrom.Tip(SaveMessages.ChangeAfterRegistering);
                    m.WidthFrom.ReadOnly = true;
                    m.WidthFrom.Text = SaveMessages.NoMinimum;
                }
                if (m.WidthTo != null)
                {
                    m.WidthTo.Tip(SaveMessages.ChangeAfterRegistering);
                    m.WidthTo.ReadOnly = true;
                    m.WidthTo.Text = SaveMessages.NoLimit;
                }
                if (m.HeightFrom != null)
                {
                    m.HeightFrom.Tip(SaveMessages.ChangeAfterRegistering);
                    m.HeightFrom.ReadOnly = true;
                    m.HeightFrom.Text = SaveMessages.NoMinimum;
                }
                if (m.HeightTo != null)
                {
                    m.HeightTo.Tip(SaveMessages.ChangeAfterRegistering);
                    m.HeightTo.ReadOnly = true;
                    m.HeightTo.Text = SaveMessages.NoLimit;
                }
                if (m.SizeFrom != null)
                {
                    m.SizeFrom.Tip(SaveMessages.ChangeAfterRegistering);
                    m.SizeFrom.ReadOnly = true;
                    m.SizeFrom.Text = SaveMessages.NoMinimum;
                }
                if (m.SizeTo != null)
                {
                    m.SizeTo.Tip(SaveMessages.ChangeAfterRegistering);
                    m.SizeTo.ReadOnly = true;
                    m.SizeTo.Text = SaveMessages.NoSizeLimit;
                }
            }
            if (m.BtnDownload != null)
            {
                m.BtnDownload.Click += (a, b) =>
                {
                    // With no DownloadAction set, the click does nothing.
                    m.DownloadAction?.Invoke();
                };
            }
        }

        /// <summary>
        /// Reads each present control into a fresh PageRecord; fields whose control is absent keep
        /// PageRecord's initial values. The record is cached before conversion, so it is stored
        /// even if a later step fails.
        /// </summary>
        internal static DownloadJob CollectSettings(ActionMode mode, CrawlerSettings m)
        {
            var su = new PageRecord();
            if (m.Urls != null)
            {
                if (!m.Urls.Multiline)
                {
                    // A single-line box always gives a one-item list, even when it is blank, while
                    // a multiline box keeps only non-blank lines.
                    su.Url = new List<string>() { m.Urls.Text.Trim() };
                }
                else
                {
                    su.Url = m.Urls.Lines
                                .Where(p => !p.IsWhiteSpace())
                                .ToList();
                }
            }
            if (m.Domain != null)
            {
                // An empty domain falls back to the first URL's host, or to empty when the URL list
                // is empty; this throws when the URL box is absent.
                su.Domain = string.IsNullOrWhiteSpace(m.Domain.Text) ? UrlTools.GetHost(su.Url.FirstOrDefault()) : m.Domain.Text.Trim();
            }
            if (m.Include != null)
            {
                su.IncludeUrl = m.Include.Text.Trim();
            }
            if (m.ExpUrl != null)
            {
                su.ExpUrl = m.ExpUrl.Text.Trim();
            }
            if (m.Depth != null)
            {
                su.Depth = m.Depth.Text.Trim().ToInt();
            }
            if (m.PageNumber != null)
            {
                su.Pn = m.PageNumber.Text.Trim().ToInt();
            }
            if (m.CrawlScope != null)
            {
                // Cds and St are true for any shown text other than SettingHandler.Same.
                su.Cds = m.CrawlScope.Text.Trim() != SettingHandler.Same;
            }
            if (m.StartType != null)
            {
                su.St = m.StartType.Text.Trim() != SettingHandler.Same;
            }
            if (m.Cookie != null)
            {
                su.Cookie = m.Cookie.Text.Trim();
            }
            if (m.Simulation != null)
            {
                su.UserAgentSelected = m.Simulation.Text;
            }
            if (m.UserAgent != null)
            {
                su.UserAgent = m.UserAgent.Text.Trim();
            }
            if (m.Encoding != null)
            {
                su.Encoding = string.IsNullOrWhiteSpace(m.Encoding.Text) ? DefaultTexts.SameAsSite : m.Encoding.Text.Trim();
            }
            if (m.ToOutSite != null)
            {
                su.ToOutSite = m.ToOutSite.Checked;
            }
            if (m.IsDownFile != null)
            {
                su.IsDf = m.IsDownFile.Checked;
            }
            if (m.Timeout != null)
            {
                // Numeric fields go through ToInt on the trimmed text, so text shown in place of a
                // number is also passed to it.
                su.To = m.Timeout.Text.Trim().ToInt();
            }
            if (m.DirPath != null)
            {
                su.DirPath = m.DirPath.Text.Trim();
            }
            if (m.BatchMode != null)
            {
                su.Bat = m.BatchMode.Text.Trim();
            }
            if (m.WidthFrom != null)
            {
                su.WidthFrom = m.WidthFrom.Text.Trim().ToInt();
            }
            if (m.WidthTo != null)
            {
                su.WidthTo = m.WidthTo.Text.Trim().ToInt();
            }
            if (m.HeightFrom != null)
            {
                su.HeightFrom = m.HeightFrom.Text.Trim().ToInt();
            }
            if (m.HeightTo != null)
            {
                su.HeightTo = m.HeightTo.Text.Trim().ToInt();
            }
            if (m.SizeFrom != null)
            {
                su.SizeFrom = m.SizeFrom.Text.Trim().ToInt();
            }
            if (m.SizeTo != null)
            {
                su.SizeTo = m.SizeTo.Text.Trim().ToInt();
            }
            if (m.DownBackgroundCheck != null)
            {
                su.Dbg = m.DownBackgroundCheck.Checked;
            }
            // This check also applies when there is no encoding box and Encoding was never set
            // above.
            if (su.Encoding.IsWhiteSpace())
            {
                su.Encoding = DefaultTexts.SameAsSite;
            }

            // It is saved under the same key that BindForm reads, so the next bind with these URLs
            // and mode restores these entries.
            CacheStore.Save(su, Key(m.Urls, mode));
            return SettingHandler.GetSetting(su, mode);
        }

        /// <summary>
        /// For multiline boxes, the key serializes the non-blank lines in sorted order, so line
        /// order does not change the key, but duplicate lines do. Example: mode value 2 with lines
        /// b and a gives 2_ followed by the serialized list a, b. Single-line boxes use the trimmed
        /// text, so surrounding spaces do not matter.
        /// </summary>
        internal static string Key(TextBoxBase tbUrl, ActionMode mode)
        {
            if (tbUrl.Multiline)
            {
                var txt = JsonHelper.ToSerialize(tbUrl.Lines.Where(p => !p.IsWhiteSpace()).OrderBy(p => p));
                return $"{(int)mode}_{txt}";
            }
            var url = tbUrl.Text.Trim();
            return $"{(int)mode}_{url}";
        }
    }

    /// <summary>
    /// Starts at construction. The start time is kept in the timer's Tag, and each tick, about
    /// every 200 ms, writes the elapsed time to the label. The Windows Forms timer ticks on the UI
    /// thread, so the label can be updated directly. Stop disables and disposes the timer, so an
    /// instance cannot be restarted.
    /// </summary>
    internal class ElapsedTimer
    {
        private Timer Clock { get; }

        internal ElapsedTimer(Label lbl)
        {
            Clock = new Timer();
            Clock.Tick += (a, b) =>
            {
                var elapsed = DateTime.Now - (DateTime)((Timer)a).Tag;
                // A TimeSpan's milliseconds times 10000 equals its ticks, so the elapsed time
                // becomes a DateTime counted from year 1 and is formatted with TimeFormat; for example 1.5
                // s gives 15,000,000 ticks.
                lbl.Text = new DateTime((long)(elapsed.TotalMilliseconds * 10000)).ToString(DefaultTexts.TimeFormat);
            };
            // Tag is set before the timer is enabled, so every tick finds a start time to subtract
            // from.
            Clock.Tag = DateTime.Now;
            Clock.Interval = 200;
            Clock.Enabled = true;
        }

        internal void Stop()
        {
            Clock.Enabled = false;
            Clock.Dispose();
        }
    }
}
