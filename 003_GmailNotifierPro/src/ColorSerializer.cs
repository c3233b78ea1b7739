using System;
using System.Drawing;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    /// <summary>
    /// Xml serializable version of *System.Drawing.Color*.
    /// </summary>
    [Serializable]
    public class SColor
    {
        /// <summary>
        /// Gets or sets the color as *System.Drawing.Color*.
        /// </summary>
        [XmlIgnore]
        public Color Color
        {
            // Color.FromArgb throws ArgumentException if any stored component is outside 0–255, so
            // hand-edited XML values must stay in that range.
            get { return Color.FromArgb(this.Alpha, this.Red, this.Green, this.Blue); }
            set
            {
                // Only the four ARGB numbers are stored, because the Color itself is XmlIgnore. A
                // named color comes back as a plain ARGB color after a round trip.
                this.Alpha = value.A;
                this.Red = value.R;
                this.Green = value.G;
                this.Blue = value.B;
            }
        }

        /// <summary>
        /// Color component in ARGB format.
        /// </summary>
        [XmlElement("r")]
        public int Red;

        /// <summary>
        /// Color component in ARGB format.
        /// </summary>
        [XmlElement("g")]
        public int Green;

        /// <summary>
        /// Color component in ARGB format.
        /// </summary>
        [XmlElement("b")]
        public int Blue;

        /// <summary>
        /// *Alpha blending* color component.
        /// </summary>
        [XmlElement("a")]
        public int Alpha = 255;

        /// <summary>
        /// Initializes a new istance of *SColor* class.
        /// </summary>
        public SColor()
        {
            // Parameterless constructor is required by XmlSerializer. Alpha keeps its initializer
            // value of 255 when the "a" element is absent.
            ;
        }

        /// <summary>
        /// Creates a new instance of *SColor* class from given ARGB values.
        /// Alpha color component is set to 255 by default.
        /// </summary>
        /// <param name="r">Red color component.</param>
        /// <param name="g">Green color component.</param>
        /// <param name="b">Blue color component.</param>
        /// <returns>A new *SColor* class with given color values.</returns>
        public static SColor FromArgb(int r, int g, int b)
        {
            SColor sc = new SColor();
            // Routing through Color validates r, g and b here, so out-of-range input throws at
            // creation rather than on a later read.
            sc.Color = Color.FromArgb(255, r, g, b);
            return sc;
        }

        /// <summary>
        /// Creates a new instance of *Color* class from given *ARGB* values.
        /// </summary>
        /// <param name="a">Alpha color component.</param>
        /// <param name="r">Red color component.</param>
        /// <param name="g">Green color component.</param>
        /// <param name="b">Blue color component.</param>
        /// <returns>A new *Color* class with given color values.</returns>
        public static SColor FromArgb(int a, int r, int g, int b)
        {
            SColor sc = new SColor();
            // Example: FromArgb(128, 255, 0, 0) stores Alpha 128, Red 255, Green 0, Blue 0.
            sc.Color = Color.FromArgb(a, r, g, b);
            return sc;
        }
    }
}
