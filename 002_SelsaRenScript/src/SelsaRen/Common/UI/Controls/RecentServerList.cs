using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelsaRen.Common.UI.Controls
{
    /// <summary>
    /// The servers connected to lately, newest first, at most <see cref="MaxCount"/>; a name is
    /// listed once, whatever its case. Kept in a text file, one name a line.
    /// </summary>
    public class RecentServerList
    {
        #region Fields

        /// <summary>Most servers kept.</summary>
        public const int MaxCount = 10;

        private readonly List<string> m_servers = new List<string>();

        #endregion

        #region Properties

        /// <summary>The file the list of the connection editor is kept in.</summary>
        public static string DefaultFile
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "SelsaRen", "RecentServers.txt");
            }
        }

        /// <summary>The server names, newest first.</summary>
        public string[] Servers
        {
            get { return m_servers.ToArray(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Puts <paramref name="serverName"/> (trimmed) at the top; the oldest names beyond
        /// <see cref="MaxCount"/> drop off.
        /// </summary>
        public void Add(string serverName)
        {
            string name = serverName == null ? string.Empty : serverName.Trim();
            if (name.Length == 0)
            {
                return;
            }
            m_servers.RemoveAll(s => string.Equals(s, name, StringComparison.OrdinalIgnoreCase));
            m_servers.Insert(0, name);
            if (m_servers.Count > MaxCount)
            {
                m_servers.RemoveRange(MaxCount, m_servers.Count - MaxCount);
            }
        }

        /// <summary>Reads the list from <paramref name="path"/>; a missing file gives an empty list.</summary>
        public static RecentServerList Load(string path)
        {
            RecentServerList list = new RecentServerList();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path).Reverse())
                {
                    list.Add(line);
                }
            }
            return list;
        }

        /// <summary>Writes the list to <paramref name="path"/>, making its folder if needed.</summary>
        public void Save(string path)
        {
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllLines(path, m_servers);
        }

        #endregion
    }
}
