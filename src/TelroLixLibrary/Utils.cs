using System;
using System.Collections.Generic;
using System.IO;

namespace TelroLixLibrary
{
    public enum LogLevelType
    {
        INFO,
        ERROR
    }

    public static class Utils
    {
        /// <summary>
        /// Reads "key = value" lines, split at the first '='. Blank lines and lines starting with
        /// ';' or '#' are skipped; a repeated key keeps its last value.
        /// </summary>
        public static Dictionary<string, string> parseINIFile(string path)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            foreach (String line in File.ReadAllLines(path))
            {
                String l = line.Trim();
                int separator = l.IndexOf('=');
                if (l.Length == 0 || l.StartsWith(";") || l.StartsWith("#") || separator < 0)
                {
                    continue;
                }
                properties[l.Substring(0, separator).Trim()] = l.Substring(separator + 1).Trim();
            }
            return properties;
        }
    }
}
