/*
 * Holds a title entry as an integer ID and a name, serialized through its private DataContract
 * fields. The index getter clamps into NONINDEX..MAXINDEX and the name getter replaces null with
 * DataSetDef.NULL, each storing the fixed value. Init sets the defaults and Set copies another
 * instance through those getters.
 */
using System;
using System.Runtime.Serialization;

//----------------------------------------------------------------
// 陣営名データクラス
//----------------------------------------------------------------
namespace DataSet
{
    /// <summary>
    /// 陣営名データ
    /// </summary>
    [DataContract]
    public class TitleData : DataSetBase
    {
        [DataMember]
        private int _index;            // 肩書きＩＤ
        [DataMember]
        private string _name ;          // 肩書き名

        public TitleData()
        {
            Init();
        }

        public TitleData( TitleData dat )
        {
            // No defaults are set first; Set reads dat's properties, so dat must not be null.
            Set( dat );
        }

        /// <summary>
        /// 肩書きＩＤ
        /// </summary>
        [IgnoreDataMember]
        public int index{
            // For example, a stored index below NONINDEX reads back as NONINDEX and the field
            // keeps that value.
            get { return _index = Math.Min( DataSetDef.MAXINDEX , Math.Max( DataSetDef.NONINDEX , _index )); }
            set { _index = value; }
        }

        /// <summary>
        /// 肩書き名
        /// </summary>
        [IgnoreDataMember]
        public string name{
            // Same effect as a null-coalescing assignment: null becomes DataSetDef.NULL and is
            // stored.
            get { return _name = ( _name == null ? DataSetDef.NULL : _name ); }
            set { _name = value; }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Init()
        {
            _index = DataSetDef.NONINDEX ;
            _name = DataSetDef.NULL;
        }

        /// <summary>
        /// 陣営名データの設定
        /// </summary>
        /// <param name="dat">設定元データ</param>
        public void Set(TitleData dat)
        {
            _index    = dat.index;
            _name     = dat.name;
        }
    }
}
