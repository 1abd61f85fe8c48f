using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32;
using Xunit;

namespace Aufgaben.Tests
{
    /// <summary>
    /// The program started as its own process, as the README starts it, against the stand-in server
    /// (stubs/server) at the address that stubs/build.sh wrote into its Aufgaben.exe.config.
    /// </summary>
    public class StandInServerTests
    {
        /// <summary>
        /// Starts the server and the program on a new data and temporary folder and returns the
        /// requests the server printed once until holds for them (or after 60 s).
        /// </summary>
        private static List<string> requestsUntil(Func<List<string>, bool> until, string tempFolder)
        {
            string exe = new Uri(typeof(AufgabenTrayFormView).Assembly.CodeBase).LocalPath;
            string bin = Path.GetDirectoryName(exe);
            string address = XDocument.Load(exe + ".config").Descendants("add")
                .Single(a => (string)a.Attribute("key") == "ServerAddress").Attribute("value").Value;
            var requests = new List<string>();
            using (new TempDataFolder())
            using (Process server = Process.Start(new ProcessStartInfo("mono",
                $"\"{Path.Combine(bin, "stand-in-server.exe")}\" \"{Path.Combine(bin, "../../stubs/server/files")}\" {address}")
                { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                server.OutputDataReceived += (s, e) => { lock (requests) if (e.Data != null) requests.Add(e.Data); };
                server.BeginOutputReadLine();
                // The other process reads the data folder from Mono's registry file.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Calravex\Aufgaben")) key.Flush();
                var start = new ProcessStartInfo("mono", $"\"{exe}\"") { UseShellExecute = false };
                start.EnvironmentVariables["TMPDIR"] = tempFolder;
                using (Process program = Process.Start(start))
                {
                    var watch = Stopwatch.StartNew();
                    while (watch.Elapsed.TotalSeconds < 60 && !program.HasExited)
                    {
                        lock (requests) if (until(requests)) break;
                        Thread.Sleep(200);
                    }
                    if (!program.HasExited) program.Kill();
                }
                Assert.False(server.HasExited, "The stand-in server could not listen at " + address);
                server.Kill();
            }
            lock (requests) return requests.Skip(1).ToList();
        }

        [Fact]
        public void ShowingTheListDownloadsTheNewerUpdateFromTheServer()
        {
            string temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "aufgaben-test-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                // A new data folder shows the list at start, which checks for an update.
                List<string> requests = requestsUntil(r => r.Any(l => l.StartsWith("GET /aufgaben/aufgaben_autoupdate4.exe")), temp);
                Assert.Equal(new[] { "GET /aufgaben/aufgaben_autoUpdate4.xml -> 200", "GET /aufgaben/aufgaben_autoupdate4.exe -> 200" },
                    requests.Where(l => l.StartsWith("GET /aufgaben/")));
            }
            finally
            {
                Directory.Delete(temp, true);
            }
        }
    }
}
