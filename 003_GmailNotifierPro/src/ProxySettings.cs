using System;

namespace GmailNotifierPro
{
    /// <summary>
    /// Proxy server accessibility settings for HTTP networking.
    /// Define application behavior when using a proxy.
    /// </summary>
    [Serializable]
    public class ProxySettings
    {
        /// <summary>
        /// Public parameterless constructor lets XmlSerializer create the instance. Every string
        /// starts null, both booleans start false, and Port is kept as text with no numeric check
        /// here.
        /// </summary>
        public ProxySettings()
        {
        }

        /// <summary>
        /// HTTP settings property containing a boolean value that determines whether
        /// a proxy is used to access the Internet.
        /// </summary>
        public bool UseProxy { get;  set; }

        /// <summary>
        /// HTTP settings property indicating the address of the proxy server.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// HTTP settings property indicating the port on the proxy server to
        /// which connect to.
        /// </summary>
        public string Port { get; set; }

        /// <summary>
        /// HTTP settings property indicating proxy use authentication.
        /// </summary>
        public bool UseAuthentication { get; set; }

        /// <summary>
        /// HTTP settings property containing the username that is used to
        /// authenticate against the proxy server.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// HTTP settings property containing the password that is used to
        /// authenticate against the proxy server.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Domain for windows authentication.
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Defaults to false like the other flags, and this class attaches no behavior to it.
        /// </summary>
        public bool EnforceWindowsSettings { get; set; }

    }
}
