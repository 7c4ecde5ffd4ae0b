using System;
using System.IO;

namespace Drabenex.Course.CoursePictureAlbum
{
    /// <summary>
    /// Reads values from an ini file in managed code. Section and key are matched ignoring case,
    /// and the value is trimmed.
    /// </summary>
    public class IniReader
    {
        private string path;

        public IniReader(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Gives "" when the file, the section or the key is missing, so callers fall back to
        /// their defaults.
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            if (!File.Exists(path))
            {
                return "";
            }

            string currentSection = "";
            foreach (string item in File.ReadAllLines(path))
            {
                string line = item.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    currentSection = line.Substring(1, line.Length - 2).Trim();
                    continue;
                }

                int index = line.IndexOf('=');
                if (index > 0
                    && string.Equals(currentSection, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, index).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    return line.Substring(index + 1).Trim();
                }
            }
            return "";
        }
    }
}
