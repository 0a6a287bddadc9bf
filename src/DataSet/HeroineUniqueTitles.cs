/*
 * Title text and resource names for one heroine: HeroineUniqueTitles holds six prefix and six
 * suffix strings, and HeroineResources holds an image name with three voice names. Each class has
 * a default constructor filling empty strings and a copy constructor that takes its lists from
 * DataSetDef.ListCopy, which HeroineDataSet.Set relies on when copying a row.
 */
using UnityEngine ;
using System.Collections.Generic ;
using System.Xml.Serialization ;
using System.Runtime.Serialization ;

namespace DataSet
{
    //通常状態、切望状態（旅人）で分けて出力
    [DataContract]
    public class HeroineUniqueTitles
    {
        [DataMember]
        public List<string> prefix ;
        [DataMember]
        public List<string> suffix ;

        public HeroineUniqueTitles()
        {
            prefix = new List<string>(DataSetDef.SetInitialize<string>(6, string.Empty));
            suffix = new List<string>(DataSetDef.SetInitialize<string>(6, string.Empty));
        }
        public HeroineUniqueTitles( HeroineUniqueTitles d )
        {
            prefix = DataSetDef.ListCopy<string> ( d.prefix ) ;
            suffix = DataSetDef.ListCopy<string> ( d.suffix ) ;
        }
    }

    [DataContract]
    public class HeroineResources
    {

        [DataMember]
        public string images ;
        [DataMember]
        public List<string> voices ;

        public HeroineResources()
        {
            images = string.Empty;
            voices = new List<string> (DataSetDef.SetInitialize<string>(3, string.Empty));
        }
        public HeroineResources( HeroineResources d )
        {
            images = d.images;
            voices  = DataSetDef.ListCopy<string>( d.voices );
        }
    }
}
