// Stand-in for Rebex.Net NetworkSession, Proxy and TlsParameters: hands on to MailKit's MailService.
using System;
using System.Net;
using System.Net.Security;
using MailKit;
using MailKit.Net.Proxy;
using MailKit.Security;
using Rebex.Security.Certificates;

namespace Rebex.Net
{
    public abstract class NetworkSession : IDisposable
    {
        private readonly Proxy proxy = new Proxy();

        internal MailService Service { get; private set; }

        public FileLogWriter LogWriter { get; set; }

        public Proxy Proxy
        {
            get { return proxy; }
        }

        internal abstract MailService CreateService(IProtocolLogger logger);

        internal void Open(string host, int port, TlsParameters parameters, SecureSocketOptions options)
        {
            if (Service != null)
            {
                Service.Dispose();
            }
            Service = CreateService(LogWriter != null ? LogWriter.CreateLogger() : new NullProtocolLogger());
            if (parameters != null && parameters.CertificateVerifier != null)
            {
                Service.ServerCertificateValidationCallback = parameters.CertificateVerifier.Callback;
            }
            if (!string.IsNullOrEmpty(proxy.Host))
            {
                NetworkCredential credentials = proxy.UserName == null ? null : new NetworkCredential(proxy.UserName, proxy.Password, proxy.Domain);
                Service.ProxyClient = new HttpProxyClient(proxy.Host, proxy.Port, credentials);
            }
            Service.Connect(host, port, options);
        }

        internal static SecureSocketOptions ToOptions(int security)
        {
            return security == 2 ? SecureSocketOptions.SslOnConnect : security == 1 ? SecureSocketOptions.StartTls : SecureSocketOptions.None;
        }

        public void Login(string userName, string password)
        {
            Service.Authenticate(userName, password);
        }

        public void CheckConnectionState()
        {
            if (Service == null || !Service.IsConnected)
            {
                throw new InvalidOperationException("Not connected.");
            }
            Service.NoOp();
        }

        public void Disconnect()
        {
            if (Service != null && Service.IsConnected)
            {
                Service.Disconnect(true);
            }
        }

        public void Dispose()
        {
            if (Service != null)
            {
                Service.Dispose();
            }
        }
    }

    public enum ProxyType
    {
        Http11
    }

    public class Proxy
    {
        public ProxyType ProxyType { get; set; }
        public string Host { get; set; }
        public int Port { get; set; }
        public string Domain { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }

    public class TlsParameters
    {
        public CertificateVerifier CertificateVerifier { get; set; }
    }

    public class CertificateVerifier
    {
        public static readonly CertificateVerifier Default = new CertificateVerifier(CertificateChain.IsValid);

        private CertificateVerifier(RemoteCertificateValidationCallback callback)
        {
            Callback = callback;
        }

        internal RemoteCertificateValidationCallback Callback { get; private set; }
    }
}
