using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tool.Common;
using Tool.Handler;
using Tool.Models;
namespace Tool.MainForm
{
    internal static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // Runs on the UI thread before the background loading starts.
            AppBootstrap.ConfigureNetwork();
            // Loading runs alongside window creation. The task is kept in AppFlags.Loading so other code can
            // wait for it. The steps run in this fixed order, and a failure skips the remaining
            // steps.
            AppFlags.Loading = Task.Run(() =>
            {
                try
                {
                    IndexLoader.Load();
                    ResourceLoader.A();
                    ConfigValidator.Gv();
                    IconCache.Load();
                    SessionStarter.A();
                }
                catch (Exception ex)
                {
                    Logger.Log(LogTags.LoadFailed, ex);
                }
            });
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm2());
        }
    }
}
