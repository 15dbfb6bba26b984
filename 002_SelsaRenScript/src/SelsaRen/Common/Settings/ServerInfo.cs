namespace SelsaRen.Common.Settings
{
    /// <summary>
    /// A server in the recent servers list, with the connect timeout used for it.
    /// </summary>
    public class ServerInfo
    {
        public ServerInfo(string serverName)
        {
            ServerName = serverName;
            Timeout = 15;
        }

        public string ServerName { get; set; }

        /// <summary>Connect timeout in seconds.</summary>
        public int Timeout { get; set; }

        public override string ToString()
        {
            return ServerName;
        }
    }
}
