using System.Drawing;
using System.Globalization;

namespace GmailNotifierPro.Properties
{
    /// <summary>The strings kept in the program's image resource file (GmailNotifierPro.Properties.Resources).</summary>
    internal static class Resources
    {
        internal static string GetString(string name, CultureInfo culture)
        {
            return ImageResources.GetResourceManager().GetString(name, culture);
        }

        internal static Bitmap Account
        {
            get { return (Bitmap)ImageResources.GetResourceManager().GetObject("Account", ImageResources.GetResourceCulture()); }
        }
    }

    internal static class Res
    {
        /// <summary>The culture the resource strings are read in.</summary>
        internal static CultureInfo Ids
        {
            get { return ImageResources.GetResourceCulture(); }
        }
    }
}
