// The composer's smiley images (resource set "Composer"; blank placeholders until the art exists).
using System.Drawing;
using System.Resources;

namespace GmailNotifierPro.Images
{
    internal static class Composer
    {
        private static readonly ResourceManager resources = new ResourceManager("Composer", typeof(Composer).Assembly);

        private static Image Get(string name)
        {
            return (Image)resources.GetObject(name);
        }

        internal static Image smiley { get { return Get("smiley"); } }
        internal static Image smiley_angel { get { return Get("smiley_angel"); } }
        internal static Image smiley_confuse { get { return Get("smiley_confuse"); } }
        internal static Image smiley_cool { get { return Get("smiley_cool"); } }
        internal static Image smiley_cry { get { return Get("smiley_cry"); } }
        internal static Image smiley_eek { get { return Get("smiley_eek"); } }
        internal static Image smiley_evil { get { return Get("smiley_evil"); } }
        internal static Image smiley_glass { get { return Get("smiley_glass"); } }
        internal static Image smiley_grin { get { return Get("smiley_grin"); } }
        internal static Image smiley_grumpy { get { return Get("smiley_grumpy"); } }
        internal static Image smiley_kiss { get { return Get("smiley_kiss"); } }
        internal static Image smiley_lol { get { return Get("smiley_lol"); } }
        internal static Image smiley_mad { get { return Get("smiley_mad"); } }
        internal static Image smiley_money { get { return Get("smiley_money"); } }
        internal static Image smiley_mr_green { get { return Get("smiley_mr_green"); } }
        internal static Image smiley_nerd { get { return Get("smiley_nerd"); } }
        internal static Image smiley_neutral { get { return Get("smiley_neutral"); } }
        internal static Image smiley_razz { get { return Get("smiley_razz"); } }
        internal static Image smiley_red { get { return Get("smiley_red"); } }
        internal static Image smiley_roll { get { return Get("smiley_roll"); } }
        internal static Image smiley_sad { get { return Get("smiley_sad"); } }
        internal static Image smiley_shock { get { return Get("smiley_shock"); } }
        internal static Image smiley_sleep { get { return Get("smiley_sleep"); } }
        internal static Image smiley_surprise { get { return Get("smiley_surprise"); } }
        internal static Image smiley_twist { get { return Get("smiley_twist"); } }
        internal static Image smiley_upset { get { return Get("smiley_upset"); } }
        internal static Image smiley_wink { get { return Get("smiley_wink"); } }
        internal static Image smiley_yell { get { return Get("smiley_yell"); } }
    }
}
