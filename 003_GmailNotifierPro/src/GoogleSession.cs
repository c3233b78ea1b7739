/*
 * Signs a Google account in with two HTTP POSTs and turns the result into a browser address.
 * TryLogin must run and succeed first on the same instance. It stores a cookie name, chosen from
 * the account's type, and the second response in fields. BuildRedirectUrl then formats those
 * fields into a decoded template together with the URL-encoded target address.
 */
using System;
using BelroRia;
using GmailNotifierPro;

internal sealed class GoogleSession
{
    string responseCookies;
    string cookiename;

    public GoogleSession()
    {

    }

    private string CookieName(PasswordAccount account) 
    {
        // The type tests run in order and the first match wins; any other account type keeps "GX".
        string cookie = "GX";
        if (account is CalAccount) 
        {
            cookie = "CAL";
        }
        else if (account is ReaderAccount)             {
            cookie = "GR";
        }
        else if (account is DocsAccount)
        {
            cookie = "NID";
        }
        else if (account is GPlusAccount)
        {
            cookie = "ACCOUNT_CHOOSER";
        }
        return cookie;
    }
    
    public bool TryLogin(PasswordAccount account, bool debug, out ConnectionStatus loginException)
    {
        bool success = false;
        string responseFromServer = null;
        loginException = new ConnectionStatus();
        try
        {
            HttpRequestHelper httpRequest = new HttpRequestHelper();
            
            cookiename = CookieName(account);

           
            // Both values are URL-encoded, so characters such as '&' or '=' in the password cannot
            // split the form fields.
            string postData = string.Format(@"Email={0}&Passwd={1}", System.Web.HttpUtility.UrlEncode(account.User), System.Web.HttpUtility.UrlEncode(account.PlainPassword));
            responseFromServer = httpRequest.PerformPost("https://www.google.com/accounts/ClientLogin", postData, ProxyHelper.CreateProxy(), null,null,true,false, null);
            if (responseFromServer != null)
            {
                responseFromServer = responseFromServer.TrimEnd('\n');
                // Debug logging writes only lengths, never the posted credentials or the response
                // text.
                if (debug)
                {
                    Logger.LogInfo("ProtocolController::request 1 POST length " + postData.Length);
                    Logger.LogInfoI("***************RESPONSE 1 ***************" + responseFromServer.Length + "***************");
                }
                // The reply is read as key=value lines. Splitting on both '\n' and '=' turns
                // "SID=a\nLSID=b\nAuth=c" into [SID, a, LSID, b, Auth, c], so indexes 1 and 3 give
                // sid "a" and lsid "b". A value containing '=' shifts these indexes. A reply with
                // fewer than four parts throws, which ends in the general catch as UnknownError.
                string[] parms = responseFromServer.Split(new char[]{'\n','='});
                string sid = parms[1];
                string lsid = parms[3];
                postData = string.Format("sidt={0}&lsidt={1}", sid, lsid);

                this.responseCookies = httpRequest.PerformPost("https://mail.google.com/mail/?ui=html&zy=n", postData, ProxyHelper.CreateProxy(), null, null, false, false, null);

                if (debug)
                {
                    Logger.LogInfoI("***************REQUEST 2 POST***************" + postData.Length + "***************");
                }
                this.responseCookies = this.responseCookies.TrimEnd(new char[] { '\n' });
                if (debug)
                {
                    Logger.LogInfoI("***************RESPONSE 2 ***************" + this.responseCookies.Length + "***************");
                }

                // Success only means the second reply is non-empty; its text is kept unchanged for
                // BuildRedirectUrl.
                success = (this.responseCookies.Length > 0);
                if (success)
                {
                    // When the first reply is null, loginException is never set and stays as
                    // constructed, with false returned.
                    loginException.Set(AuthResult.NoError, null);
                } 
            }
            else
            { Logger.LogError("No response to Urlogin"); }

        }
        catch (System.Net.WebException ex)
        {
            Logger.LogException(ex, false, "ProtocolController::Login - " + account.ToString());

            // A 403 reply is reported as Forbidden. Every other WebException, including one with
            // no response, is reported as NetworkError.
            if (ex.Response is System.Net.HttpWebResponse
                && (ex.Response as System.Net.HttpWebResponse).StatusCode == System.Net.HttpStatusCode.Forbidden)
            {
                loginException.Set(AuthResult.Forbidden, ex.Message);
            }
            else
            {
                loginException.Set(AuthResult.NetworkError, ex.Message);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "ProtocolController::Login - " + account.ToString());

            if (responseFromServer != null)
            {
                Logger.LogError("***************RESPONSE 1 ***************" + responseFromServer.Length + "***************");
            }
            loginException.Set(AuthResult.UnknownError, ex.Message);
        }
        
        return success;
    }
    
    public string BuildRedirectUrl(string url)
    {
        // Uses both fields set by a successful TryLogin; on a fresh instance they are still null.
        string vurl = string.Format(StringDecoder.Decode(-870387915), responseCookies, cookiename, System.Web.HttpUtility.UrlEncode(url), StringDecoder.Decode(-870387818));
        return vurl;
    }
}
