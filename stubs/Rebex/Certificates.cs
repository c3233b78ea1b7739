// Stand-in for Rebex.Security.Certificates: the normal certificate check (trusted chain, matching host name).
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Rebex.Security.Certificates
{
    internal static class CertificateChain
    {
        internal static bool IsValid(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }
}
