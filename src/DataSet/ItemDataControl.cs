using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace DataSet {
    /// <summary>
    /// Saved item list rebuilt from the LDItemDataSet master: Set clears it, then adds one ItemData
    /// per master row, built from the row's position and taking that row's open flag.
    /// </summary>
    [DataContract]
    public class ItemDataControl : List<ItemData> {
        public ItemDataControl() {}
        public ItemDataControl( LDItemDataSet da ){    Set ( da ) ;     }
        public void Set ( LDItemDataSet da ){
            Clear();
            for ( int i = 0 ; i < da.Count ; i ++ ){
                ItemData idtmp = new ItemData(i);
                idtmp.open = da[i].open;
                Add(idtmp);
            }
        }
    }
}
