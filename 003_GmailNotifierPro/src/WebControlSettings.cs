using System;
using System.Xml.Serialization;


namespace GmailNotifierPro
{
    /// <summary>
    /// Settings related to rendering web content.
    /// </summary>
    [Serializable]
    public class WebControlSettings
    {
        public bool LeftToRight = true;
        public bool CustomFont;
        public String FontName = "Arial";
        public Int32 FontSize = 12;
        /// <summary>
        /// Three-argument FromArgb sets alpha to 255, so the default is opaque black.
        /// </summary>
        public SColor FontColor = SColor.FromArgb(0, 0, 0);

        /// <summary>
        /// Default constructor for XML serialization.
        /// </summary>
        public WebControlSettings()
        { }
    }
}
