using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace BelroRia
{
    public static class XmlHelper
    {
        public static bool SerializeToFile(Type type, object value, string fileName)
        {
            try
            {
                using (XmlWriter writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
                {
                    new XmlSerializer(type).Serialize(writer, value);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, fileName);
                return false;
            }
        }

        public static object DeserializeFromFile(Type type, string fileName)
        {
            try
            {
                using (XmlTextReader reader = new XmlTextReader(fileName))
                {
                    reader.XmlResolver = null;
                    return new XmlSerializer(type).Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, fileName);
                return null;
            }
        }

        /// <summary>Text of the first element named tag below element, or null.</summary>
        public static string GetXmlTagText(XmlElement element, string tag)
        {
            XmlNodeList nodes = element.GetElementsByTagName(tag);
            return nodes.Count > 0 ? nodes[0].InnerText : null;
        }

        public static string GetXmlAttribute(XmlElement element, string attribute)
        {
            return element.HasAttribute(attribute) ? element.GetAttribute(attribute) : null;
        }

        /// <summary>Attribute of the first element named tag below element, or null.</summary>
        public static string GetXmlAttribute(XmlElement element, string tag, string attribute)
        {
            XmlNodeList nodes = element.GetElementsByTagName(tag);
            return nodes.Count > 0 ? GetXmlAttribute((XmlElement)nodes[0], attribute) : null;
        }

        /// <summary>An XML (ISO 8601) date as local time; DateTime.MinValue when it can't be read.</summary>
        public static DateTime GetXmlDate(string text)
        {
            try
            {
                return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.Local);
            }
            catch (Exception)
            {
                return DateTime.MinValue;
            }
        }
    }
}
