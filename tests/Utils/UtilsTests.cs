/*
 * Checks the helper library against real files in a temporary folder: gzip packing and archiving,
 * CRC-32 checksums, conversion between number systems, an HTML builder, TimeSpan formatting and
 * rounding, a shared logger, a file finder with cancel events, link files and a few maths helpers.
 * Every test instance gets a fresh folder, which Dispose deletes. The logger is a process-wide
 * singleton, so its tests save its settings first and restore them in finally. Results that the
 * logger writes later are polled from the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Calravex.Utils.Compression;
using Calravex.Utils.ExtentionMethods;
using Calravex.Utils.Filesystem;
using Calravex.Utils.Logging;
using Calravex.Utils.Maths;
using Calravex.Utils.Text.HtmlBuilder;
using Xunit;

namespace Aufgaben.Tests
{
    /// <summary>
    /// The public parts of Calravex.Utils that run on this host.
    /// </summary>
    public class UtilsTests : IDisposable
    {
        /// <summary>
        /// The GUID suffix keeps the folders of separate test instances apart.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "utils-test-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Deletes the folder recursively, together with everything the test wrote.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        private string P(string name) => Path.Combine(dir, name);

        /// <summary>
        /// Creates any missing subfolders first, so names like "sub\d.txt" work.
        /// </summary>
        private string FileIn(string name, string content = "")
        {
            var path = P(name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void GzipCompressDecompressAndMoveToArchive()
        {
            // The text is repeated 200 times so that it compresses well, which the size check
            // below relies on.
            var text = string.Concat(Enumerable.Repeat("Aufgaben und Erinnerungen\n", 200));
            var source = FileIn("daten.xml", text);

            Gzip.Compress(source, source + ".gz");
            Gzip.Decompress(source + ".gz", P("zurueck.xml"));
            Assert.Equal(text, File.ReadAllText(P("zurueck.xml")));
            Assert.True(new FileInfo(source + ".gz").Length < text.Length);

            // MoveToArchive compresses the file and then removes the source.
            Gzip.MoveToArchive(source, P("archiv.gz"));
            Assert.False(File.Exists(source));
            // With the third argument true, the archive is deleted after unpacking.
            Gzip.Decompress(P("archiv.gz"), source, true);
            Assert.Equal((false, text), (File.Exists(P("archiv.gz")), File.ReadAllText(source)));

            // Plain text is not gzip data, and the failure comes wrapped in a GzipException that
            // keeps the original exception.
            Assert.NotNull(Assert.Throws<GzipException>(() => Gzip.Decompress(source, P("kaputt.xml"))).InnerException);
        }

        [Fact]
        public void Crc32OfFiles()
        {
            var crc = new CRC32();
            // 0xCBF43926 is the standard CRC-32 check value for "123456789".
            Assert.Equal(0xCBF43926u, crc.GetCRC32(FileIn("check.txt", "123456789")));
            // An empty file gives 0.
            Assert.Equal(0u, crc.GetCRC32(FileIn("leer.txt")));
            // Longer than the 4096 byte read buffer.
            var bytes = P("bytes.bin");
            // Bytes 0 to 250 repeat, so the content is not a single repeated block.
            File.WriteAllBytes(bytes, Enumerable.Range(0, 10000).Select(i => (byte)(i % 251)).ToArray());
            Assert.Equal(0xA5BB3071u, crc.GetCRC32(bytes));
        }

        [Fact]
        public void CustomNumberSystemConvertsBothWays()
        {
            var base36 = new CustomNumberSystem(CustomNumberSystemType.NumbersAndAlphabetHigh);
            // Base 36 uses 0-9 and then A-Z, so "1Z" is 1 × 36 + 35 = 71.
            Assert.Equal(71, base36.BaseXToDec("1Z"));
            Assert.Equal("1Z", base36.ToBaseXSystem(71));
            var binary = new CustomNumberSystem("01");
            // Binary 5 is 1×4 + 0×2 + 1, which gives "101".
            Assert.Equal("101", binary.ToBaseXSystem(5));
            Assert.Equal(5, binary.BaseXToDec("101"));

            // A digit set with duplicate symbols is rejected, and so is a set of only one symbol.
            foreach (var chars in new[] { "aab", "a", " " })
                Assert.Throws<ArgumentOutOfRangeException>(() => new CustomNumberSystem(chars));
        }

        [Fact]
        public void HtmlBuilderWritesTagsAttributesAndStyles()
        {
            var html = new HtmlBuilder();
            var body = html.CreateBasicHtmlDocument("Geburtstage");
            html.AddStyleSection(new[] { new StyleDefinition { StyleTarget = "body", CssStyles = new CssStyles().SetCssStyle("font-size", "12px") } });
            html.SetMetaTag("author", "Aufgaben");
            // A rounded border of 4 px, with the cell borders collapsed.
            var table = html.CreateTableWithCollapsedBorder(StylesFactory.RoundBorder(4));
            table.AddTag(html.CreateTableHeaderRow("Name", "Datum"));
            // Text in cells is escaped, so "&", "<" and ">" become entities.
            table.AddTag(html.CreateTableDataRow("Anna & Ben", "<1.1.>"));
            body.AddTag(table);
            body.AddTag(html.CreateImage("bild.png", "Bild", StylesFactory.LightBlurredBoxShadow()));
            // A second value for the same property replaces the first.
            body.AddNewTag("p", new CssStyles().SetCssStyle("color", "red").SetCssStyle("color", "blue"), "Text");

            var output = html.ToHtml();
            // The default doctype is HTML5, where empty elements are written self-closing as "
            // />".
            Assert.StartsWith("<!DOCTYPE html>", output);
            foreach (var part in new[]
            {
                "<meta charset=\"UTF-8\" />", "<meta http-equiv=\"X-UA-Compatible\" content=\"IE=edge\" />",
                "<title>Geburtstage</title>", " font-size: 12px;", "<meta name=\"author\" content=\"Aufgaben\" />",
                "<table border=\"1\" style=\"border-radius: 4px; border-collapse: collapse;\">", "<th>Name</th>",
                "<td>Anna &amp; Ben</td>", "<td>&lt;1.1.&gt;</td>",
                "<img src=\"bild.png\" alt=\"Bild\" style=\"box-shadow: 5px 5px 10px #ddd;\" />", "<p style=\"color: blue;\">Text</p>"
            })
                Assert.Contains(part, output);

            // Attribute names match case-insensitively, values exactly.
            Assert.NotNull(html.Head.GetElement("meta", new HtmlAttribute { Name = "NAME", Value = "author" }));
            // Value "Author" differs in case from the stored "author" and finds nothing.
            Assert.Null(html.Head.GetElement("meta", new HtmlAttribute { Name = "name", Value = "Author" }));

            // With the HTML 4.01 doctype, empty elements are written without " />", as the next
            // checks show.
            html.DocType = HtmlDocType.Html401Trans;
            output = html.ToHtml();
            Assert.StartsWith("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\"", output);
            Assert.Contains("<img src=\"bild.png\" alt=\"Bild\" style=\"box-shadow: 5px 5px 10px #ddd;\">", output);
            Assert.DoesNotContain(" />", output);
        }

        [Fact]
        public void HtmlBuilderWritesRawStylesStrictDoctypeEndTagsAndTextChildren()
        {
            var html = new HtmlBuilder();
            html.CreateBasicHtmlDocument();
            html.AddStyleSection(new[] { new StyleDefinition { StyleTarget = "ul > li", CssStyles = new CssStyles().SetCssStyle("color", "red") } });
            // CreateStyleSection takes raw CSS text, which is written without escaping the quotes
            // or ">".
            html.Head.AddTag(html.CreateStyleSection("td > a { font-family: \"Segoe UI\"; }"));
            html.DocType = HtmlDocType.Html401Strict;

            var output = html.ToHtml();
            Assert.StartsWith("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\"", output);
            Assert.Contains("ul > li", output);
            Assert.Contains("td > a { font-family: \"Segoe UI\"; }", output);
            // Without a title argument, an empty title element is written.
            Assert.Contains("<title></title>", output);

            var paragraph = new HtmlTag("p");
            paragraph.AddText("Anna & ");
            paragraph.AddNewTag("b", "Ben");
            // A text child is escaped like cell text, and the child tag follows it in the order
            // the children were added.
            Assert.Equal("Anna &amp; <b>Ben</b>", string.Concat(paragraph.ChildsToXElements()));
        }

        [Fact]
        public void TimeSpanFormatting()
        {
            // Output starts at the largest unit present and keeps the zero units after it. For 90
            // seconds it starts at minutes.
            Assert.Equal("1 d, 0 h, 0 m, 0 s", TimeSpan.FromDays(1).ToPrettyTimeString());
            Assert.Equal("1 m, 30 s", TimeSpan.FromSeconds(90).ToPrettyTimeString());
            Assert.Equal("1 d 02:05:00", new TimeSpan(1, 2, 5, 0).ToShortTimeString());
            // With false, days are folded into hours: 1 day and 2 h give 26.
            Assert.Equal("26:45:00", new TimeSpan(1, 2, 45, 0).ToShortTimeString(false));
            // [hh], [mm] and [ss] are the two-digit parts, and [M] is the total minutes: 60 + 2 =
            // 62.
            Assert.Equal("01:02:03 = 62 min", new TimeSpan(1, 2, 3).SmartFormat("[hh]:[mm]:[ss] = [M] min"));
            // Zero units are left out, and each unit is followed by a space.
            Assert.Equal("1 h 5 s ", new TimeSpan(1, 0, 5).PrettyFormat());
        }

        [Fact]
        public void TimeSpanRounding()
        {
            // 1:07:30 rounds up to the next multiple of 15 minutes, which is 1:15.
            Assert.Equal(new TimeSpan(1, 15, 0), new TimeSpan(1, 7, 30).RoudUpToFullXMinutes(15));
            Assert.Equal(new TimeSpan(2, 0, 0), new TimeSpan(1, 50, 0).RoudUpToFullXMinutes(15));
            // With 0 the result is the next full hour: 1:01 becomes 2:00.
            Assert.Equal(new TimeSpan(2, 0, 0), new TimeSpan(1, 1, 0).RoudUpToFullXMinutes(0));
            // 10:07 becomes 10:15 and 10:50 becomes 11:00, so both cases here move up to the next
            // quarter.
            Assert.Equal(new TimeSpan(10, 15, 0), new TimeSpan(10, 7, 0).RoundMinutesTo(15));
            Assert.Equal(new TimeSpan(11, 0, 0), new TimeSpan(10, 50, 0).RoundMinutesTo(15));
            // Whole days are kept.
            Assert.Equal(new TimeSpan(1, 11, 0, 0), new TimeSpan(1, 10, 50, 0).RoundMinutesTo(15));
            // Rounds to the nearest minute: 27 s go down and 53 s go up. RoundUpToFullMinutes
            // always goes up.
            Assert.Equal(new TimeSpan(0, 2, 0), new TimeSpan(0, 2, 27).RoundToFullMinutes());
            Assert.Equal(new TimeSpan(0, 3, 0), new TimeSpan(0, 2, 53).RoundToFullMinutes());
            Assert.Equal(new TimeSpan(0, 3, 0), new TimeSpan(0, 2, 27).RoundUpToFullMinutes());
        }

        [Fact]
        public void LoggerWritesByLevelAndPurgesToMaxLines()
        {
            var logger = Logger.Instance;
            // The logger is shared across the process, so its settings are saved here and restored
            // in finally.
            var (oldFile, oldMax, oldAutopurge, oldLevel) = (logger.LogFileName, logger.MaxLines, logger.Autopurge, logger.LoggingLevel);
            // 1200 lines, 200 more than MaxLines allows.
            var logFile = FileIn("test.log", string.Concat(Enumerable.Range(1, 1200).Select(i => "Zeile " + i + "\n")));
            try
            {
                logger.Autopurge = false;
                logger.MaxLines = 1000;
                logger.LoggingLevel = Logger.LogLevel.Info;
                logger.LogFileName = logFile; // purges right away: the first 200 lines go
                logger.Info("Hallo {0}", 42);
                logger.Warn("Werte", 1, "x");
                logger.Debug("unsichtbar");

                string content = "";
                // The entries reach the file only some time later, so the file is polled for up to
                // 50 × 200 ms.
                for (var i = 0; i < 50 && !content.Contains("Werte"); i++)
                {
                    Thread.Sleep(200);
                    content = File.ReadAllText(logFile);
                }
                var lines = content.Split('\n');
                Assert.Equal("Zeile 201", lines[0]);
                Assert.Contains("Zeile 1200", lines[999]);
                Assert.Contains("PURGED 200 LOGLINES", content);
                // Info treats its text as a format string, so {0} becomes 42.
                Assert.Contains(lines, l => l.StartsWith("INFO\t") && l.EndsWith("\tHallo 42"));
                // Warn's extra values follow the text after a tab and are joined by " | ".
                Assert.Contains(lines, l => l.StartsWith("WARN\t") && l.EndsWith("\tWerte\t1 | x"));
                // Debug is below the Info level and is not written.
                Assert.DoesNotContain("unsichtbar", content);
            }
            finally
            {
                logger.LogFileName = oldFile;
                logger.MaxLines = oldMax;
                logger.Autopurge = oldAutopurge;
                logger.LoggingLevel = oldLevel;
            }
        }

        [Fact]
        public void LoggerKeepsEveryLineOfSeveralThreadsAndWritesAgainAfterAFailedWrite()
        {
            var logger = Logger.Instance;
            var (oldFile, oldAutopurge, oldLevel) = (logger.LogFileName, logger.Autopurge, logger.LoggingLevel);
            var logFile = FileIn("threads.log");
            string WaitFor(string text)
            {
                var content = "";
                for (var i = 0; i < 100 && !content.Contains(text); i++)
                {
                    Thread.Sleep(200);
                    // Shared for writing, so reading does not hold up the logger's writes.
                    using (var reader = new StreamReader(new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        content = reader.ReadToEnd();
                }
                return content;
            }
            try
            {
                logger.Autopurge = false;
                logger.LoggingLevel = Logger.LogLevel.Warn;
                logger.LogFileName = logFile;
                // The barrier makes all 8 threads start logging at the same moment, so their
                // writes overlap.
                var start = new Barrier(8);
                var threads = Enumerable.Range(0, 8).Select(_ => new Thread(() =>
                {
                    start.SignalAndWait();
                    for (var i = 0; i < 500; i++)
                        logger.Warn("Faden");
                })).ToList();
                threads.ForEach(t => t.Start());
                threads.ForEach(t => t.Join());
                logger.Warn("alle Fäden fertig");
                // The final line is logged after all threads have joined, so seeing it means every
                // thread line has been handled.
                var lines = WaitFor("alle Fäden fertig").Split('\n').Where(l => l.EndsWith("\tFaden")).ToList();
                // 8 threads × 500 lines each = 4000 lines, with none lost or merged.
                Assert.Equal(4000, lines.Count);

                // While another program holds the file, the line waits for the next flush.
                using (var locked = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    logger.Warn("während gesperrt");
                    // Gives the logger time to try its write while the file is locked.
                    Thread.Sleep(2500);
                    Assert.DoesNotContain("während gesperrt", new StreamReader(locked).ReadToEnd());
                }
                logger.Warn("wieder frei");
                var content = WaitFor("wieder frei");
                // The line from the failed write was kept and written together with the next one.
                Assert.Contains("während gesperrt", content);
                Assert.Contains("wieder frei", content);
            }
            finally
            {
                logger.LogFileName = oldFile;
                logger.Autopurge = oldAutopurge;
                logger.LoggingLevel = oldLevel;
            }
        }

        [Fact]
        public void FileFinderFindsByPatternsInSubfoldersAndStopsWhenCancelled()
        {
            FileIn("a.txt", "12345");
            FileIn("b.log");
            FileIn("c.doc");
            FileIn(Path.Combine("sub", "d.txt"));
            var other = Path.GetDirectoryName(FileIn(Path.Combine("anders", "e.txt")));
            var finder = new FileFinder();
            var found = new List<FileFinder.FileItem>();
            var cancel = false;
            // Every found file is recorded, and the shared flag decides whether the search stops
            // after it.
            finder.FileFound += (FileFinder.FileItem item, out bool cancelSearch) => { found.Add(item); cancelSearch = cancel; };
            string[] Find(string root, string filter, bool subfolders)
            {
                found.Clear();
                finder.FindFiles(root, filter, subfolders);
                return found.Select(f => f.FileName).OrderBy(n => n).ToArray();
            }

            // Several patterns are separated by ";", and subfolders are searched when the flag is
            // set.
            Assert.Equal(new[] { "a.txt", "b.log", "d.txt", "e.txt" }, Find(dir, "*.txt;*.log", true));
            Assert.Equal(new[] { "a.txt" }, Find(dir, "*.txt", false));
            // FileDirectory is the folder without the name, and FileSize is the length of a.txt in
            // bytes.
            Assert.Equal((dir, 5L), (found[0].FileDirectory, found[0].FileSize));
            // Several root folders are also separated by ";".
            Assert.Equal(new[] { "a.txt", "e.txt" }, Find(dir + ";" + other, "*.txt", false));
            cancel = true;
            // The search stops after the first file because the handler asks it to cancel.
            Assert.Single(Find(dir, "*.txt", true));

            string failedFolder = null;
            finder.ExceptionThrown += (folder, ex) => failedFolder = folder;
            // A missing root does not throw out of FindFiles: the folder is reported through
            // ExceptionThrown.
            Find(P("fehlt"), "*.txt", true);
            Assert.Equal(P("fehlt"), failedFolder);
        }

        [Fact]
        public void FileFinderStopsWhenFolderChangedCancels()
        {
            FileIn("a.txt");
            FileIn(Path.Combine("sub", "b.txt"));
            var finder = new FileFinder();
            var found = new List<string>();
            finder.FileFound += (FileFinder.FileItem item, out bool cancelSearch) => { found.Add(item.FileName); cancelSearch = false; };
            // Cancelling in FolderChanged for the root stops the search before even a.txt at the
            // top is reported.
            finder.FolderChanged += (string folder, out bool cancelSearch) => cancelSearch = folder == dir;
            finder.FindFiles(dir, "*.txt", true);
            Assert.Empty(found);
        }

        [Fact]
        public void LinkFileUtilsWritesAWebAddress()
        {
            var urlFile = P("seite.url");
            new Calravex.Utils.System.LinkFileUtils().CreateUrlFile("https://www.example.org/", urlFile);
            // The shortcut file holds just the section header and the URL line.
            Assert.Equal(new[] { "[InternetShortcut]", "URL=https://www.example.org/" }, File.ReadAllLines(urlFile));
        }

        [Fact]
        public void MathUtilsPrimesEqualityAndEpsilon()
        {
            Assert.All(new ulong[] { 2, 3, 7, 11, 13, 97, 7919 }, n => Assert.True(MathUtils.IsPrime(n), n + " ist prim"));
            // 1 is not prime, and the others are squares or products of two primes, for example 91
            // = 7 × 13.
            Assert.All(new ulong[] { 1, 25, 49, 91, 143, 221 }, n => Assert.False(MathUtils.IsPrime(n), n + " ist nicht prim"));
            // Above 10^10 the search is split into four parallel parts.
            Assert.True(MathUtils.IsPrime(1000000000039));
            Assert.False(MathUtils.IsPrime(10002200057UL)); // 100003 * 100019
            Assert.False(MathUtils.IsPrime(490019600027UL)); // 700001 * 700027
            Assert.True(MathUtils.AreAllEual(3, 3, 3));
            Assert.False(MathUtils.AreAllEual(3, 3, 4));
            // Epsilon equals 2^-52, the gap between 1.0 and the next larger double.
            Assert.Equal(Math.Pow(2, -52), MathUtils.Epsilon);
        }
    }
}
