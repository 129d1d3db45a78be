/*
 * Tests Helper's log writing and deleting in a temporary folder; xUnit builds a new instance, and
 * so a new folder, for each test and calls Dispose afterwards.
 */
using System;
using System.IO;
using Xunit;

namespace DeleteLogFile.Tests
{
    public class HelperTests : IDisposable
    {
        private readonly string strPath = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            Directory.Delete(strPath, true);
        }

        [Fact]
        public void WriteLogAppendsToNamedFileInFolderWithoutDoublingTxt()
        {
            Helper.WriteLog("first", strPath, "app");
            // Adding a trailing slash or ".txt" must still reach the same app.txt, so only one
            // file exists.
            Helper.WriteLog("second", strPath + "/", "app.txt");

            string[] lines = File.ReadAllLines(Path.Combine(strPath, "app.txt"));
            Assert.Equal(2, lines.Length);
            // Each line must hold an eight-digit date, a time to milliseconds, a full-width colon,
            // then the message.
            Assert.Matches(@"^\d{8} \d{2}:\d{2}:\d{2}:\d{3}：first$", lines[0]);
            Assert.EndsWith("：second", lines[1]);
            Assert.Single(Directory.GetFiles(strPath));
        }

        [Fact]
        public void WriteLogWithoutNameGoesToTodaysFile()
        {
            Helper.WriteLog("two arguments", strPath);
            // An empty name must fall back to the date-named file, the same as leaving the name
            // out.
            Helper.WriteLog("empty name", strPath, "");

            string today = DateTime.Now.ToString("yyyyMMdd") + ".txt";
            Assert.Equal(2, File.ReadAllLines(Path.Combine(strPath, today)).Length);
        }

        [Fact]
        public void DeleteLogRemovesFilesOldByWriteTimeOrByNameDate()
        {
            string today = DateTime.Now.ToString("yyyyMMdd") + ".txt";
            string threeDaysAgo = DateTime.Now.AddDays(-3).ToString("yyyyMMdd") + ".txt";
            foreach (string name in new[] { "old.txt", "20200101.txt", "20201231-app.txt", "notes.txt", today, threeDaysAgo })
                File.WriteAllText(Path.Combine(strPath, name), "x");
            // old.txt is old only by its write time; 20200101.txt and 20201231-app.txt are new on
            // disk but have old dates in their names.
            File.SetLastWriteTime(Path.Combine(strPath, "old.txt"), DateTime.Now.AddDays(-30));

            Helper.DeleteLog(strPath, 7);

            string[] left = Array.ConvertAll(Directory.GetFiles(strPath), Path.GetFileName);
            Assert.Equivalent(new[] { "notes.txt", today, threeDaysAgo }, left, true);
        }

        [Fact]
        public void DeleteLogLeavesMissingFolderAlone()
        {
            string missing = Path.Combine(strPath, "missing");

            // A folder that does not exist must not be created.
            Helper.DeleteLog(missing, 7);

            Assert.False(Directory.Exists(missing));
        }
    }
}
