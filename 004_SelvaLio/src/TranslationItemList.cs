using System.Collections.Generic;

namespace SelvaLio {
 /// <summary>
 /// Class derfined specifically to give the datagrid a delegated source
 /// </summary>
 internal class TranslationItemList {
  public TranslationItemList() {
   // Starts empty rather than null; the public setter can still replace it.
   List = new List<TranslateItem>();
  }

  public List<TranslateItem> List { get; set; }
 }
}
