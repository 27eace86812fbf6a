using System;
using System.Collections.Generic;
using System.IO;

namespace WinDashboard.Dashboard
{
    /// <summary>
    /// Reads the language table, one text a line: index, tab, text. The result is what
    /// Global.sLanguage holds; indexes the file does not name stay null.
    /// </summary>
    public static class LanguageTable
    {
        /// <summary>
        /// Languages\English.txt beside the program.
        /// </summary>
        internal static string DefaultFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", "English.txt"); }
        }

        public static string[] Load(string path = null)
        {
            Dictionary<int, string> texts = new Dictionary<int, string>();
            int highest = -1;
            foreach (string line in File.ReadAllLines(path ?? DefaultFile))
            {
                int tab = line.IndexOf('\t');
                if (tab <= 0) continue;
                int index = int.Parse(line.Substring(0, tab));
                texts[index] = line.Substring(tab + 1);
                highest = Math.Max(highest, index);
            }
            string[] table = new string[highest + 1];
            foreach (KeyValuePair<int, string> text in texts) table[text.Key] = text.Value;
            return table;
        }
    }
}
