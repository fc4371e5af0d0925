using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace NMS_PCBANKS_Explorer
{
    /// <summary>
    /// Settings kept as plain INI text, read and rewritten whole on every call, in managed code
    /// because Mono on Linux has no Windows profile functions. Sections and keys match ignoring
    /// case, as Windows profile files do.
    /// </summary>
    public class MyIniFile
    {
        private readonly string FileName;

        public MyIniFile(string fileName)
        {
            FileName = fileName;
        }

        /// <summary>
        /// A value that is no whole number gives the default, as a missing one does; negative
        /// numbers come back as written, since colours are stored as signed ARGB integers.
        /// </summary>
        public int GetInteger(string section, string key, int defaultValue)
        {
            int value;
            if (int.TryParse(GetString(section, key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public string GetString(string section, string key, string defaultValue)
        {
            var lines = ReadLines();
            int sectionEnd;
            int keyLine = FindKey(lines, section, key, out sectionEnd);
            if (keyLine < 0)
            {
                return defaultValue;
            }
            return lines[keyLine].Substring(lines[keyLine].IndexOf('=') + 1).Trim();
        }

        public void WriteInteger(string section, string key, int value)
        {
            WriteString(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Replaces the key's line, or adds it at the end of its section, or adds the section at
        /// the end of the file; every other line stays as it was.
        /// </summary>
        public void WriteString(string section, string key, string value)
        {
            var lines = ReadLines();
            int sectionEnd;
            int keyLine = FindKey(lines, section, key, out sectionEnd);
            if (keyLine >= 0)
            {
                lines[keyLine] = key + "=" + value;
            }
            else if (sectionEnd >= 0)
            {
                lines.Insert(sectionEnd, key + "=" + value);
            }
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            File.WriteAllLines(FileName, lines);
        }

        public void DeleteINI()
        {
            File.Delete(FileName);
        }

        private List<string> ReadLines()
        {
            return File.Exists(FileName) ? File.ReadAllLines(FileName).ToList() : new List<string>();
        }

        /// <summary>
        /// Returns the key's line in the first section of that name, or -1. sectionEnd is the line
        /// after the section's last non-empty line, where a new key goes, or -1 when the section
        /// is missing.
        /// </summary>
        private static int FindKey(List<string> lines, string section, string key, out int sectionEnd)
        {
            sectionEnd = -1;
            bool inSection = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    if (inSection)
                    {
                        return -1;
                    }
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    if (inSection)
                    {
                        sectionEnd = i + 1;
                    }
                }
                else if (inSection && line.Length > 0)
                {
                    int equals = line.IndexOf('=');
                    if (equals > 0 && string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                    sectionEnd = i + 1;
                }
            }
            return -1;
        }
    }
}
