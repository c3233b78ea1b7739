/*
 * Adds to ResourceString a Section holding its source file's TypeName, excluded from XML
 * serialization.
 */
using System.Xml.Serialization;
using BelroRia;

namespace SelvaLio {
 internal class TranslateItem : ResourceString {
  public TranslateItem() {
  }

  [XmlIgnore]
  public string Section { get; set; }
 }
}
