using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Aufgaben.Data;
using Microsoft.Win32;
using Xunit;
using Task = Aufgaben.Data.Task;

namespace Aufgaben.Tests
{
    /// <summary>
    /// The program started as its own process, as the README starts it (or a library's caller), against
    /// the stand-in server (stubs/server) at the address that stubs/build.sh wrote into Aufgaben.exe.config.
    /// </summary>
    public class StandInServerTests
    {
        private static readonly string bin = Path.GetDirectoryName(new Uri(typeof(AufgabenTrayFormView).Assembly.CodeBase).LocalPath);

        /// <summary>The address that stubs/build.sh wrote into the program's Aufgaben.exe.config.</summary>
        private static readonly string address = XDocument.Load(Path.Combine(bin, "Aufgaben.exe.config")).Descendants("add")
            .Single(a => (string)a.Attribute("key") == "ServerAddress").Attribute("value").Value;

        /// <summary>
        /// Starts the server and the program on a new data folder (with the tasks given) and a new
        /// temporary folder and returns the requests the server printed once until holds for them
        /// (or after 60 s). A new data folder shows the list at start, which checks for an update.
        /// </summary>
        private static List<string> requestsUntil(Func<List<string>, bool> until, params Task[] tasks)
        {
            string temp = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "aufgaben-test-" + Guid.NewGuid().ToString("N"))).FullName;
            List<string> requests;
            using (new TempDataFolder())
            {
                TasksController.Tasks = new List<Task>();
                foreach (Task task in tasks) TasksController.AddNewTask(task);
                TasksController.SaveTasks();
                // The other process reads the data folder from Mono's registry file.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Calravex\Aufgaben")) key.Flush();
                var start = new ProcessStartInfo("mono", $"\"{Path.Combine(bin, "Aufgaben.exe")}\"") { UseShellExecute = false };
                start.EnvironmentVariables["TMPDIR"] = temp;
                requests = serverRequestsUntil(start, until);
            }
            Directory.Delete(temp, true);
            return requests;
        }

        /// <summary>
        /// Starts the server at address, then the program given, and returns the requests the
        /// server printed once until holds for them (or after 60 s, or when the program ends).
        /// </summary>
        private static List<string> serverRequestsUntil(ProcessStartInfo program, Func<List<string>, bool> until)
        {
            var requests = new List<string>();
            using (Process server = Process.Start(new ProcessStartInfo("mono",
                $"\"{Path.Combine(bin, "stand-in-server.exe")}\" \"{Path.Combine(bin, "../../stubs/server/files")}\" {address}")
                { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                server.OutputDataReceived += (s, e) => { lock (requests) if (e.Data != null) requests.Add(e.Data); };
                server.BeginOutputReadLine();
                using (Process started = Process.Start(program))
                {
                    var watch = Stopwatch.StartNew();
                    while (watch.Elapsed.TotalSeconds < 60 && !started.HasExited)
                    {
                        lock (requests) if (until(requests)) break;
                        Thread.Sleep(200);
                    }
                    if (!started.HasExited) started.Kill();
                }
                Assert.False(server.HasExited, "The stand-in server could not listen at " + address);
                server.Kill();
            }
            lock (requests) return requests.Skip(1).ToList();
        }

        [Fact]
        public void ShowingTheListDownloadsTheNewerUpdateFromTheServer()
        {
            List<string> requests = requestsUntil(r => r.Any(l => l.StartsWith("GET /aufgaben/aufgaben_autoupdate4.exe")));
            Assert.Equal(new[] { "GET /aufgaben/aufgaben_autoUpdate4.xml -> 200", "GET /aufgaben/aufgaben_autoupdate4.exe -> 200" },
                requests.Where(l => l.StartsWith("GET /aufgaben/")));
        }

        [Fact]
        public void StartSendsTheUsageStatisticsToTheServer()
        {
            List<string> requests = requestsUntil(r => r.Any(l => l.StartsWith("GET /appstatistics/")),
                new Task { Title = "offen" }, new Task { Title = "erledigt", Done = true },
                new Task { Title = "täglich", RecurrenceData = new Recurrence { RecurrenceType = Recurrence.RecurrenceTypes.RecurrenceDaily, RecurrenceInterval = 1 } });
            string statistics = requests.Single(l => l.StartsWith("GET /appstatistics/AufgabenStatistics.php?"));
            // The values of the registry stand-in, URL-encoded and decoded by the server.
            foreach (string value in new[] { "taskscount=3&", "recurrenceTasks=1&", "finishedTasks=1&", "win=Windows 10 Pro&", "winVer=10.0.19045&", "nf=4.8&", "ie=9.11.19041.0&" })
                Assert.Contains(value, statistics);
        }

        /// <summary>
        /// A short program of its own (compiled with mcs) calls the library's sender, with
        /// ServerAddress in its own configuration file; MONO_PATH (tests/run.sh) finds the library.
        /// </summary>
        [Fact]
        public void AppStatisticSenderSendsToTheServerOfTheCallersConfiguration()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "aufgaben-test-" + Guid.NewGuid().ToString("N"))).FullName;
            string caller = Path.Combine(folder, "Caller.exe");
            File.WriteAllText(Path.Combine(folder, "Caller.cs"), "class Caller { static void Main(string[] args) { "
                + "Calravex.Utils.Application.AppStatistics.AppStatisticSender.LogToWebserver(args[0]); System.Threading.Thread.Sleep(60000); } }");
            new XElement("configuration", new XElement("appSettings",
                new XElement("add", new XAttribute("key", "ServerAddress"), new XAttribute("value", address)))).Save(caller + ".config");
            using (Process mcs = Process.Start(new ProcessStartInfo("mcs",
                $"-r:\"{Path.Combine(bin, "Calravex.Utils.dll")}\" -out:\"{caller}\" \"{Path.Combine(folder, "Caller.cs")}\"") { UseShellExecute = false }))
            {
                mcs.WaitForExit();
                Assert.Equal(0, mcs.ExitCode);
            }
            List<string> requests = serverRequestsUntil(new ProcessStartInfo("mono", $"\"{caller}\" Testinfo") { UseShellExecute = false },
                r => r.Any(l => l.StartsWith("GET /appstatistics/")));
            Directory.Delete(folder, true);
            string statistics = requests.Single(l => l.StartsWith("GET /appstatistics/"));
            Assert.StartsWith("GET /appstatistics/statistics.v2.php?productID=", statistics);
            Assert.Contains("&info=Testinfo&", statistics);
            Assert.Contains("&appName=Caller", statistics);
        }
    }
}
