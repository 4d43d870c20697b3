/*
 * Checks Logger's output to a yyyy-MM-dd.log file in its current folder, each line holding time,
 * type and text. Logger.Instance is shared across tests, so each test points it at a throwaway
 * temp folder before writing.
 */
using System;
using System.IO;
using TorvaRa.Common.Log;
using Xunit;

namespace BrateTro.Tests
{
    public class LoggerTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "logtest-" + Guid.NewGuid().ToString("N"));

        private string TodayFile(string dir)
        {
            return Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log");
        }

        public void Dispose()
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void WriteLog_appends_time_type_and_text_to_the_day_file()
        {
            Logger.BasePath = folder;
            Logger.Instance.WriteLog("first");
            Logger.Instance.WriteLog("second", LogType.Warning);

            string[] lines = File.ReadAllLines(TodayFile(folder));
            Assert.Equal(2, lines.Length);
            Assert.Matches(@"^\d\d:\d\d:\d\d: Information: first$", lines[0]);
            Assert.Matches(@"^\d\d:\d\d:\d\d: Warning: second$", lines[1]);
        }

        [Fact]
        public void WriteException_writes_an_error_entry_and_nothing_for_null()
        {
            Logger.BasePath = folder;
            Logger.Instance.WriteException(null);
            // A null exception is expected to write nothing at all, so the day's file must not
            // exist yet.
            Assert.False(File.Exists(TodayFile(folder)));

            Logger.Instance.WriteException(new InvalidOperationException("disk full"));
            string text = File.ReadAllText(TodayFile(folder));
            Assert.Matches(@"^\d\d:\d\d:\d\d: Error: Exception: InvalidOperationException", text);
            Assert.Contains("Message: disk full", text);
        }

        [Fact]
        public void SetLoggerFolder_creates_the_folder_and_later_lines_go_there()
        {
            string nested = Path.Combine(folder, "a", "b");
            // BasePath isn't set in this test; the folder comes only from SetLoggerFolder, which
            // is expected to create missing nested folders and return true.
            Assert.True(Logger.Instance.SetLoggerFolder(nested));
            Assert.True(Directory.Exists(nested));

            Logger.Instance.WriteLog("moved");
            // TrimEnd drops the trailing line break, so only the last entry's text is compared.
            Assert.EndsWith(": Information: moved", File.ReadAllText(TodayFile(nested)).TrimEnd());
        }
    }
}
