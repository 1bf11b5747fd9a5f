/*
 * Reads and writes INI values by loading the whole file as lines on every call, and saves the
 * whole file back on each write. Find walks the lines, tracking the current section, and both
 * locates a key and works out where a new key belongs. IniWriteValue uses that result to replace
 * the key's line, insert after the section's last non-blank line, or add a new section at the end.
 * GetSects and GetIdents list sections and one section's keys with the same SectionOf and KeyOf
 * parsing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace VELLAVO.Class
{
    // An INI file read and written in managed code, names matched without regard to case;
    // a missing file, section or key gives the default.
    public class inifiles
    {
        private string filename;

        public inifiles(string file)
        {
            filename = file;
        }

        private List<string> ReadLines()
        {
            // A missing file acts as empty, so reads return the default and the first write
            // creates the file.
            if (!File.Exists(filename)) return new List<string>();
            return new List<string>(File.ReadAllLines(filename, Encoding.Default));
        }

        private static string SectionOf(string line)
        {
            string t = line.Trim();
            if (t.StartsWith("[") && t.EndsWith("]")) return t.Substring(1, t.Length - 2).Trim();
            return null;
        }

        private static string KeyOf(string line)
        {
            int eq = line.IndexOf('=');
            // A line with nothing before '=' (eq 0) or with no '=' at all is not a key. A line
            // starting with ';' after leading spaces is a comment.
            if (eq <= 0 || line.TrimStart().StartsWith(";")) return null;
            return line.Substring(0, eq).Trim();
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        // The line of the key in the section, or -1; end is where a new key of the section goes (-1: no section).
        private static int Find(List<string> lines, string section, string key, out int end)
        {
            string current = null;
            end = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string s = SectionOf(lines[i]);
                if (s != null)
                {
                    current = s;
                    // If a section header appears twice, keys under both headers are searched and
                    // the first match wins, while end follows the later block.
                    if (Same(s, section)) end = i + 1;
                    continue;
                }
                if (!Same(current, section)) continue;
                if (Same(KeyOf(lines[i]), key)) return i;
                // Blank lines do not move end, so a new key goes after the section's last
                // non-blank line. For example, with [a], x=1, a blank line, then [b], end is 2 and
                // the key is inserted before the blank line.
                if (lines[i].Trim() != "") end = i + 1;
            }
            return -1;
        }

        public string IniReadValue(string section, string key, string def)
        {
            List<string> lines = ReadLines();
            int end;
            int i = Find(lines, section, key, out end);
            if (i < 0) return def;
            // Only the first '=' splits the line, so "a = b=c" yields "b=c".
            return lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
        }

        public void IniWriteValue(string section, string key, string value)
        {
            List<string> lines = ReadLines();
            int end;
            int i = Find(lines, section, key, out end);
            // An existing key's line is rewritten as key=value with the caller's spelling of the
            // key, and its original spacing is lost.
            if (i >= 0)
                lines[i] = key + "=" + value;
            else
            {
                // With no such section, the header is appended and end set to the new count, so
                // the key follows it directly.
                if (end < 0)
                {
                    lines.Add("[" + section + "]");
                    end = lines.Count;
                }
                lines.Insert(end, key + "=" + value);
            }
            File.WriteAllLines(filename, lines.ToArray(), Encoding.Default);
        }

        public string[] GetSects()
        {
            List<string> sects = new List<string>();
            foreach (string line in ReadLines())
            {
                string s = SectionOf(line);
                if (s != null) sects.Add(s);
            }
            return sects.ToArray();
        }

        public string[] GetIdents(string section)
        {
            List<string> idents = new List<string>();
            string current = null;
            foreach (string line in ReadLines())
            {
                string s = SectionOf(line);
                if (s != null) current = s;
                else if (Same(current, section) && KeyOf(line) != null) idents.Add(KeyOf(line));
            }
            return idents.ToArray();
        }
    }
}
