/*
 * Defines the serialized recipe record, a loader type paired with it, and CSV hooks registered
 * under the loader's name. RecipeDataSet properties are plain pass-throughs with no clamping,
 * unlike the other data sets here. Before decoding, the pre-process splits each raw row on commas
 * and checks rows whose first field lacks '#'. It logs coloured messages when a check fails and
 * returns the row text. After decoding, the post-process hands the decoded object back unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using UnityEngine;

namespace DataSet
{
    public class LDRecipeDataSet : LDDataSetBase<LDRecipeDataSet, RecipeDataSet> {}
    [DataContract, Serializable]
    public class RecipeDataSet: DataSetBase
    {
        [DataMember] private int _index;
        [DataMember] private string _id;
        [DataMember] private int _open;
        [DataMember] private List<int> _magna;
        [DataMember] private List<int> _mother;
        [DataMember]private string _openItem;
        
        public RecipeDataSet()
        {
            _index    = DataSetDef.NONINDEX;
            _id       = DataSetDef.NULL;
            _open     = DataSetDef.NONINDEX;
            // Both lists are built by DataSetDef.SetInitialize from the MAGNA and MOTHER constants
            // and their minimums.
            _magna    = DataSetDef.SetInitialize(DataSetDef.MAGNA , DataSetDef.MIN_MAGNA);
            _mother   = DataSetDef.SetInitialize(DataSetDef.MOTHER, DataSetDef.MIN_MOTHER);
            _openItem = DataSetDef.NULL;
        }
        public RecipeDataSet(RecipeDataSet dat) {Set(dat);}
        
        [IgnoreDataMember]
        public int index
        {
            set => _index = value;
            get => _index;
        }
        [IgnoreDataMember]
        public string id
        {
            set => _id = value;
            get => _id;
        }
        [IgnoreDataMember]
        public int open
        {
            set => _open = value;
            get => _open;
        }
        [IgnoreDataMember]
        public List<int> magna
        {
            set => _magna = value;
            get => _magna;
        }
        [IgnoreDataMember]
        public List<int> mother
        {
            set => _mother = value;
            get => _mother;
        }
        [IgnoreDataMember]
        public string openItem
        {
            set => _openItem = value;
            get => _openItem;
        }
        
        /// <summary>
        /// This assigns list references, so after Set both instances share the same magna and
        /// mother lists, and a change through one is seen by the other. dat must not be null.
        /// </summary>
        public void Set(RecipeDataSet dat)
        {
            _index    = dat.index;
            _id       = dat._id;
            _open     = dat.open;
            _magna    = dat.magna;
            _mother   = dat.mother;
            _openItem = dat._openItem;
        }
    }

    #region ユーティリティ
    //プリプロセス
    [CsvPreDecoderEvent("LDRecipeDataSet")]
    public class LDRecipeDataSetPreProcess : CsvPrePostProcessBass
    {
        const int CONST_INDEX = 1;
        const int CONST_OPEN  = 2;

        string errStr = "<color=red>エラー　_index = {0}</color>" ;
        /// <summary>
        /// obj is cast with as, so a non-string becomes null and is returned as is; an empty row is
        /// also returned untouched.
        /// </summary>
        public override object OnProcess(object obj)
        {
            //ユーティリティ
            string str = obj as string;
            
            //返却用リスト
            List<string> datas = new List<string>();
            //エラーリスト
            List<string> errStrList = new List<string>();
            //戻り値の初期値
            string outStr = str;

            //string
            if (!string.IsNullOrEmpty(str))
            {
                //カンマで分割
                datas.AddRange(str.Split(','));
                //バリデーションチェック
                if (string.IsNullOrEmpty(datas[0]) || datas[0].IndexOf("#")==-1)
                {
                    errStrList.Add(string.Format( errStr,datas[CONST_INDEX]));
                    // Short-circuit order matters here: the empty check comes first so int.Parse
                    // is not called on an empty field. A checked row needs at least three fields,
                    // because indexes 1 and 2 are read.
                    if (string.IsNullOrEmpty(datas[CONST_INDEX]) || int.Parse(datas[CONST_INDEX])<DataSetDef.MININDEX || int.Parse(datas[CONST_INDEX])>DataSetDef.MAXINDEX)
                        errStrList.Add("　　　　<color=yellow>_index = "+datas[CONST_INDEX]+"　は空白もしくは不正な値です</color>");
                    if (string.IsNullOrEmpty(datas[CONST_OPEN]))
                        errStrList.Add("　　　　<color=yellow>_openが空白です</color>");
                }

                //エラー判定（格納されたエラーの数で判定）
                if (errStrList.Count>1)
                {
                    foreach (string e in errStrList)
                    {
                        Debug.Log(e);
                    }
                }
                else
                {
                    outStr = string.Join(",", datas.ToArray());
                }
            }

            return outStr;
        }
    }
    
    //ポストプロセス
    [CsvPostDecoderEvent("LDRecipeDataSet")]
    public class RecipeDataSetPostProcess : CsvPrePostProcessBass
    {
        public override object OnProcess(object obj)
        {
            // as yields null for an object that is not a RecipeDataSet; otherwise the same
            // instance is returned.
            RecipeDataSet dat = obj as RecipeDataSet;
            return dat;
        }
    }
    #endregion
}
