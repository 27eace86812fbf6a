using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using WinDashboard.Dashboard;
using Xunit;

namespace WinDashboard.Tests
{
    public class LanguageTableTests
    {
        [Fact]
        public void ShippedTable_GivesTheCaptionsTheCodeExpects()
        {
            string[] table = LanguageTable.Load();

            Assert.Equal("Save", table[172]);
            Assert.Equal("Open", table[851]);
            Assert.Equal("Delete", table[847]);
            Assert.Equal("Paste", table[858]);
            Assert.Contains("xxx", table[1645]);
        }

        [Fact]
        public void ShippedTable_HoldsEveryIndexTheCodeReads()
        {
            string root = RepositoryRoot();
            string[] table = LanguageTable.Load(Path.Combine(root, "002_WinDashboard", "Languages", "English.txt"));
            string[] sources = Directory.GetFiles(Path.Combine(root, "002_WinDashboard", "src"), "*.cs", SearchOption.AllDirectories);
            string all = string.Join("\n", sources.Select(File.ReadAllText));

            List<string> missing = new List<string>();
            foreach (Match m in Regex.Matches(all, @"\bsLanguage\s*\[\s*([^\]]+?)\s*\]"))
            {
                int index = IndexOf(m.Groups[1].Value, all);
                if (index < 0 || index >= table.Length || string.IsNullOrEmpty(table[index]))
                    missing.Add(m.Groups[1].Value + " (" + index + ")");
            }

            Assert.Empty(missing.Distinct());
        }

        private static int IndexOf(string expression, string sources)
        {
            if (Regex.IsMatch(expression, @"^\d+$")) return int.Parse(expression);
            if (expression.StartsWith("0x")) return System.Convert.ToInt32(expression.Substring(2), 16);
            Match m = Regex.Match(expression, @"^\(int\)\s*HwParameters\.enTexts\.(\w+)$");
            if (m.Success) return (int)Enum.Parse(typeof(HwParameters.enTexts), m.Groups[1].Value);
            m = Regex.Match(expression, @"^Language\.(\w+)$");
            if (m.Success)
            {
                Match constant = Regex.Match(sources, @"\bconst\s+int\s+" + m.Groups[1].Value + @"\s*=\s*([^;]+?)\s*;");
                if (constant.Success) return IndexOf(constant.Groups[1].Value, sources);
            }
            return -1;
        }

        private static string RepositoryRoot([CallerFilePath] string sourceFile = "")
        {
            // A build with BUILDDIR puts the assembly outside the tree; the source path still leads back.
            foreach (string start in new[] { Path.GetDirectoryName(typeof(LanguageTableTests).Assembly.Location), Path.GetDirectoryName(sourceFile) })
            {
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    if (File.Exists(Path.Combine(dir.FullName, "WinDashboard.sln"))) return dir.FullName;
            }
            throw new DirectoryNotFoundException("WinDashboard.sln");
        }
    }
}
