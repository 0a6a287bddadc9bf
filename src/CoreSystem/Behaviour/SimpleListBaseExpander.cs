/*
 * Uses the children placed under this object that carry an ISimpleListExpander as a fixed set of
 * rows, and shows a window of a data list through them. The list scrolls with the mouse wheel or
 * an optional Slider. CreatBuff collects the rows once (from Awake or the first SetDatas),
 * SetDatas stores the list and clamps the first visible line, and UpdateViewDatas hands each row
 * its item. The first visible line is kept within 0..MaxLine by SetDatas and by SetScrollAbs,
 * which every scroll path goes through.
 */
using System.Collections.Generic;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Behaviour
{
    /// <summary>
    /// 配置済みの子オブジェクトを項目にする縦一列の汎用リスト
    /// 項目はISimpleListExpanderで描画し、ホイール（とSlider）でスクロールする
    /// </summary>
    [AddComponentMenu("Core/Behaviour/SimpleListBaseExpander")]
    [DisallowMultipleComponent]
    public class SimpleListBaseExpander : MonoBehaviour, IScrollHandler
    {
        /// <summary>
        /// 表示スクロール
        /// </summary>
        [SerializeField]
        private Slider _slider;

        /// <summary>
        /// 項目
        /// </summary>
        private List<GameObject> _buff;

        /// <summary>
        /// データ
        /// </summary>
        private List<object> _List;

        /// <summary>
        /// 表示開始行
        /// </summary>
        private int _viewLine;

        /// <summary>
        /// 最大行
        /// </summary>
        [System.NonSerialized]
        public int MaxLine;

        private void Awake()
        {
            CreatBuff();
        }

        /// <summary>
        /// 子オブジェクトから項目を集める
        /// </summary>
        public void CreatBuff()
        {
            // Runs only once. Children added after the first call are never picked up as rows.
            if (_buff != null) return;
            _buff = new List<GameObject>();
            for (int i = 0; i < transform.childCount; i++)
            {
                var g = transform.GetChild(i).gameObject;
                // Children without an ISimpleListExpander are not rows. Each row gets a
                // SimpleListBaseExpanderReciever if it lacks one, so UpdateViewDatas can always
                // find it.
                if (g.GetComponent<ISimpleListExpander>() == null) continue;
                if (g.GetComponent<SimpleListBaseExpanderReciever>() == null) g.AddComponent<SimpleListBaseExpanderReciever>();
                _buff.Add(g);
            }
            NavigationSetters.SetterSelectable(_buff, 1);
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="o">データ</param>
        /// <param name="rs">先頭に戻す</param>
        public void SetDatas(List<object> o, bool rs)
        {
            CreatBuff();
            _List = o;
            // MaxLine is how far the first line can move. Example: 25 items and 10 rows give 15; 5
            // items give 0, because the negative result is clamped.
            MaxLine = _List.Count - _buff.Count;
            MaxLine = MaxLine < 0 ? 0 : MaxLine;
            _viewLine = rs ? 0 : (_viewLine > MaxLine ? MaxLine : _viewLine);

            if (_slider != null)
            {
                _slider.minValue = 0;
                _slider.maxValue = MaxLine;
                _slider.value = _viewLine;
            }
            UpdateViewDatas();
        }

        /// <summary>
        /// 表示更新
        /// </summary>
        public void UpdateViewDatas()
        {
            if (_List == null || _buff == null) return;
            for (int c = 0; c < _buff.Count; c++)
            {
                int n = _viewLine + c;
                object temp = n < _List.Count ? _List[n] : null;
                // Rows past the end, and rows whose item is null, get listIndex -1.
                _buff[c].GetComponent<SimpleListBaseExpanderReciever>().listIndex = temp != null ? n : -1;
                // Every row is redrawn, including empty ones, which get a null item, so leftover
                // content from a previous position is replaced.
                _buff[c].GetComponent<ISimpleListExpander>().OnDrawData(temp, true, n);
            }
        }

        /// <summary>
        /// 1行スクロール（正で上へ）
        /// </summary>
        public void SetScroll(float n)
        {
            int v = _viewLine;
            // Only the sign counts: any positive wheel delta moves up exactly one line, whatever
            // its size.
            if (n > 0.0f) v--;
            if (n < 0.0f) v++;
            SetScrollAbs(v);
        }

        /// <summary>
        /// 行を指定してスクロール
        /// </summary>
        public void SetScrollAbs(int n)
        {
            n = n > MaxLine ? MaxLine : n;
            n = n < 0 ? 0 : n;
            // An unchanged line returns early, so the slider is not set again and the rows are not
            // redrawn.
            if (n == _viewLine) return;
            _viewLine = n;
            if (_slider != null) _slider.value = _viewLine;
            UpdateViewDatas();
        }

        /// <summary>
        /// Mouseスクロール感知
        /// </summary>
        public void OnScroll(PointerEventData eventData)
        {
            SetScroll(eventData.scrollDelta.y);
        }

        /// <summary>
        /// Sliderの変更
        /// </summary>
        public void OnScroll(float n)
        {
            SetScrollAbs((int)n);
        }
    }

    /// <summary>
    /// SimpleListBaseExpanderの項目に付き、表示中のデータ番号を持つ
    /// </summary>
    [AddComponentMenu("Core/Behaviour/SimpleListBaseExpanderReciever")]
    [DisallowMultipleComponent]
    public class SimpleListBaseExpanderReciever : MonoBehaviour
    {
        /// <summary>
        /// 表示中のデータ番号（無ければ-1）
        /// </summary>
        public int listIndex = -1;
    }
}
