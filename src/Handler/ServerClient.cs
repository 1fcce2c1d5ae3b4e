using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Tool.Common;
using Tool.Models;

namespace Tool.Handler
{
    /// <summary>Talks to the vendor server at the address of the setting Server.</summary>
    internal static class ServerClient
    {
        internal static string Post(string path, object body)
        {
            var req = (HttpWebRequest)WebRequest.Create(AppPaths.Server.TrimEnd('/') + "/" + path);
            req.Method = body == null ? "GET" : "POST";
            req.Timeout = 10000;
            if (body != null)
            {
                var data = Encoding.UTF8.GetBytes(JsonHelper.ToSerialize(body));
                req.ContentType = "application/json";
                using (var s = req.GetRequestStream()) s.Write(data, 0, data.Length);
            }
            try
            {
                using (var res = req.GetResponse())
                using (var r = new StreamReader(res.GetResponseStream(), Encoding.UTF8))
                {
                    return r.ReadToEnd();
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                using (var r = new StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                {
                    return r.ReadToEnd();
                }
            }
        }
    }

    internal class SiteCrawler
    {
        /// <summary>Asks the server for the latest version; true when it is newer than this one.</summary>
        internal bool CheckUpdate(out UpgradeInfo info)
        {
            info = null;
            try
            {
                info = JsonHelper.ToDeserialize<UpgradeInfo>(ServerClient.Post("api/version", null));
                return info != null && Version.Parse(info.Version) > Version.Parse(AppPaths.Version);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Reports a started job (its first URL and mode) to the server, without waiting.</summary>
        internal void ReportUsage(string url, int mode)
        {
            Task.Run(() =>
            {
                try
                {
                    ServerClient.Post("api/usage", new { Url = url, Mode = mode, Version = AppPaths.Version });
                }
                catch (Exception)
                {
                }
            });
        }
    }

    /// <summary>Reports a registered start to the server.</summary>
    internal class UsageReporter
    {
        internal void Report() => new SiteCrawler().ReportUsage("", -1);
    }

    internal class RegisterHandler
    {
        /// <summary>The server's answer to the last code sent.</summary>
        internal static string Last { get; private set; }

        /// <summary>Sends the code with this machine's code; the server's answer is kept in Last.</summary>
        internal void AddReg(string code)
        {
            try
            {
                var res = JsonHelper.ToDeserialize<ServerAnswer>(ServerClient.Post("api/register", new { Code = code, McId = LicenseChecker.MachineCode() }));
                Last = res?.Msg;
            }
            catch (Exception)
            {
                Last = null;
            }
        }
    }

    internal class ServerAnswer
    {
        public bool Ok { get; set; }

        public string Msg { get; set; }
    }

    internal static class RegisterResultFormatter
    {
        internal static string Format(DoWorkEventArgs e) => RegisterHandler.Last ?? "注册失败：无法连接服务器";
    }

    internal static class ClipboardTextProvider
    {
        internal static string Copied() => "已复制";
    }
}
