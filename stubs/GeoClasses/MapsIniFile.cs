// Stand-in for the maker's GeoClasses library: the maps' INI file (sections of key=value lines), read once;
// a missing file reads as empty, every value its default (as an INI reader gives).
using System;
using System.Collections.Generic;
using System.IO;

namespace GeoClasses
{
    public class MapsIniFile
    {
        private readonly Dictionary<string, Dictionary<string, string>> _sections =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        public MapsIniFile(string path)
        {
            Dictionary<string, string> section = null;
            foreach (string raw in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == ';' || line[0] == '#')
                    continue;
                if (line[0] == '[' && line[line.Length - 1] == ']')
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!_sections.TryGetValue(name, out section))
                        _sections[name] = section = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (section != null && eq > 0)
                    section[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        /// <summary>The value of a key in a section; empty where either is missing.</summary>
        public string GetParam(string section, string key)
        {
            return _sections.TryGetValue(section, out var keys) && keys.TryGetValue(key, out var value) ? value : string.Empty;
        }
    }
}
