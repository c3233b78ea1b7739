// Stand-in for the Facebook C# SDK's FacebookOAuthResult: what an OAuth login redirect carried.
using System;

namespace Facebook
{
    public class FacebookOAuthResult
    {
        internal FacebookOAuthResult(bool isSuccess, string accessToken, DateTime expires, string errorDescription)
        {
            IsSuccess = isSuccess;
            AccessToken = accessToken;
            Expires = expires;
            ErrorDescription = errorDescription;
        }

        public bool IsSuccess { get; private set; }
        public string AccessToken { get; private set; }
        public DateTime Expires { get; private set; }
        public string ErrorDescription { get; private set; }
    }
}
