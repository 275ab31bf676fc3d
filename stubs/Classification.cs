/*
 * Stand-in for the host program's classification admin. The host is not rebuilt; a mapping is read
 * from "<name>.txt" in the folder the admin is given, one line per classified id:
 * "<classified id>=<source id>,<source id>,...". Empty lines and lines starting with '#' are
 * ignored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace weldavik.bridge.classification
{
    public class Admin
    {
        private string m_sMappingDirectory;

        public Admin(string sMappingDirectory)
        {
            m_sMappingDirectory = sMappingDirectory;
        }

        public Cache classificationMappingGet(string name)
        {
            return new Cache(Path.Combine(m_sMappingDirectory, name + ".txt"));
        }
    }

    public class Cache
    {
        private List<string> m_classifiedIds = new List<string>();
        private Dictionary<string, List<string>> m_sourceIds = new Dictionary<string, List<string>>();

        public Cache(string sMappingFilePath)
        {
            foreach (string sLine in File.ReadAllLines(sMappingFilePath))
            {
                string[] parts = sLine.Split(new[] { '=' }, 2);
                if (parts.Length == 2 && !sLine.StartsWith("#"))
                {
                    string sId = parts[0].Trim();
                    m_classifiedIds.Add(sId);
                    m_sourceIds[sId] = parts[1].Split(',').Select(s => s.Trim()).Where(s => s != "").ToList();
                }
            }
        }

        public List<string> allClassifiedIdsGet()
        {
            return new List<string>(m_classifiedIds);
        }

        /// <summary>
        /// Null for an id the mapping does not hold.
        /// </summary>
        public List<string> pSourceIdsGet(string id)
        {
            List<string> sourceIds;
            return m_sourceIds.TryGetValue(id, out sourceIds) ? new List<string>(sourceIds) : null;
        }
    }
}
