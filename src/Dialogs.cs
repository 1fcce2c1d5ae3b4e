/*
 * Small fixed-size dialogs built in code on one base class, which places each control by hand and
 * closes on Esc. The upgrade dialog runs its server check on a BackgroundWorker started once the
 * window is shown. The sign-in and cookie dialogs make their network calls from their button
 * handlers, and the clean dialog deletes files directly. Each dialog reports back through a label
 * or text box, and the cookie dialog also through the callback its caller passes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DwrUi.Forms;
using Tool.Common;
using Tool.Handler;
using Tool.Models;
using DwrUtility;

namespace Tool.MainForm
{
    /// <summary>A fixed dialog with its controls laid out in code; Esc closes it.</summary>
    internal class SimpleDialog : BaseForm
    {
        protected SimpleDialog(string title, int width, int height)
        {
            Text = title;
            // Scaling is off, so the pixel sizes given to the constructor and to Add are used as
            // they are.
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(width, height);
            DragSize = false;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Places the control at x, y with width w and height h (23 by default), adds it and
        /// returns it, so callers can keep and wire it in one expression.
        /// </summary>
        protected T Add<T>(T c, int x, int y, int w, int h = 23) where T : Control
        {
            c.SetBounds(x, y, w, h);
            Controls.Add(c);
            return c;
        }

        /// <summary>
        /// The Esc handler is tried first; the base form sees the key only when that handler does
        /// not take it.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) => FormHelper.Esc(this, msg, keyData) || base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>软件升级: asks the server for the latest version and compares it with this one.</summary>
    internal class UpgradeDialog : SimpleDialog
    {
        internal readonly TextBox txtResult;

        internal UpgradeDialog(bool found) : base("软件升级", 420, 240)
        {
            txtResult = Add(new TextBox { Multiline = true, ReadOnly = true, Text = "正在检查更新……" }, 12, 12, 396, 216);
            var bgw = new BackgroundWorker();
            // Check runs on a worker thread; its string comes back through Result and is shown by
            // the completed handler on the UI thread.
            bgw.DoWork += (s, e) => e.Result = Check();
            bgw.RunWorkerCompleted += (s, e) => txtResult.Text = (string)e.Result;
            // Starting the worker on Shown lets the window appear before the network call begins.
            Shown += (s, e) => bgw.RunWorkerAsync();
        }

        internal static string Check()
        {
            if (new SiteCrawler().CheckUpdate(out var info))
            {
                return $"发现新版本 V{info.Version}（当前版本 V{AppPaths.Version}）\r\n{info.Notes}\r\n下载地址：{info.Url}";
            }
            // A false result with no info counts as an unreachable server; a false result with
            // info means this version is current.
            return info == null ? "无法连接升级服务器，请稍后再试" : $"已是最新版本 V{AppPaths.Version}";
        }
    }

    /// <summary>加入我们: a text and a link to the home page.</summary>
    internal class JoinUsDialog : SimpleDialog
    {
        internal JoinUsDialog() : base("加入我们", 400, 160)
        {
            Add(new Label { Text = "欢迎加入我们，一起把网站下载做得更好。\r\n合作、建议和问题请到官网留言。" }, 12, 12, 376, 60);
            var link = Add(new LinkLabel { Text = ArgTexts.HomePage }, 12, 90, 376);
            link.LinkClicked += (s, e) => Process.Start(ArgTexts.HomePage.AsAgu());
        }
    }

    /// <summary>会员中心: signs in against the server and shows its answer.</summary>
    internal class UserCenterDialog : SimpleDialog
    {
        internal readonly TextBox tbxUser, tbxPass;
        internal readonly Label lblStatus;

        internal UserCenterDialog() : base("会员中心", 360, 170)
        {
            Add(new Label { Text = "用户名" }, 12, 15, 60);
            tbxUser = Add(new TextBox(), 80, 12, 260);
            Add(new Label { Text = "密码" }, 12, 50, 60);
            tbxPass = Add(new TextBox { UseSystemPasswordChar = true }, 80, 47, 260);
            var btn = Add(new Button { Text = "登录" }, 80, 85, 100, 28);
            lblStatus = Add(new Label { ForeColor = Color.Blue }, 12, 125, 336, 34);
            btn.Click += (s, e) =>
            {
                // A blank user name only moves the focus back; the password is sent untrimmed.
                if (tbxUser.Text.Trim().Length == 0)
                {
                    tbxUser.Focus();
                    return;
                }
                lblStatus.Text = SignIn(tbxUser.Text.Trim(), tbxPass.Text);
            };
        }

        internal static string SignIn(string user, string pass)
        {
            try
            {
                // A missing answer or a missing Msg falls back to 登录失败; any exception gives the
                // connection message instead.
                return JsonHelper.ToDeserialize<ServerAnswer>(ServerClient.Post("api/login", new { User = user, Password = pass }))?.Msg ?? "登录失败";
            }
            catch (Exception)
            {
                return "登录失败：无法连接服务器";
            }
        }
    }

    /// <summary>清理数据: deletes the temporary files and the cached form values the user chooses.</summary>
    internal class CleanDialog : SimpleDialog
    {
        internal readonly CheckBox cbxTemp, cbxCache;
        internal readonly Label lblResult;
        internal readonly Button btnClean;

        internal CleanDialog() : base("清理数据", 320, 170)
        {
            cbxTemp = Add(new CheckBox { Text = "临时文件", Checked = true }, 20, 15, 200);
            cbxCache = Add(new CheckBox { Text = "缓存的表单数据", Checked = true }, 20, 45, 200);
            btnClean = Add(new Button { Text = "清理" }, 20, 80, 100, 28);
            lblResult = Add(new Label(), 20, 118, 290, 40);
            btnClean.Click += (s, e) =>
            {
                var done = "";
                if (cbxTemp.Checked)
                {
                    TempFileCleaner.DeleteTempFiles();
                    done += cbxTemp.Text + " ";
                }
                // Cached files are deleted only when the cache folder exists; temporary files are
                // left to TempFileCleaner.
                if (cbxCache.Checked && Directory.Exists(CacheStore.Dir))
                {
                    foreach (var f in Directory.GetFiles(CacheStore.Dir)) DwrUtility.FileHelper.DeleteFile(f, false);
                    done += cbxCache.Text;
                }
                // done lists the kinds that were cleaned, e.g. both boxes give 已清理：临时文件 缓存的表单数据.
                // The request to choose is shown when nothing ran, including when only the cache
                // box is checked and its folder is missing.
                lblResult.Text = done.Length == 0 ? "请选择要清理的数据" : "已清理：" + done;
            };
        }
    }

    /// <summary>
    /// 获取Cookie和UserAgent: there is no browser engine here, so it requests the URL with the chosen
    /// user agent and hands back the cookies the site set with that user agent.
    /// </summary>
    internal class CookieFetchForm : SimpleDialog
    {
        internal readonly TextBox tbxUa;
        internal readonly Label lblStatus;

        internal CookieFetchForm(string url, Action<string, string> done) : base("获取Cookie和UserAgent", 520, 150)
        {
            Add(new Label { Text = "网址：" + url }, 12, 12, 496);
            Add(new Label { Text = "UserAgent" }, 12, 45, 70);
            tbxUa = Add(new TextBox(), 84, 42, 424);
            var cb = Add(new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 84, 80, 150);
            cb.SetUserAgents(tbxUa);
            // Choosing an entry copies its RealValue into the text box, which stays editable for a
            // custom agent.
            cb.SelectedIndexChanged += (s, e) => tbxUa.Text = ((ComboItem)cb.SelectedItem).RealValue;
            var btn = Add(new Button { Text = "获取" }, 244, 78, 100, 28);
            lblStatus = Add(new Label { ForeColor = Color.Blue }, 12, 115, 496);
            btn.Click += (s, e) =>
            {
                try
                {
                    // The callback gets the cookie string and the user agent that was used. The
                    // dialog closes only if both the fetch and the callback succeed; otherwise the
                    // error text stays in the label.
                    done(Fetch(url, tbxUa.Text.Trim()), tbxUa.Text.Trim());
                    Close();
                }
                catch (Exception ex)
                {
                    lblStatus.Text = ex.Message;
                }
            };
        }

        internal static string Fetch(string url, string ua)
        {
            // The container records every cookie the response sets.
            var jar = new CookieContainer();
            var req = (HttpWebRequest)WebRequest.Create(url);
            req.CookieContainer = jar;
            req.UserAgent = ua;
            req.Timeout = 30000;
            // The response is disposed at once and its body is never read; only the cookies it set
            // are used.
            using (req.GetResponse())
            {
            }
            // The cookies for the URL are joined as a Cookie header value, e.g. a=1; b=2.
            return string.Join("; ", jar.GetCookies(new Uri(url)).Cast<Cookie>().Select(c => c.Name + "=" + c.Value));
        }
    }
}
