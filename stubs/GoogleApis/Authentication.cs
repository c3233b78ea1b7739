// Stand-in for the old beta Google.Apis.Authentication (OAuth2): bearer-token authenticator and the installed-app client that exchanges and refreshes tokens at accounts.google.com.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using DotNetOpenAuth.OAuth2;
using Google.Apis.Authentication.OAuth2.DotNetOpenAuth;
using Newtonsoft.Json.Linq;

namespace Google.Apis.Authentication
{
    public interface IAuthenticator
    {
        void ApplyAuthenticationToRequest(HttpWebRequest request);
    }
}

namespace Google.Apis.Authentication.OAuth2
{
    public static class GoogleAuthenticationServer
    {
        public static readonly AuthorizationServerDescription Description = new AuthorizationServerDescription
        {
            TokenEndpoint = new Uri("https://accounts.google.com/o/oauth2/token")
        };
    }

    public class OAuth2Authenticator<TClient> : IAuthenticator where TClient : NativeApplicationClient
    {
        private readonly TClient client;
        private readonly Func<TClient, IAuthorizationState> authProvider;

        public OAuth2Authenticator(TClient client, Func<TClient, IAuthorizationState> authProvider)
        {
            this.client = client;
            this.authProvider = authProvider;
        }

        public IAuthorizationState State { get; private set; }

        public void LoadAccessToken()
        {
            State = authProvider(client);
        }

        public void ApplyAuthenticationToRequest(HttpWebRequest request)
        {
            if (State == null)
            {
                LoadAccessToken();
            }
            bool expired = string.IsNullOrEmpty(State.AccessToken)
                || (State.AccessTokenExpirationUtc.HasValue && State.AccessTokenExpirationUtc.Value <= DateTime.UtcNow);
            if (expired && !string.IsNullOrEmpty(State.RefreshToken))
            {
                client.RefreshAuthorization(State);
            }
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + State.AccessToken;
        }
    }
}

namespace Google.Apis.Authentication.OAuth2.DotNetOpenAuth
{
    public class NativeApplicationClient
    {
        private const string OutOfBandCallback = "urn:ietf:wg:oauth:2.0:oob";

        public NativeApplicationClient(AuthorizationServerDescription serverDescription)
        {
            AuthorizationServer = serverDescription;
        }

        public AuthorizationServerDescription AuthorizationServer { get; private set; }
        public string ClientIdentifier { get; set; }
        public string ClientSecret { get; set; }

        public IAuthorizationState ProcessUserAuthorization(string authCode, IAuthorizationState state)
        {
            state = state ?? new AuthorizationState();
            RequestToken(state, "grant_type=authorization_code&code=" + HttpUtility.UrlEncode(authCode)
                + "&redirect_uri=" + HttpUtility.UrlEncode(state.Callback != null ? state.Callback.AbsoluteUri : OutOfBandCallback));
            return state;
        }

        public bool RefreshAuthorization(IAuthorizationState state)
        {
            RequestToken(state, "grant_type=refresh_token&refresh_token=" + HttpUtility.UrlEncode(state.RefreshToken));
            return true;
        }

        private void RequestToken(IAuthorizationState state, string grant)
        {
            byte[] body = Encoding.UTF8.GetBytes(grant + "&client_id=" + HttpUtility.UrlEncode(ClientIdentifier)
                + "&client_secret=" + HttpUtility.UrlEncode(ClientSecret));
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(AuthorizationServer.TokenEndpoint);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }
            JObject answer;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                answer = JObject.Parse(reader.ReadToEnd());
            }
            state.AccessToken = (string)answer["access_token"];
            state.RefreshToken = (string)answer["refresh_token"] ?? state.RefreshToken;
            state.AccessTokenIssueDateUtc = DateTime.UtcNow;
            int? expiresIn = (int?)answer["expires_in"];
            state.AccessTokenExpirationUtc = expiresIn.HasValue ? DateTime.UtcNow.AddSeconds(expiresIn.Value) : (DateTime?)null;
        }
    }
}
