using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Tool.Common;
using Tool.Models;
using DwrUtility;

namespace Tool.Handler
{
    /// <summary>Makes the job the current one before the engine runs it.</summary>
    internal static class JobPreparer
    {
        internal static void Prepare(DownloadJob job)
        {
            CrawlRunner.Current = job;
            CountTracker.Reset();
            ReceiveGate.Receiving = true;
            job.SaveDir.CreateDir();
        }
    }

    /// <summary>Runs the current job in its mode; steps 0 to 5 go to the report.</summary>
    internal static class CrawlRunner
    {
        internal static DownloadJob Current { get; set; }

        /// <summary>True when the job ran to its end, false when it was stopped or failed.</summary>
        internal static bool Run(List<string> urls, Action<CrawlMessage, int> report)
        {
            var job = Current;
            var c = new Crawler(job.Record, SharedSettingsHolder.Current, (m, s) => report(new CrawlMessage(m), s));
            switch (job.Mode)
            {
                case ActionMode.PageListDownload: return c.Pages(urls, job.SaveDir);
                case ActionMode.SiteListDownload: return c.Sites(urls, job.SaveDir);
                case ActionMode.FileListDownload: return c.Files(urls, job.SaveDir);
                case ActionMode.GenLinks: return c.UrlList(urls[0], job.SaveDir);
                case ActionMode.DealLinks: return c.DeadLinks(urls[0], job.SaveDir);
                case ActionMode.SiteImageDownload: return c.Images(urls[0], job.SaveDir);
                default: return c.Site(urls[0], job.SaveDir);
            }
        }

        /// <summary>After the job: starts the program of 运行程序 and announces the end while the window is minimised.</summary>
        internal static void Finish(DownloadJob job)
        {
            ReceiveGate.Receiving = false;
            var run = SharedSettingsHolder.Current;
            if (!run.X1.IsWhiteSpace())
            {
                try
                {
                    Process.Start(new ProcessStartInfo(run.X1, run.X2 ?? "") { UseShellExecute = false });
                }
                catch (Exception ex)
                {
                    LogTags.DownloadError.Log(ex);
                }
            }
            var ntf = Notifications.NtfNone;
            if (ntf != null)
            {
                var text = ConfigTexts.DownloadDone.Split('|');
                StartupContext.Ui?.Post(_ => ntf(3000, text[0], text[1] + job.SaveDir), null);
            }
        }
    }
}
