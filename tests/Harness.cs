using auction_forest_desktop.Function;
using auction_forest_desktop.Moduls;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    // The auction server stand-in, started on a free loopback port with the tests' seed; function.API_url points at it.
    public sealed class Server : IDisposable
    {
        private static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        private readonly int port;
        private Process process;
        public ConcurrentQueue<string> Lines;

        public Server()
        {
            // The tests open several windows in one process, each holding a stream to the server; the program opens one.
            ServicePointManager.DefaultConnectionLimit = 10;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            function.API_url = "http://127.0.0.1:" + port + "/";
            Start();
        }

        public void Start()
        {
            var dll = Path.Combine(Root, "stubs/AuctionServer/bin/Debug/net10.0/AuctionServer.dll");
            process = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls {function.API_url.TrimEnd('/')} --seed \"{Path.Combine(Root, "tests/seed.json")}\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            var lines = Lines = new ConcurrentQueue<string>();
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Enqueue(e.Data); };
            process.BeginOutputReadLine();
            Ui.WaitFor(() => { try { using (new TcpClient("127.0.0.1", port)) return true; } catch (SocketException) { return false; } }, 30);
        }

        // The connection id of the next window that joins the auction.
        public string NextJoin(string auctionId, Action open)
        {
            int before = Lines.Count;
            open();
            string line = null;
            Ui.WaitFor(() => (line = Lines.Skip(before).FirstOrDefault(l => l.StartsWith("JoinAuction " + auctionId + " "))) != null);
            return line.Split(' ')[2];
        }

        public void Stop()
        {
            process.Kill();
            process.WaitForExit();
        }

        public string Offer(string auctionId, string orgId, string userId, string price)
        {
            using (var http = new HttpClient())
                return http.PostAsync(function.API_url + "auction/insert_price_offer", new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    ["auction_id"] = auctionId, ["org_id"] = orgId, ["auction_user_id"] = userId, ["call_price"] = price, ["up_price_percent"] = "",
                })).Result.Content.ReadAsStringAsync().Result;
        }

        public void Dispose() => Stop();
    }

    [CollectionDefinition("window")]
    public class WindowCollection : ICollectionFixture<Server> { }

    // One UI thread with a message loop for every window the tests open, as the program's own thread is.
    public static class Ui
    {
        private static readonly ConcurrentQueue<Action> Work = new ConcurrentQueue<Action>();
        private static Thread UiThread;
        private static readonly SynchronizationContext Context = StartThread();

        private static SynchronizationContext StartThread()
        {
            SynchronizationContext context = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                // As on Windows under a debugger, a control touched from another thread throws.
                Control.CheckForIllegalCrossThreadCalls = true;
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                context = SynchronizationContext.Current;
                // A modal box or dialog runs its own loop on this thread: a timer of the thread does the tests' work from inside.
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => { while (Work.TryDequeue(out var work)) work(); };
                timer.Start();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            UiThread = thread;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return context;
        }

        public static T Run<T>(Func<T> f)
        {
            if (Thread.CurrentThread == UiThread) return f();
            T result = default(T);
            Exception error = null;
            var done = new ManualResetEventSlim();
            Work.Enqueue(() => { try { result = f(); } catch (Exception e) { error = e; } done.Set(); });
            if (!done.Wait(TimeSpan.FromSeconds(30))) throw new TimeoutException("the UI thread did not answer in 30 s");
            if (error != null) throw error;
            return result;
        }

        public static void Post(Action a) => Context.Post(_ => a(), null);

        public static void WaitFor(Func<bool> condition, int seconds = 15)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > until) throw new TimeoutException("condition not met in " + seconds + " s");
                Thread.Sleep(100);
            }
        }

        public static Auction Open(string auctionId, string orgId, string userId)
        {
            return Run(() =>
            {
                function.count_dialog++;
                var form = new Auction("1", auctionId, orgId, userId, "Дуудлага", "Бүлэг");
                form.Show();
                return form;
            });
        }

        public static T Find<T>(Form form, string name) where T : Control => Run(() => (T)form.Controls.Find(name, true).Single());

        public static string Text(Form form, string name) => Run(() => form.Controls.Find(name, true).Single().Text);

        // A window that the UI thread shows now (a message box or a dialog), found by its caption.
        private static Form Showing(string caption) =>
            Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == caption);

        public static Form Shown(string caption) => Run(() => Showing(caption));

        // Clicks a button of the box with this caption once the box shows.
        public static void Answer(string caption, string button) => WaitFor(() => Run(() =>
        {
            var box = Showing(caption);
            box?.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == button).PerformClick();
            return box != null;
        }));

        public static void Close(Form form)
        {
            Post(() => form.Close());
            Answer("Мэдээлэх", "OK");
        }
    }
}
