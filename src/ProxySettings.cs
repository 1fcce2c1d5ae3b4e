/*
 * Proxy host, port and credentials, all kept as strings.
 */
namespace Tool.MainForm
{
    class ProxySettings
    {
        public string Host { get; set; }

        public string Port { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
