/*
 * Describes one terrain entry (identifier, name, type code, image names, effect values, memo and
 * wall level) as [DataMember] fields behind plain, unchecked properties. The constructor fills
 * defaults from DataSetDef, and Set copies another entry field by field. Two wall helpers derive a
 * player or enemy wall value from the stored level.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
using Newtonsoft.Json;

/// <summary>
/// 地形
///  PlayerDataSet.cs DataSetDef
/// </summary>
namespace DataSet
{
    [DataContract]
    public class GeographDataSet : DataSetBase
    {
        //地形ID
        [DataMember]
        private string _id;
        //地形名
        [DataMember]
        private string _name;
        //地形タイプ(0/森/高原/市街/山地)
        [DataMember]
        private int _type;
        //動画、背景画像
        [DataMember]
        private List<string> _image;
        // 地形効果(防御、回避、移動)
        [DataMember]
        private List<int> _effect;
        //メモ
        [DataMember]
        private string _memo;
        //城壁レベル
        [DataMember]
        private int _wall;

        /// <summary>
        /// Image and effect lists start at their GEOGRAPHDATASET_* sizes; the wall level starts at
        /// 0.
        /// </summary>
        public GeographDataSet()
        {
            _id = DataSetDef.NULL;
            _name = DataSetDef.NULL;
            _type = DataSetDef.MIN_GEOGRAPHDATASET_TYPE;
            _image = DataSetDef.SetInitialize<string>(DataSetDef.GEOGRAPHDATASET_IMAGE, DataSetDef.NULL);
            _effect = DataSetDef.SetInitialize<int>(DataSetDef.GEOGRAPHDATASET_EFFECT, 0);
            _memo = DataSetDef.NULL;
            _wall = 0;
        }
        /// <summary>
        /// Copies through Set, so dat must not be null.
        /// </summary>
        public GeographDataSet(GeographDataSet dat)
        {
            Set(dat);
        }

        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public string id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public List<string> image
        {
            get
            {
                // Unlike GameData's list properties, these getters return the field as stored,
                // with no length or null normalization.
                return _image;
            }
            set
            {
                _image = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public List<int> effect
        {
            get
            {
                return _effect;
            }
            set
            {
                _effect = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public string memo
        {
            get
            {
                return _memo;
            }
            set
            {
                _memo = value;
            }
        }
        // IgnoreDataMember属性で、このプロパティはデータ管理の対象外とする
        [IgnoreDataMember]
        public int wall
        {
            get
            {
                return _wall;
            }
            set
            {
                _wall = value;
            }
        }

        /// <summary>
        /// Strings and ints are assigned directly, and the two lists go through ListCopy.
        /// </summary>
        public void Set(GeographDataSet dat)
        {
            _id = dat.id;
            _name = dat.name;
            _type = dat.type;
            _image = DataSetDef.ListCopy<string>(dat.image);
            _effect = DataSetDef.ListCopy<int>(dat.effect);
            _memo = dat.memo;
            _wall = dat.wall;
        }

        // 城壁レベル
        public int GetWallPlayer(int dat = 0)
        {
            // Adds an optional offset to the stored level; e.g. wall 2 with dat 1 gives 3.
            return _wall + dat;
        }
        // 城壁レベル
        public int GetWallEnemy(int dif1 = 0, int dif2 = 0)
        {
            // decimal arithmetic keeps the half from dif1 / 2 exactly until the final cast.
            decimal wall = _wall;
            decimal d1 = dif1;
            decimal d2 = dif2;
            // The cast truncates toward zero: wall 3, dif1 3 and dif2 1 give 3 × 1.5 + 50 = 54.5,
            // returned as 54. With both defaults at 0, the result is 0 whatever the wall.
            return (int)(wall * (d1 / 2) + d2 * 50);
        }
    }

}
