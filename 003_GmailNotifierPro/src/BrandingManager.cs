/*
 * Supplies the application's name, company, support link, icon and images, and replaces them with
 * values from a branding plugin when one is loaded and accepted. LoadBrandingProvider stores the
 * instance in a static field, takes the first IBrandingProvider plugin found, and checks its file
 * with IsSignatureTrusted. That check needs an Authenticode signature, a signer subject containing
 * an expected text, and a certificate chain that builds at the signing time. Only then is the
 * provider kept and branding enabled according to the provider's own IsActive answer. The static
 * getters read the shared instance, so until loading succeeds they return the built-in fallbacks.
 */
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using Mono.Security.Authenticode;
using GmailNotifierPro.BrandingInterface;

internal sealed class BrandingManager
{
    private GmailNotifierPro.BrandingInterface.IBrandingProvider provider = null;
	private static BrandingManager instance;
	/// <summary>
	/// Stays false unless a provider passed the signature check and reported itself active. Every
	/// static getter tests this flag before touching the provider, so a null provider is never
	/// called while the flag is false.
	/// </summary>
	private bool brandingEnabled = false;

	public bool IsBrandingEnabled()
	{
		return this.brandingEnabled;
	}

	public void SetBrandingEnabled(bool enabled)
	{
		this.brandingEnabled = enabled;
	}

	public void LoadBrandingProvider()
	{
		try
		{
			// The instance is assigned before plugin loading so the static getters can reach it
			// even if loading throws. The flag stays false in that case, so the getters keep
			// returning fallbacks.
			BrandingManager.instance = this;
			var list = PathHelper.LoadPlugins<IBrandingProvider>(StringDecoder.Decode(-870389672));
			if(list.Count > 0)
			{
				// Only the first plugin returned is examined. If its file fails the check, it is
				// logged and branding stays disabled, and no later plugin is tried.
				if(this.IsSignatureTrusted(list[0].GetName()))
				{
					this.provider = list[0].GetValue();
					BelroRia.Logger.LogMessage(StringDecoder.Decode(-870389634));
					this.SetBrandingEnabled(this.provider.IsActive());
					BelroRia.Logger.LogMessage(StringDecoder.Decode(-870389612));
				}
				else
				{
					BelroRia.Logger.LogMessage(StringDecoder.Decode(-870389619));
				}
			}
		}
		catch(Exception ex)
		{
			BelroRia.Logger.LogException(ex, true, null);
		}
	}

	private bool IsSignatureTrusted(string path)
	{
		bool result = false;
		AuthenticodeDeformatter authenticodeDeformatter = new AuthenticodeDeformatter(path);
		// A Reason of 0 is the only accepted outcome. A missing certificate or subject name also
		// leaves the result false, and the chain is built only after the subject text matches.
		if(authenticodeDeformatter.Reason == 0 && authenticodeDeformatter.SigningCertificate != null && authenticodeDeformatter.SigningCertificate.SubjectName != null)
		{
			string subjectName = authenticodeDeformatter.SigningCertificate.SubjectName;
			if(subjectName.Contains(StringDecoder.Decode(-870389586)) && BrandingManager.IsChainValid(authenticodeDeformatter.SigningCertificate.RawData, authenticodeDeformatter.Timestamp))
			{
				result = true;
			}
		}
		return result;
	}

	private static bool IsChainValid(byte[] rawCertificate, DateTime timestamp)
	{
		var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(rawCertificate);
		var chain = new System.Security.Cryptography.X509Certificates.X509Chain();
		// Revocation status that cannot be determined is ignored for both the end certificate and
		// the authorities, so an offline machine does not fail the chain for that reason alone.
		chain.ChainPolicy.VerificationFlags = System.Security.Cryptography.X509Certificates.X509VerificationFlags.IgnoreEndRevocationUnknown | System.Security.Cryptography.X509Certificates.X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown;
		// MinValue means no timestamp was found, so the chain is judged at the current time.
		// Otherwise it is judged as of the signing moment, which lets a certificate that expired
		// later still build.
		if(timestamp != DateTime.MinValue)
		{
			chain.ChainPolicy.VerificationTime = timestamp;
		}
		return chain.Build(certificate);
	}

	private static string GetString(BrandingStrings key, string fallback)
	{
		// A null from the provider, or no enabled provider, yields the caller's fallback. GetIcon
		// and GetImage below follow the same pattern.
		string text = null;
		if(BrandingManager.instance != null && BrandingManager.instance.IsBrandingEnabled())
		{
			text = BrandingManager.instance.provider.GetString(key);
		}
		if(text == null)
		{
			text = fallback;
		}
		return text;
	}

	private static Icon GetIcon(BrandingIcons key, Icon fallback)
	{
		Icon icon = null;
		if(BrandingManager.instance != null && BrandingManager.instance.IsBrandingEnabled())
		{
			icon = BrandingManager.instance.provider.GetIcon(key);
		}
		if(icon == null)
		{
			icon = fallback;
		}
		return icon;
	}

	private static Image GetImage(BrandingImages key, Image fallback)
	{
		Image image = null;
		if(BrandingManager.instance != null && BrandingManager.instance.IsBrandingEnabled())
		{
			image = BrandingManager.instance.provider.GetImage(key);
		}
		if(image == null)
		{
			image = fallback;
		}
		return image;
	}

	public static string GetAppName()
	{
		return BrandingManager.GetString(BrandingStrings.AppName, StringDecoder.Decode(-870389557));
	}

	public static string GetCompanyName()
	{
		return BrandingManager.GetString(BrandingStrings.CompanyName, StringDecoder.Decode(-870389536));
	}

	public static string GetSupportUrl()
	{
		return BrandingManager.GetString(BrandingStrings.SupportUrl, StringDecoder.Decode(-870389497));
	}

	public static Icon GetAppIcon()
	{
		return BrandingManager.GetIcon(BrandingIcons.General, ImageResources.ResourceIcon007());
	}

	public static Image GetLogoImage()
	{
		return BrandingManager.GetImage(BrandingImages.Logo, ImageResources.ResourceBitmap006());
	}

	public static Image GetIconImage()
	{
		return BrandingManager.GetImage(BrandingImages.Icon, ImageResources.ResourceBitmap005());
	}
}
