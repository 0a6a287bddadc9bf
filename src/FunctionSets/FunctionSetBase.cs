/*
 * Gives every function-set class shortcuts to shared game state: the user save data, the
 * FunctionSet singleton, and the play and system flag sets.
 */
using CoreSystem;
using DataSet;
using UnityEngine;

namespace FunctionSets
{
    public class FunctionSetBase
    {
        public FunctionSetBase()
        {
        }

        /// <summary>
        /// 実データ参照
        /// </summary>
        protected UserDataSet _user
        {
            // Each getter reads its static source on every access, so results follow whatever Save
            // or Instance currently holds.
            get
            {
                return UserDataSet.Save;
            }
        }

        /// <summary>
        /// 関数セット参照
        /// </summary>
        protected FunctionSet _func
        {
            get
            {
                return FunctionSet.Instance;
            }
        }

        // プレイアブルフラグ
        protected DataFlagSet _Flg
        {
            get
            {
                return CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg;
            }
        }

        // システムフラグ
        protected DataFlagSet _sFlg
        {
            get
            {
                return CoreSystem.SystemDataSet.Save.Flg;
            }
        }

    }
}
