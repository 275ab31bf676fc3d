/*
 * Stand-in for the host program's localization. The host is not rebuilt; this reads a plain
 * strings file with one line per text: section, key and text separated by tabs; other lines are
 * ignored. A missing key gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace weldavik.bridge
{
    public interface ILocalization
    {
        string localize(string section, string key);
    }

    public class Localization : ILocalization
    {
        private Dictionary<string, string> m_texts = new Dictionary<string, string>();

        public Localization(string sStringsFilePath)
        {
            foreach (string sLine in File.ReadAllLines(sStringsFilePath))
            {
                string[] parts = sLine.Split(new[] { '\t' }, 3);
                if (parts.Length == 3)
                {
                    m_texts[parts[0] + "\t" + parts[1]] = parts[2];
                }
            }
        }

        public string localize(string section, string key)
        {
            string sText;
            return m_texts.TryGetValue(section + "\t" + key, out sText) ? sText : "";
        }
    }
}
