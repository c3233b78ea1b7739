// Stand-in for the Facebook C# SDK's exceptions: a Graph OAuth error, and a network failure without a Graph answer.
using System;
using System.Net;

namespace Facebook
{
    public class FacebookOAuthException : Exception
    {
        public FacebookOAuthException(string message, int errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; private set; }
    }

    public class WebExceptionWrapper : Exception
    {
        public WebExceptionWrapper(WebException webException)
            : base(webException.Message, webException)
        {
            ActualWebException = webException;
        }

        public WebException ActualWebException { get; private set; }
    }
}
