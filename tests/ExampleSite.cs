using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace weldelin.Web.Controls.Tests
{
    /// <summary>
    /// The example site served by example/serve on a free loopback port, with the tests' own
    /// Disabled.aspx beside Default.aspx while it runs.
    /// </summary>
    public sealed class ExampleSite : IDisposable
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
        private readonly string _disabledPage = Path.Combine(Root, "example", "Disabled.aspx");
        private readonly Uri _url;
        private readonly Process _host;
        public readonly string Default;

        public ExampleSite()
        {
            File.Copy(Path.Combine(Root, "tests", "Disabled.aspx"), _disabledPage, true);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _url = new Uri("http://127.0.0.1:" + port + "/");
            _host = Process.Start(new ProcessStartInfo("bash", "example/serve " + port) { WorkingDirectory = Root, UseShellExecute = false });
            try
            {
                // The first request waits for the host to start and compile the page.
                Stopwatch waited = Stopwatch.StartNew();
                while (Default == null)
                {
                    try { Default = Get("Default.aspx"); }
                    catch (WebException) when (waited.Elapsed < TimeSpan.FromSeconds(120) && !_host.HasExited) { Thread.Sleep(500); }
                }
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public string Get(string path)
        {
            using (WebClient client = new WebClient())
                return client.DownloadString(new Uri(_url, path));
        }

        public void Dispose()
        {
            // serve stops its two servers on SIGTERM; Process.Kill would send SIGKILL.
            Process.Start("kill", "-TERM " + _host.Id).WaitForExit();
            _host.WaitForExit(20000);
            File.Delete(_disabledPage);
        }
    }
}
