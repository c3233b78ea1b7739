/*
 * Turns the proxy part of the global configuration into proxy objects for two stacks: a
 * System.Net.WebProxy and a Rebex.Net.Proxy. Both read the same ProxySettings fields, but only the
 * Rebex path falls back to the system proxy when no explicit proxy is set.
 */
using System;
using static GmailNotifierPro.GNconfig;

internal sealed class ProxyHelper {
    #region Methods

    public static System.Net.WebProxy CreateProxy() {
        // Stays null unless UseProxy is set, so callers get null when there is no explicit proxy.
        System.Net.WebProxy proxy = null;
        if (ProxySettings.UseProxy) {
            System.Net.ICredentials credentials = null;
            if (ProxySettings.UseAuthentication) {
                string domain = null;
                // An empty domain is passed as null, so the credential gets no domain rather than
                // an empty one.
                if (!String.IsNullOrEmpty(ProxySettings.Domain)) {
                    domain = ProxySettings.Domain;
                }
                credentials = new System.Net.NetworkCredential(ProxySettings.Username, ProxySettings.Password, domain);
            }
            proxy = new System.Net.WebProxy(ProxySettings.Address + ":" + ProxySettings.Port, true, null, credentials);
        }
        return proxy;
    }

    /// <summary>
    /// Fills in the caller's Rebex proxy in place; when neither UseProxy nor EnforceWindowsSettings
    /// is set, it is left unchanged.
    /// </summary>
    public static void ApplyProxySettings(ref Rebex.Net.Proxy proxy) {
        if (ProxySettings.UseProxy) {
            proxy.ProxyType = Rebex.Net.ProxyType.Http11;
            proxy.Host = ProxySettings.Address;

            // An empty port leaves the proxy's existing port; a non-numeric one makes
            // Convert.ToInt32 throw a FormatException.
            if (!String.IsNullOrEmpty(ProxySettings.Port)) {
                proxy.Port = Convert.ToInt32(ProxySettings.Port);
            }

            if (ProxySettings.UseAuthentication) {
                string domain = null;
                if (!String.IsNullOrEmpty(ProxySettings.Domain)) {
                    domain = ProxySettings.Domain;
                }

                proxy.Domain = domain;
                proxy.UserName = ProxySettings.Username;
                proxy.Password = ProxySettings.Password;
            }
        }
        else if (ProxySettings.EnforceWindowsSettings) {
            // The system proxy is asked about a fixed HTTPS address; GetProxy returns that same
            // URI when no proxy applies, so only a different URI is copied in, as an HTTP 1.1
            // proxy without credentials.
            Uri fw_uri = new Uri("https://gmailnotifier.pro");
            System.Net.WebRequest req = System.Net.WebRequest.Create(fw_uri);
            if (req.Proxy != null) {
                Uri proxy_uri = req.Proxy.GetProxy(fw_uri);
                if (!fw_uri.Equals(proxy_uri)) {
                    proxy.ProxyType = Rebex.Net.ProxyType.Http11;
                    proxy.Host = proxy_uri.Host;
                    proxy.Port = proxy_uri.Port;
                }
            }                
        }
    }

    #endregion Methods
}
