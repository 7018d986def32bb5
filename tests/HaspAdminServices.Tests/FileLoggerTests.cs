/*
 * Checks that FileLogger appends timestamped lines to its log file, and that LogTrivial writes
 * only while the ini file switches it on, with each test running in its own temporary folder.
 */
using System;
using System.IO;
using HaspAdminServicesData;
using Xunit;

namespace HaspAdminServices.Tests
{
    /// <summary>
    /// FileLogger writes to fixed file names in the current folder on Linux, so these tests share
    /// one class, which xunit never runs in parallel, and each works in a temporary folder.
    /// </summary>
    public class FileLoggerTests : IDisposable
    {
        const string LogFile = @"C:\Logs\HaspAdminServices.log";
        const string IniFile = @"C:\Logs\HaspAdminServices.ini";

        readonly string previousFolder = Directory.GetCurrentDirectory();
        /// <summary>
        /// A random name under the temp path keeps each test's folder apart, and xunit builds a new
        /// instance for each test, so every test gets a fresh folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public FileLoggerTests()
        {
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            // The old folder is restored first so that later tests do not run inside a deleted
            // directory.
            Directory.SetCurrentDirectory(previousFolder);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void LogsToTheLogFile()
        {
            // A second of slack on each side lets the parsed timestamp pass even if the line
            // prints it without fractions.
            var before = DateTime.Now.AddSeconds(-1);
            FileLogger.Log("first line");
            FileLogger.Log("{0} of {1}", 2, "lines");
            var after = DateTime.Now.AddSeconds(1);

            // Each line ends in "\r\n", so two lines split into three parts, and the last part is
            // empty.
            var lines = File.ReadAllText(LogFile).Split(new[] { "\r\n" }, StringSplitOptions.None);

            Assert.Equal(3, lines.Length);
            Assert.Equal("", lines[2]);
            AssertLine(lines[0], "first line", before, after);
            AssertLine(lines[1], "2 of lines", before, after);
        }

        [Fact]
        public void LogsTrivialOnlyWhileTheIniFileSwitchesItOn()
        {
            FileLogger.LogTrivial("no ini file");
            Assert.False(File.Exists(LogFile));

            // The key matches regardless of case and is found among other lines.
            File.WriteAllLines(IniFile, new[] { "Other=0", "logtrivial=1" });
            FileLogger.LogTrivial("switched {0}", "on");

            // Spaces around the entry stop it from counting, as the single logged line below
            // shows.
            File.WriteAllLines(IniFile, new[] { " LogTrivial=1 " });
            FileLogger.LogTrivial("line with spaces");

            File.WriteAllLines(IniFile, new[] { "LogTrivial=0" });
            FileLogger.LogTrivial("switched off");

            var lines = File.ReadAllLines(LogFile);
            Assert.Single(lines);
            Assert.EndsWith(" - switched on", lines[0]);
        }

        /// <summary>
        /// A line reads "&lt;time&gt; - &lt;text&gt;"; the text is cut off and the rest must parse
        /// as a time inside the window.
        /// </summary>
        static void AssertLine(string line, string text, DateTime before, DateTime after)
        {
            var suffix = " - " + text;
            Assert.EndsWith(suffix, line);
            var time = DateTime.Parse(line.Substring(0, line.Length - suffix.Length));
            Assert.InRange(time, before, after);
        }
    }
}
