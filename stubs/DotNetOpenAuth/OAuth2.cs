// Stand-in for DotNetOpenAuth.OAuth2: the authorization server's description and the OAuth 2 token state a client holds.
using System;

namespace DotNetOpenAuth.OAuth2
{
    public class AuthorizationServerDescription
    {
        public Uri TokenEndpoint { get; set; }
    }

    public interface IAuthorizationState
    {
        Uri Callback { get; set; }
        string AccessToken { get; set; }
        string RefreshToken { get; set; }
        DateTime? AccessTokenExpirationUtc { get; set; }
        DateTime? AccessTokenIssueDateUtc { get; set; }
    }

    public class AuthorizationState : IAuthorizationState
    {
        public Uri Callback { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public DateTime? AccessTokenExpirationUtc { get; set; }
        public DateTime? AccessTokenIssueDateUtc { get; set; }
    }
}
