/*
 * Stores the visibility, position, size, horizontal alignment and font of one text element in a
 * form that can be serialized. The font is saved as an invariant-culture string made by the Font
 * type converter, and the Font property converts to and from that string on every access.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using System.ComponentModel;

namespace GmailNotifierPro
{
    [Serializable]
    public class TextLayoutSettings
    {
        public bool Visible = true;
        public Point Location;
        public Size Size;
        public StringAlignment Alignment;   // Horizontal alignment
        public String FontString;

        /// <summary>
        /// Default constructor for XML serialization.
        /// </summary>
        public TextLayoutSettings()
        {
        }

        /// <summary>
        /// Convenience constructor.
        /// </summary>
        public TextLayoutSettings(bool visible, Point location, Size size, Font font, StringAlignment alignment = StringAlignment.Near)
        {
            this.Visible = visible;
            this.Location = location;
            this.Size = size;
            this.Font = font;
            Alignment = alignment;
        }

        /// <summary>
        /// Left out of the XML, so only FontString is written, and each get parses a new Font from
        /// that string.
        /// </summary>
        [XmlIgnore]
        public Font Font
        {
            get
            {
                TypeConverter f = TypeDescriptor.GetConverter(typeof(Font));
                return (Font)f.ConvertFromInvariantString(FontString);
            }
            set
            {
                TypeConverter f = TypeDescriptor.GetConverter(typeof(Font));
                FontString = f.ConvertToInvariantString(value);
            }
        }

        public TextLayoutSettings Clone()
        {
            TextLayoutSettings tlv = new TextLayoutSettings();
            // Assigning through Font converts the value back to a string, so the copy gets the
            // same FontString.
            tlv.Font = Font;
            tlv.Location = Location;
            tlv.Size = Size;
            tlv.Visible = Visible;
            tlv.Alignment = Alignment;
            return tlv;
        }
    }
}
