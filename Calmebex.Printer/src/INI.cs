/*
 * Reads and writes single entries in an ini-style text file, reading the whole file with the
 * system default encoding on every call and caching nothing. ReadValue scans line by line,
 * tracking whether the current section matches, and returns the first matching key. WriteValue
 * loads all lines, then replaces the first matching key or inserts a new entry. It then rewrites
 * the whole file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Calmebex.Printer
{
    /// <summary>
    /// ini 设置文件（同 Get/WritePrivateProfileString：节名、键名不分大小写，值写成 key="value"，读出时去掉引号）。
    /// 路径里的 \ 按本机的目录分隔符处理。
    /// </summary>
    public class INI
    {
        private readonly string path;

        public INI(string path)
        {
            // Backslashes become the platform separator, so a path written with \ also works where
            // the separator is /.
            this.path = path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// 读一项；文件、节或键没有时为 ""
        /// </summary>
        public string ReadValue(string section, string key)
        {
            if (!File.Exists(path)) return "";
            bool inSection = false;
            foreach (string raw in File.ReadAllLines(path, Encoding.Default))
            {
                string line = raw.Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                    inSection = SameName(line.Substring(1, line.Length - 2), section);
                else if (inSection && eq > 0 && SameName(line.Substring(0, eq), key))
                    return line.Substring(eq + 1).Trim().Trim('"');
            }
            return "";
        }

        /// <summary>
        /// 写一项：节里已有该键时改写，没有时加在节尾，没有该节时加在文件尾
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.Default)) : new List<string>();
            string entry = string.Format("{0}=\"{1}\"", key, value);
            int sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                int eq = line.IndexOf('=');
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // Stopping at the next header means only the first occurrence of the section
                    // is edited.
                    if (inSection) break;
                    inSection = SameName(line.Substring(1, line.Length - 2), section);
                    if (inSection) sectionEnd = i + 1;
                }
                else if (inSection && eq > 0 && SameName(line.Substring(0, eq), key))
                {
                    lines[i] = entry;
                    Save(lines);
                    return;
                }
                else if (inSection && line.Length > 0)
                    sectionEnd = i + 1;
            }
            if (sectionEnd < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(entry);
            }
            else
                lines.Insert(sectionEnd, entry);
            Save(lines);
        }

        private void Save(List<string> lines)
        {
            string dir = Path.GetDirectoryName(path);
            // Creates the folder when it does not exist yet, so the first save into print works.
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            File.WriteAllLines(path, lines.ToArray(), Encoding.Default);
        }

        private static bool SameName(string a, string b)
        {
            // Only a is trimmed; the section or key argument is compared as passed, ignoring case.
            return string.Equals(a.Trim(), b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
