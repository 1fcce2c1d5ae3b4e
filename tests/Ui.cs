using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Tool.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tool.Tests
{
    /// <summary>Runs a test on an STA thread with a message loop, in a fresh work folder.</summary>
    internal static class Ui
    {
        // Mono's WinForms posts every synchronization-context call to its first UI thread, so all
        // tests share one STA thread.
        private static readonly BlockingCollection<Action> Work = StartThread();

        private static Exception startError;

        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);

        [System.Runtime.InteropServices.DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Mono's WinForms opens the display once, in a type initializer that cannot run again, and
        /// the X server now and then refuses a first connection: wait until one succeeds.
        /// </summary>
        private static void WaitForDisplay()
        {
            for (var i = 0; i < 100; i++)
            {
                var d = XOpenDisplay(null);
                if (d != IntPtr.Zero)
                {
                    XCloseDisplay(d);
                    return;
                }
                Thread.Sleep(100);
            }
        }

        private static BlockingCollection<Action> StartThread()
        {
            var work = new BlockingCollection<Action>();
            var t = new Thread(() =>
            {
                try
                {
                    WaitForDisplay();
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    // Failures of the host (opening a folder, a form's late worker report after it
                    // was closed) must not stop the shared thread with an exception dialog.
                    Application.ThreadException += (s, e) => { };
                }
                catch (Exception e)
                {
                    startError = e;
                }
                foreach (var a in work.GetConsumingEnumerable()) a();
            }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            return work;
        }

        internal static void Run(Action<string> body)
        {
            Exception err = startError;
            var dir = Path.Combine(Path.GetTempPath(), "tooltest_" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            AppPaths.WorkDir = AppPaths.DataDir = dir;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try
                    {
                        if (err == null) body(dir);
                    }
                    catch (Exception e)
                    {
                        err = e;
                    }
                    done.Set();
                });
                if (!done.Wait(TimeSpan.FromMinutes(5))) throw new TimeoutException("the UI thread is blocked");
            }
            if (err != null) ExceptionDispatchInfo.Capture(err).Throw();
        }

        /// <summary>Pumps messages until the condition holds.</summary>
        internal static void WaitFor(Func<bool> cond, int seconds = 60)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!cond())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        internal static T Get<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        /// <summary>Shows the panel in a form, as the main window's panel1 holds it.</summary>
        internal static Form Host(Control panel)
        {
            var f = new Form { Size = new System.Drawing.Size(820, 600) };
            f.Controls.Add(panel);
            f.Show();
            return f;
        }
    }

    /// <summary>A small site served on 127.0.0.1: path to content; other paths answer 404.</summary>
    internal class TestSite : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        internal readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        internal readonly List<string> Requests = new List<string>();
        internal Action<string> OnRequest;
        internal string Root { get; }

        /// <summary>A port nothing on this machine listens on now.</summary>
        internal static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        internal TestSite()
        {
            var port = FreePort();
            Root = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(Root);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        internal TestSite Add(string path, string text) => Add(path, Encoding.UTF8.GetBytes(text));

        internal TestSite Add(string path, byte[] data)
        {
            Files[path] = data;
            return this;
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try
                {
                    c = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                var path = c.Request.Url.PathAndQuery;
                lock (Requests) Requests.Add(path);
                OnRequest?.Invoke(path);
                if (Files.TryGetValue(path, out var data))
                {
                    var ext = Path.GetExtension(c.Request.Url.AbsolutePath);
                    c.Response.ContentType = ext == ".css" ? "text/css" : ext == ".png" ? "image/png" : ext == ".js" ? "application/javascript" : ext == ".zip" ? "application/zip" : "text/html; charset=utf-8";
                    c.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                {
                    c.Response.StatusCode = 404;
                }
                c.Response.Close();
            }
        }

        public void Dispose() => listener.Close();
    }
}
