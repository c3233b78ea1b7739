/*
 * Builds configured EWS ExchangeService clients for an ExchangeAccount and maps their request
 * failures to AuthResult values. Constructing the factory installs a certificate validation
 * callback on ServicePointManager, which is process-wide, so it governs every HTTPS request made
 * through that class and not just Exchange calls. CreateExchangeService picks the credentials,
 * then either runs autodiscover from the account's User or uses the account's EWS URL.
 * ClassifyError expects exceptions thrown by such a client.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Exchange.WebServices.Data;
using GmailNotifierPro;

// ExchangeServiceFactory
internal sealed class ExchangeServiceFactory
{
	private static RemoteCertificateValidationCallback _certificateCallback;

	public ExchangeServiceFactory()
	{
		// The delegate is created once and cached in a static field; later instances reassign the
		// same delegate.
		if (_certificateCallback == null)
		{
			_certificateCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
		}
		ServicePointManager.ServerCertificateValidationCallback = _certificateCallback;
	}

	public ExchangeService CreateExchangeService(ExchangeAccount account)
	{
		ExchangeService service = new ExchangeService(account.ExchangeServerSettings.ExchangeVersion);
		// Timeout is in milliseconds, so requests give up after 15 seconds.
		service.Timeout = 15000;
		if (!string.IsNullOrEmpty(account.ExchangeServerSettings.Domain))
		{
			service.Credentials = new NetworkCredential(account.ExchangeServerSettings.Username, account.ExchangeServerSettings.PlainPassword, account.ExchangeServerSettings.Domain);
		}
		else
		{
			service.Credentials = new NetworkCredential(account.ExchangeServerSettings.Username, account.ExchangeServerSettings.PlainPassword);
		}
		if (account.ExchangeServerSettings.AutoDiscover)
		{
			// Autodiscover makes network calls here, so this method can throw before it returns a
			// service.
			service.AutodiscoverUrl(account.User, ValidateRedirectionUrl);
		}
		else
		{
			service.Url = new Uri(account.GetEffectiveEwsUrl());
		}
		return service;
	}

	public AuthResult ClassifyError(Exception exception)
	{
		AuthResult result = AuthResult.Error;
		// For example, an HTTP error reply such as 401 gives ProtocolError and so
		// InvalidCredentials, while a timeout or an unresolved host gives ConnectionError. Any
		// other exception stays Error.
		if (exception is ServiceRequestException && exception.InnerException is WebException)
		{
			WebException webException = (WebException)exception.InnerException;
			if (webException.Status == WebExceptionStatus.ProtocolError)
			{
				result = AuthResult.InvalidCredentials;
			}
			else
			{
				result = AuthResult.ConnectionError;
			}
		}
		return result;
	}

	private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
	{
		// Accepts a server certificate only when the platform's chain and name checks reported no
		// errors.
		return sslPolicyErrors == SslPolicyErrors.None;
	}

	private static bool ValidateRedirectionUrl(string redirectionUrl)
	{
		Uri redirectionUri;
		// Autodiscover follows a redirect only to an absolute https URL; http or relative targets
		// are refused.
		return Uri.TryCreate(redirectionUrl, UriKind.Absolute, out redirectionUri)
			&& string.Equals(redirectionUri.Scheme, Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase);
	}
}
