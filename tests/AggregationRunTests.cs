/*
 * Checks the aggregator end to end. It copies the "sample" folder beside the test assembly into a
 * fresh temporary directory and adds one more flight file there. It then runs the assembly that
 * holds DescriptionDictionary through `dotnet`, with that directory as its working directory, and
 * waits for it to exit. Finally it reads back the per-location CSV files and the error log the
 * program leaves there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;
namespace Description_Aggregator.Tests {
    public class AggregationRunTests {
        /// <summary>
        /// Copies files and subfolders recursively; File.Copy is called without overwrite, so a
        /// file already at the destination would throw.
        /// </summary>
        static void CopyFolder(string from, string to) {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from)) {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string folder in Directory.GetDirectories(from)) {
                CopyFolder(folder, Path.Combine(to, Path.GetFileName(folder)));
            }
        }

        [Fact]
        public void RunWritesOneSortedCsvPerLocationAndLogsNamelessFile() {
            // A random name under the temp path gives each run its own empty folder for CopyFolder
            // to fill.
            string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            CopyFolder(Path.Combine(AppContext.BaseDirectory, "sample"), work);
            File.WriteAllText(Path.Combine(work, "bu1003fle2.dat"), "Boulder flight bu1003\nFlight number = bu1003\nLocation = Boulder\n");
            string program = typeof(DescriptionDictionary).Assembly.Location;
            // The assembly path is quoted so a path with spaces stays one argument; the working
            // directory decides where the program reads and writes.
            using (Process run = Process.Start(new ProcessStartInfo("dotnet", "\"" + program + "\"") { WorkingDirectory = work })) {
                // The outputs are read only after the process ends; its exit code is not checked.
                run.WaitForExit();
            }

            string[] boulder = File.ReadAllLines(Path.Combine(work, "description aggregation Boulder.csv"));
            // Header titles are trimmed before lookup, but data cells are compared untrimmed.
            string[] header = boulder[0].Split(',').Select(title => title.Trim()).ToArray();
            // One header line plus rows bu1001, bu1002 and bu1003, in that order.
            Assert.Equal(4, boulder.Length);
            string[] first = boulder[1].Split(',');
            string[] second = boulder[2].Split(',');
            Assert.Equal(new[] { "bu1001", "17/05/2010" }, first.Take(2));
            Assert.Equal(new[] { "bu1002", "24/05/2010" }, second.Take(2));
            // Numeric cells are written in double quotes, while flag cells are a bare X, or empty
            // when the file is absent.
            Assert.Equal("\"300\"", second[Array.IndexOf(header, "Total column ozone (CMR)")]);
            Assert.Equal("\"12\"", second[Array.IndexOf(header, "Total column residual (CMR)")]);
            Assert.Equal("X", second[Array.IndexOf(header, "fle2 exists")]);
            Assert.Equal("X", second[Array.IndexOf(header, "fle2 traw exists")]);
            Assert.Equal("", first[Array.IndexOf(header, "fle2 traw exists")]);
            // Notes are appended at the end of the row, each followed by ", ".
            Assert.EndsWith(" Launched in light wind., Balloon burst at 31 km., ", boulder[2]);
            // bu1003 still gets a row although loading its header is logged as an error below.
            Assert.StartsWith("bu1003,", boulder[3]);

            // Hilo gives a header and one row, and Lauder gives no file at all.
            Assert.Equal(2, File.ReadAllLines(Path.Combine(work, "description aggregation Hilo.csv")).Length);
            Assert.False(File.Exists(Path.Combine(work, "description aggregation Lauder.csv")));
            string log = File.ReadAllText(Path.Combine(work, "aggregatorErrorLog.txt"));
            Assert.Contains("empty flight number for file fle2.dat", log);
            Assert.Contains("Error loading header of file bu1003fle2.dat", log);
        }
    }
}
