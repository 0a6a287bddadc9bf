/*
 * Component that attaches one arbitrary object to a GameObject, with a typed getter and a
 * name-prefixed ToString for logging.
 */
using UnityEngine;

namespace CoreSystem.Expander
{
    /// <summary>
    /// オブジェクトに任意のデータを持たせる
    /// </summary>
    [AddComponentMenu("Core/Expander/ExpanderData")]
    [DisallowMultipleComponent]
    public class ExpanderData : MonoBehaviour
    {
        private object _data;

        /// <summary>
        /// データ
        /// </summary>
        public object Data { get { return _data; } set { _data = value; } }

        /// <summary>
        /// データが無いか
        /// </summary>
        public bool IsNull { get { return _data == null; } }

        /// <summary>
        /// 型を指定して取得する（型が違えばdefault）
        /// </summary>
        public T Get<T>()
        {
            // Returns default(T) both for null data and for a type mismatch: with a string stored,
            // Get<int>() gives 0 and Get<string>() gives the string.
            return _data is T ? (T)_data : default(T);
        }

        /// <summary>
        /// データを設定する
        /// </summary>
        public void Set(object o)
        {
            _data = o;
        }

        /// <summary>
        /// データを消す
        /// </summary>
        public void Clear()
        {
            _data = null;
        }

        public override string ToString()
        {
            // Example: an object named Item holding 5 prints Item:5.
            return name + ":" + (_data != null ? _data.ToString() : "null");
        }
    }
}
