using System;
using System.Collections;
using System.Collections.Generic;

namespace SelsaRen.Common.Settings
{
    /// <summary>
    /// The recent servers list; names compare without case.
    /// </summary>
    public class ServerInfoCollection : IEnumerable<ServerInfo>
    {
        private readonly List<ServerInfo> m_items = new List<ServerInfo>();

        public void Add(ServerInfo server)
        {
            m_items.Add(server);
        }

        public bool Contains(string serverName)
        {
            return Find(serverName) != null;
        }

        /// <summary>
        /// The listed server of this name, or a new one (not added) when it is not listed.
        /// </summary>
        public ServerInfo GetOrCreate(string serverName)
        {
            return Find(serverName) ?? new ServerInfo(serverName);
        }

        public IEnumerator<ServerInfo> GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private ServerInfo Find(string serverName)
        {
            return m_items.Find(s => string.Equals(s.ServerName, serverName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
