/*
 * xUnit tests that run Search against a fresh temporary folder and check that a saved settings
 * list comes back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace DorveVia
{
    public class Tests
    {
        private static String Folder()
        {
            String dir = Path.GetTempPath() + Guid.NewGuid();
            Directory.CreateDirectory(dir + "/sub");
            // a.txt has CRLF endings and a trailing newline, sub/b.txt checks recursion, and c.log
            // must be excluded by the *.txt filter.
            File.WriteAllText(dir + "/a.txt", "one cat\r\ntwo\r\nthree cats\r\n");
            File.WriteAllText(dir + "/sub/b.txt", "cat");
            File.WriteAllText(dir + "/c.log", "cat");
            return dir;
        }

        [Fact]
        public void SavedListComesBack()
        {
            String path = Guid.NewGuid().ToString();
            // A unique value keeps earlier saved settings from satisfying the check.
            new CAppSettings { SearchPaths = new List<String> { path } }.Save();
            Assert.Equal(new[] { path }, new CAppSettings().SearchPaths);
        }

        [Fact]
        public void SearchFindsLinesAndErrors()
        {
            String dir = Folder();
            // A dangling symbolic link makes the read fail; sorting by path puts it between a.txt
            // and sub/b.txt.
            System.Diagnostics.Process.Start("ln", "-s none " + dir + "/d.txt").WaitForExit();
            List<SearchResult> found = MainForm.Search(dir, "*.txt", "ca+t", null).OrderBy(r => r.FilePath).ToList();
            Assert.Equal(new[] { "one cat", "three cats" }, found[0].Lines);
            Assert.NotNull(found[1].Error);
            Assert.Equal(new[] { "cat" }, found[2].Lines);
            // The unbalanced parenthesis makes the Regex constructor throw before any file is
            // read.
            Assert.Throws<ArgumentException>(() => MainForm.Search(dir, "*", "(", null));
        }

        [Fact]
        public void ReplaceKeepsLineEndings()
        {
            String dir = Folder();
            MainForm.Search(dir, "*.txt", "(c)at", "$1ow");
            Assert.Equal("one cow\r\ntwo\r\nthree cows\r\n", File.ReadAllText(dir + "/a.txt"));
            Assert.Equal("cat", File.ReadAllText(dir + "/c.log"));
        }
    }
}
