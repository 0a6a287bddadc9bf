using System.Collections.Generic;
using UnityEngine;

namespace CoreSystem.Expander
{
    /// <summary>
    /// ListExpanderからの描画依頼を受ける
    /// </summary>
    public interface IListExpander
    {
        /// <summary>
        /// 項目の描画（n=-1はデータ無し）
        /// </summary>
        void OnSetDrawData(GameObject g, int n, bool b);

        /// <summary>
        /// 項目のナビゲーション設定
        /// </summary>
        void OnSetNavigation(List<GameObject> g);
    }

    /// <summary>
    /// SimpleListExpanderの項目に付ける
    /// </summary>
    public interface ISimpleListExpander
    {
        /// <summary>
        /// 項目の描画（dat=nullはデータ無し）
        /// </summary>
        void OnDrawData(object dat, bool en, int ix);
    }
}
