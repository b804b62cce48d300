using System;
using System.Collections.Generic;
using System.IO;

namespace BeldelixSim.Utils
{
    /// <summary>
    /// Reads an INI file ("[SECTION]" lines, then "KEY=value" lines). Section and key names are
    /// matched ignoring case; a missing file, section or key reads as empty.
    /// </summary>
    public class INIReader
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public INIReader(string file)
        {
            if (!File.Exists(file))
                return;
            string section = string.Empty;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2).Trim();
                else if (line.IndexOf('=') > 0 && !line.StartsWith(";"))
                    values[section + "\n" + line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
        }

        public string getString(string section, string key)
        {
            string v;
            return values.TryGetValue(section + "\n" + key, out v) ? v : string.Empty;
        }

        /// <summary>
        /// A value that is not a whole number reads as 0.
        /// </summary>
        public int getInt(string section, string key)
        {
            int v;
            return int.TryParse(getString(section, key), out v) ? v : 0;
        }
    }
}
