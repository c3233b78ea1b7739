// The interface a branding DLL (*.Branding.dll) implements, and the keys BrandingManager asks it for.
using System.Drawing;

namespace GmailNotifierPro.BrandingInterface
{
    public enum BrandingStrings
    {
        AppName,
        CompanyName,
        SupportUrl
    }

    public enum BrandingIcons
    {
        General
    }

    public enum BrandingImages
    {
        Logo,
        Icon
    }

    // Answers null for anything it does not brand; BrandingManager then uses the program's own.
    public interface IBrandingProvider
    {
        bool IsActive();
        string GetString(BrandingStrings key);
        Icon GetIcon(BrandingIcons key);
        Image GetImage(BrandingImages key);
    }
}
