using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    /// <summary>
    /// Serializable <see cref="Dictionary"/> class.
    /// </summary>
    /// <typeparam name="TKey"><see cref="Dictionary.Key"/> type.</typeparam>
    /// <typeparam name="TValue"><see cref="Dictionary.Value"/> type.</typeparam>
    /// <remarks>This class is serializable (unlike <see cref="Dictionary"/> itself.</remarks>
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public SerializableDictionary()
        { }

        /// <summary>
        /// Creates XML schema for serialized dictionary. Schema generation is leaved to
        /// <see cref="XmlSerializer"/> and this method is not intended to be called
        /// manually.
        /// </summary>
        /// <returns>null with this implementation.</returns>
        public XmlSchema GetSchema()
        {
            // Null is the expected return for IXmlSerializable.GetSchema.
            return null;
        }

        /// <summary>
        /// Reads serialized <see cref="Dictionary"/>.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // New serializers are built on each call. Key and value element names follow the
            // defaults for TKey and TValue.
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // IsEmptyElement must be read before Read(). A self-closing wrapper has no end tag to
            // consume afterwards.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            // Each entry must be item, then key, then value in that order; any other layout throws
            // XmlException.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");

                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Add throws ArgumentException on a duplicate key, so a file with repeated keys
                // fails to load.
                this.Add(key, value);

                reader.ReadEndElement();
                // Skips whitespace so the EndElement check sees the next real node.
                reader.MoveToContent();
            }
            // Consumes the wrapper's end tag so the caller's reader continues after the
            // dictionary.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Serializes <see cref="Dictionary"/>.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // The caller writes the wrapper element, so only item entries are written here, in
            // Keys enumeration order.
            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");

                writer.WriteStartElement("key");
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement("value");
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
    }
}
