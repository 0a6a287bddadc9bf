/*
 * Runs a scrolling grid list that reuses a fixed pool of prefab instances. The pool has
 * _ColumnCount lines of _RowCount cells, and each item is rebound to whichever data index falls
 * under it as the content rect scrolls. An IListExpander must be given through SetInit or
 * SetParent before CreatBuff or SetDataCount do anything. That object draws each item through
 * OnSetDrawData and wires navigation through OnSetNavigation. SetDataCount sizes the content and
 * then calls SetDataUpper, which finds the first shown line and rebinds the items. The
 * select-event and lock-event methods move the content by one cell and call SetDataUpper again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [DisallowMultipleComponent]
    public class ListExpander : SelectedEventExpander
    {
        /// <summary>
        /// _targetRect is the visible viewport. Its height bounds the scroll range, and in lock
        /// mode the pool is parented to it.
        /// </summary>
        [SerializeField]
        private RectTransform _targetRect; //!< 転送元矩形
        /// <summary>
        /// _targetList is the scrolled content. Its anchoredPosition.y is the scroll offset, and
        /// SetDataUpper treats values below 0 as 0.
        /// </summary>
        [SerializeField]
        private RectTransform _targetList;  //!< 転送矩形
        [SerializeField]
        private GameObject _Prefab; //!< プレハブ
        /// <summary>
        /// Used as the number of cells per line: index n lands in column n % _RowCount and line n /
        /// _RowCount.
        /// </summary>
        [SerializeField]
        private int _RowCount;      //!< 行数
        /// <summary>
        /// Used as the number of pool lines, so the pool holds _ColumnCount * _RowCount items.
        /// </summary>
        [SerializeField]
        private int _ColumnCount;   //!< 列数
        [SerializeField]
        private bool _DoubleSize;   //!< 倍サイズ
        [SerializeField]
        private bool _Inner;        //!< インナーリスト
        /// <summary>
        /// When set, data is bound last index first, and SetDataCount starts the view scrolled to
        /// the end.
        /// </summary>
        [SerializeField]
        private bool _VaRev;        //!< 後ろから順に表示
        [SerializeField]
        private Vector2 _RectSize; //!< プレハブ用矩形

        /// <summary>
        /// バッファ
        /// </summary>
        [SerializeField]
        private List<GameObject> _buff;

        /// <summary>
        /// リスト
        /// </summary>
        private IListExpander _ICoreList;

        /// <summary>
        /// Set by SetDataCount; an item bound to an index at or above this value is drawn as empty.
        /// </summary>
        [NonSerialized]
        public int MaxCount; //!< 総数
        /// <summary>
        /// Number of lines needed for MaxCount items, rounded up.
        /// </summary>
        [NonSerialized]
        public int MaxLine; //!< ライン数合計

        /// <summary>
        /// Data index bound to pool item 0, always viewLine times _RowCount.
        /// </summary>
        [NonSerialized]
        public int viewCount; //!< ビュー数
        [NonSerialized]
        public int viewLine; //!< ビューライン数

        /// <summary>
        /// オプション要素
        /// </summary>

        [SerializeField]
        Vector2 preSize; //!< プレハブ用矩行サイズ
        /// <summary>
        /// When true, pooled items stay at fixed slots in _targetRect and scrolling changes only
        /// the data they show; otherwise they move with _targetList.
        /// </summary>
        [SerializeField]
        bool lockMode;  //!< ロックモード

        /// <summary>
        /// ロック移動用オブジェクト
        /// </summary>
        [SerializeField]
        private GameObject _targetUp;
        /// <summary>
        /// In lock mode it is handed with _targetUp to NavigationSetters.SideSetter for the Down
        /// side.
        /// </summary>
        [SerializeField]
        private GameObject _targetDown;

        /// <summary>
        /// プレハブ参照
        /// </summary>
        public GameObject[] buff{ get { return  _buff.ToArray(); } }

        /// <summary>
        /// 更新
        /// </summary>
        void Update()
        {
        }

        /// <summary>
        /// リストセッター
        /// </summary>
        /// <param name="o"></param>
        public void SetInit(IListExpander o) { SetParent(o); CreatBuff(); }

        /// <summary>
        /// リストセッター
        /// </summary>
        /// <param name="o"></param>
        public void SetParent(IListExpander o)
        {
            // Only stores the reference; unlike SetInit it builds no pool.
            _ICoreList = o;
        }


        /// <summary>
        /// プレハブ生成
        /// </summary>
        public void CreatBuff()
        {
            // Without an IListExpander there is nothing to report navigation to, so no pool is
            // built.
            if (_ICoreList == null) return;
            // Destroys any earlier pool so that repeated calls don't stack items.
            ResetBuff();

            //!< プールの生成
            for (int i = 0; i < _ColumnCount * _RowCount; i++)
            {
                GameObject o = Instantiate(_Prefab);
                // In lock mode items sit in the fixed viewport; otherwise they are children of the
                // scrolled content.
                o.transform.SetParent(lockMode ? _targetRect : _targetList);
                // The name starts as the pool index and is replaced by the bound data index in
                // SetViewDatas.
                o.name = i.ToString();
                var rect = o.GetComponent<RectTransform>();
                // SetParent keeps world scale by default, which under a scaled canvas changes
                // localScale, so it is reset to one.
                rect.localScale = Vector3.one;
                var drug = o.GetComponent<DrugExpander>();
                if (drug) drug.SetPrentTarget(lockMode ? _targetRect : _targetList);
                //!< オブジェクトにリスト兼イベントラッパからのデータ参照の方式
                if (lockMode)
                {
                    // The receiver holds this list and the pool index, so selecting the item
                    // reports back here.
                    var rv = o.AddComponent<ListExpanderReciever>();
                    rv.Set(this);
                    rv.listIndex = i;
                }
                else
                {
                    /// 試験用
                    var rv = o.AddComponent<ListExpanderReciever>();
                    rv.Set(this);
                    rv.listIndex = i;
                    // Direction tags by pool index: the first line gets down, the second fit, and
                    // from line _ColumnCount - 1 on, up. With _RowCount 3 and _ColumnCount 4,
                    // indexes 0-2 are down, 3-5 fit, 6-8 none and 9-11 up.
                    if (i < _RowCount) rv.selectDirection = SelectDirect.down;

                    if (i >= _RowCount && i < _RowCount * 2)
                        rv.selectDirection = SelectDirect.fit;
                    else if (i >= (_ColumnCount - 1) * _RowCount)
                        rv.selectDirection = SelectDirect.up;
                }
                _buff.Add(o);
            }
            // Navigation is wired only once the whole pool exists.
            _ICoreList.OnSetNavigation(_buff);
        }

        /// <summary>
        /// オブジェクト生成
        /// </summary>
        public void CreatBuffObjects()
        {
            ResetBuff();

            //!< プールの生成
            for (int i = 0; i < _ColumnCount * _RowCount; i++)
            {
                GameObject o = Instantiate(_Prefab);
                o.transform.SetParent(_targetList);
                o.name = i.ToString();
                var rect = o.GetComponent<RectTransform>();
                rect.localScale = Vector3.one;
                // Positions come from GetMatrixVector at the current scroll. Unlike CreatBuff,
                // this needs no IListExpander and sets no navigation or direction tags.
                rect.anchoredPosition = GetMatrixVector(preSize, i, _RowCount);
                //!< オブジェクトにリスト兼イベントラッパからのデータ参照の方式
                var rv = o.AddComponent<ListExpanderReciever>();
                rv.Set(this);
                rv.listIndex = i;

                _buff.Add(o);
            }
        }

        /// <summary>
        /// 上限チェック
        /// </summary>
        public bool IsUpperLimit
        {
            get
            {
                return viewLine == 0;
            }
        }
        /// <summary>
        /// 下限チェック
        /// </summary>
        public bool IsDownerLimit
        {
            get
            {
                // The pool spans _ColumnCount lines, so the bottom is reached when its last line
                // is the last data line: with MaxLine 10 and _ColumnCount 4, at viewLine 6.
                return viewLine + _ColumnCount == MaxLine;
            }
        }
        public bool IsDownerExtend
        {
            get
            {
                // True once the offset reaches content height minus viewport height, which is the
                // largest scroll offset.
                return _targetList.anchoredPosition.y >=
                    _targetList.sizeDelta.y - _targetRect.sizeDelta.y;
            }
        }



        /// <summary>
        /// Direction tag for a pooled item. With none or fit, GetSelectDirection returns the item
        /// itself, and fit makes SetDataUpperEvent snap without rebinding.
        /// </summary>
        public enum SelectDirect {
            none,
            up,
            down,
            left,
            right,
            fit,
        }

        /// <summary>
        /// リセット
        /// </summary>
        public void ResetBuff()
        {
            // A null buffer is replaced with an empty list first. Destroy removes the objects at
            // the end of the frame.
            _buff = _buff ?? new List<GameObject>();
            for (int i = 0; i < _buff.Count; i++)
            {
                Destroy(_buff[i]);
            }
            _buff.Clear();
        }
        /// <summary>
        /// リストセット
        /// </summary>
        /// <param name="v"></param>
        public void SetListData(List<GameObject> v)
        {
            if (v == null) return;

            ResetBuff();
            // The caller's list itself becomes the pool, so later changes to that list are shared.
            _buff = v;
        }
        /// <summary>
        /// データ数の設定
        /// </summary>
        /// <param name="n"></param>
        public void SetDataCount(int n)
        {
            // The IListExpander is needed because the rebind at the end draws through it.
            if (_ICoreList == null) return;

            MaxCount = n;
            // Line count rounded up: 10 items at 3 per line give 3 full lines plus a remainder of
            // 1, so 4.
            MaxLine = n / _RowCount;
            if (n % _RowCount > 0) MaxLine++;

            // The content is sized to hold every line, so the scroll range follows the data count.
            _targetList.sizeDelta = GetMatrixSize(preSize, _RowCount, MaxLine);

            /// 行数の確認
            var v = _targetList.anchoredPosition;
            var u = _targetList.sizeDelta.y - _targetRect.sizeDelta.y;
            v.y = v.y > u ? u : v.y;
            v.y = v.y < 0f ? 0f : v.y;

            /// 後ろから
            if (_VaRev)
            {
                // Only when the content is taller than the viewport is the offset set to its
                // largest value, so the view opens at the end.
                if(_targetRect.sizeDelta.y < _targetList.sizeDelta.y)
                {
                    Vector2 vv = _targetList.anchoredPosition;
                    vv.y = _targetList.sizeDelta.y - _targetRect.sizeDelta.y;
                    _targetList.anchoredPosition = vv;
                }
            }

            // Forces every pooled item to redraw, since the data may have changed even where
            // indexes did not.
            SetDataUpper(true, true);
        }

        public void SetViewDatas(GameObject g, int v, bool bb)
        {
            if (g == null) return;
            g.name = string.Empty;
            var li = g.GetComponent<ListExpanderReciever>();
            // Name and index are cleared first so that an out-of-range item ends up marked -1.
            li.listIndex = -1;
            // Only 0 to MaxCount - 1 are real data. Anything else is passed on as -1 with false so
            // the callback can blank the item.
            if (v < MaxCount && v >= 0)
            {
                g.name = v.ToString();
                li.listIndex = v;
                _ICoreList.OnSetDrawData(g, v, bb);
            }
            else
            {
                _ICoreList.OnSetDrawData(g, -1, false);
            }
        }

        public void SetDataUpper(bool v, bool bb)
        {
            // s is the offset with overscroll treated as 0. sy places the first pool line one line
            // above it, and when v is set it is snapped down to a whole line.
            var s = _targetList.anchoredPosition.y < 0f ? 0f : _targetList.anchoredPosition.y;
            var sy = -preSize.y + s;
            if (v) sy -= s % preSize.y;

            if (lockMode)
            {
                // Lock mode rounds to the nearest line, so 250 with 100-high lines gives 3, and
                // there is no spare line above.
                viewLine = (int)Mathf.Floor((s + preSize.y / 2f) / preSize.y);
                viewCount = viewLine * _RowCount;
            }
            else {
                viewLine = (int)Mathf.Floor(s / preSize.y) - 1;
                viewCount = viewLine * _RowCount;
            }

            /// 要素アップデート
            for (int i = 0; i < _buff.Count; i++)
            {
                if (_buff[i] != null)
                {
                    var ob = _buff[i].GetComponent<RectTransform>();
                    if (lockMode)
                    {
                        // Locked items never move; only their data changes.
                        ob.anchoredPosition = GetPrePos(preSize, i, _RowCount, 0);
                    }
                    else {
                        ob.anchoredPosition = GetPrePos(preSize, i, _RowCount, sy);
                    }
                    // Each pooled item shows viewCount plus its pool index.
                    int ii = viewCount + i;
                    // Reversed: with MaxCount 20, viewCount 3 and i 0 the index is 16. If MaxCount
                    // is below the pool size, indexes come from the pool size, and those at or
                    // above MaxCount are blanked.
                    if (_VaRev) {
                        if(MaxCount < _buff.Count)
                        {
                            ii = _buff.Count - 1 - i;
                        }
                        else
                        {
                            ii = MaxCount - 1 - (viewCount + i);
                        }
                    }
                    var l = _buff[i].GetComponent<ListExpanderReciever>();
                    // Parsed as (l != null && index changed) || bb, so only items whose index
                    // changed are redrawn unless bb forces every one.
                    if (l != null && l.listIndex != ii || bb)
                    {
                        SetViewDatas(_buff[i], ii, bb);
                    }
                }
            }
            // Navigation is re-sent after every rebind.
            _ICoreList.OnSetNavigation(_buff);

            /// ロックモードの場合は左右移動をセッティングする
            if (lockMode)
            {
                // In lock mode, _targetUp and _targetDown go to NavigationSetters.SideSetter with
                // the cells-per-line count.
                NavigationSetters.SideSetter(_buff, _targetUp, PositionSide.Up, _RowCount);
                NavigationSetters.SideSetter(_buff, _targetDown, PositionSide.Down, _RowCount);
            }
        }

        private Vector2 GetPrePos(Vector2 g, int n, int z, float start)
        {
            // Column is n % z and line is n / z by integer division, so Floor changes nothing, and
            // z must not be 0. With n 7 and z 3: x = g.x and y = -start - 2 * g.y.
            float x = Mathf.Floor(n % z);
            float y = Mathf.Floor(n / z);
            return new Vector2(g.x * x, -start - (g.y * y));
        }

        public void SetDataUpperEvent(SelectDirect b)
        {
            var v = _targetList.anchoredPosition;
            // The reference is pool item _RowCount, the first item of the second line, so the pool
            // needs more than one line.
            float position_y = -_buff[_RowCount].GetComponent<RectTransform>().anchoredPosition.y;
            float position_x = _buff[_RowCount].GetComponent<RectTransform>().anchoredPosition.x;

            switch (b)
            {
                case SelectDirect.up:
                    // up moves the offset one line past that item, but only while at least one
                    // line of scroll range remains. down moves one line back, but only when the
                    // offset is at least one line.
                    if (v.y <= _targetList.sizeDelta.y - _targetRect.sizeDelta.y - preSize.y)
                        v.y = position_y + preSize.y;
                    break;
                case SelectDirect.down:
                    if (preSize.y <= v.y) v.y = position_y - preSize.y;
                    break;
                case SelectDirect.right:
                    v.x = position_x + preSize.x;
                    break;
                case SelectDirect.left:
                    v.x = position_x - preSize.x;
                    break;
                case SelectDirect.fit:
                    // fit aligns the content to that item and skips the rebind at the end.
                    v.y = position_y;
                    v.x = position_x;
                    break;
            }
            _targetList.anchoredPosition = v;

            if (b != SelectDirect.fit)
                SetDataUpper(false, false);
        }

        public void SetDataUpperLockEvent(SelectDirect b)
        {
            var v = _targetList.anchoredPosition;
            // u is the largest offset. down adds a line capped at u and up subtracts one floored
            // at 0, so 200 + 100 with u 250 gives 250.
            var u = _targetList.sizeDelta.y - _targetRect.sizeDelta.y;

            switch (b)
            {
                case SelectDirect.down:
                    v.y += preSize.y;
                    v.y = v.y > u ? u : v.y;
                    break;
                case SelectDirect.up:
                    v.y -= preSize.y;
                    v.y = v.y < 0f ? 0f : v.y;
                    break;
            }

            _targetList.anchoredPosition = v;
            // Rebinds without snapping or forcing, so only items whose index changed are redrawn.
            SetDataUpper(false, false);
        }

        /// <summary>
        /// バッファの取得
        /// </summary>
        /// <param name="n"></param>
        public GameObject GetBuff(int n)
        {
            if (n < _buff.Count)
            {
                return _buff[n];
            }
            else return null;
        }

        /// <summary>
        /// 位置更新
        /// </summary>
        /// <param name="v"></param>
        public void UpdatePositionActive(Vector2 v)
        {
            UpdatePosition();
        }

        /// <summary>
        /// 位置更新
        /// </summary>
        public void UpdatePosition()
        {
            if (_targetRect != null)
            {
                // Rebinds with line snapping but without forcing a redraw, and only once
                // _targetRect is assigned.
                SetDataUpper(true, false);
            }
        }

        public bool InRectTarget(RectTransform target, Vector2 c, bool f, bool db)
        {
            var b = false;
            if (target != null && _targetRect != null)
            {
                // GetWorldCorners gives bottom-left, top-left, top-right, bottom-right, so for an
                // unrotated rect index 0 is the minimum corner and index 2 the maximum.
                Vector3[] vs = new Vector3[4];
                target.GetWorldCorners(vs);

                // db widens the margin c by the target's own width and height.
                if (db)
                {
                    c.x += vs[2].x - vs[0].x;
                    c.y += vs[2].y - vs[0].y;
                }

                Vector3[] ws = new Vector3[4];
                _targetRect.GetWorldCorners(ws);

                // With f false this is an overlap test against the viewport grown by c; with f
                // true the target must lie wholly inside it. With c zero, a target half outside
                // passes the first test but not the second.
                if (!f)
                {
                    b = vs[2].x >= ws[0].x - c.x && vs[0].x <= ws[2].x + c.x &&
                        vs[2].y >= ws[0].y - c.y && vs[0].y <= ws[2].y + c.y;
                }
                else
                {
                    b = vs[0].x >= ws[0].x - c.x && vs[2].x <= ws[2].x + c.x &&
                        vs[0].y >= ws[0].y - c.y && vs[2].y <= ws[2].y + c.y;
                }
            }
            return b;
        }

        public void SetScreenFoucasRect(RectTransform target)
        {
            if (target != null && _targetList != null && _targetRect != null)
            {
                // Works in content-local units: a is the target cell's box with y positive
                // downward, and b is the viewport window at the current offset.
                Vector2[] a = new Vector2[2];
                a[0].x = target.anchoredPosition.x;
                a[0].y = -target.anchoredPosition.y;
                a[1].x = target.anchoredPosition.x + preSize.x;
                a[1].y = -target.anchoredPosition.y + preSize.y;

                Vector2[] b = new Vector2[2];
                b[0].x = _targetList.anchoredPosition.x;
                b[0].y = _targetList.anchoredPosition.y;
                b[1].x = _targetList.anchoredPosition.x + _targetRect.sizeDelta.x;
                b[1].y = _targetList.anchoredPosition.y + _targetRect.sizeDelta.y;

                Vector3 v = _targetList.anchoredPosition;
                // On each axis the content shifts by however far the target passes the window,
                // checking the far edge before the near edge.
                v.x = a[1].x > b[1].x ? v.x - (a[1].x - b[1].x) : v.x;
                v.x = a[0].x < b[0].x ? v.x + (b[0].x - a[0].x) : v.x;
                v.y = a[1].y > b[1].y ? v.y - (a[1].y - b[1].y) : v.y;
                v.y = a[0].y < b[0].y ? v.y + (b[0].y - a[0].y) : v.y;

                _targetList.anchoredPosition = v;
            }
        }

        public void SetScreenFoucas(RectTransform target)
        {
            if (target != null && _targetList != null && _targetRect != null)
            {
                Vector3[] vs = new Vector3[4];
                target.GetWorldCorners(vs);

                Vector3[] ws = new Vector3[4];
                _targetRect.GetWorldCorners(ws);

                // Works in world space: the content moves until the target's corners fall inside
                // the viewport's. A target right edge at 520 against a viewport right edge at 500
                // moves the content 20 left.
                Vector3 v = _targetList.transform.position;
                v.x = vs[2].x > ws[2].x ? v.x - (vs[2].x - ws[2].x) : v.x;
                v.x = vs[0].x < ws[0].x ? v.x + (ws[0].x - vs[0].x) : v.x;
                v.y = vs[2].y > ws[2].y ? v.y - (vs[2].y - ws[2].y) : v.y;
                v.y = vs[0].y < ws[0].y ? v.y + (ws[0].y - vs[0].y) : v.y;

                _targetList.transform.position = v;
            }
        }

        public Vector2 GetMatrixVector(Vector2 g, int n, int z)
        {
            // c is the offset snapped down to a whole line, minus one line, as sy is in
            // SetDataUpper. Sizes are cast to int, so g (120.5, 80) with n 5 and z 2 gives x 120
            // and y -(c + 160).
            var c = -preSize.y + _targetList.anchoredPosition.y - _targetList.anchoredPosition.y % preSize.y;
            float r = n % z;
            float h = (n / z);
            float x = ((int)g.x) * (int)r;
            float y = -(c + ((int)g.y) * (int)h);
            return new Vector2(x, y);
        }

        public Vector2 GetMatrixSize(Vector2 g, int x, int y)
        {
            // Total size for x cells across and y lines down.
            return new Vector2(g.x * x, g.y * y);
        }

        public void ResetListPosition()
        {
            // Clears the counts before scrolling back to the start.
            MaxCount = 0;
            viewCount = 0;
            viewLine = 0;

            // Needs a ScrollRect on _targetRect; vertical 1 is the top and horizontal 0 the left
            // edge.
            var scroll = _targetRect.GetComponent<ScrollRect>();
            scroll.verticalNormalizedPosition = 1;
            scroll.horizontalNormalizedPosition = 0;

            if (lockMode)
            {
                if (_buff.Count > 0 && _buff[0] != null)
                {
                    SetSelect(_buff[0].GetComponent<Selectable>());
                }
            }
            else {
                if (_RowCount < _buff.Count && _buff[_RowCount] != null)
                    SetSelect(_buff[_RowCount].GetComponent<Selectable>());
            }
        }

        public void OnReturnSelectUp()
        {
            // At the top, focus leaves through the component's own up navigation if one is set.
            // Otherwise, and whenever not at the top, the list scrolls one line and focus returns
            // to SelectSelectable.
            if (IsUpperLimit)
            {
                if (base.navigation.selectOnUp != null)
                {
                    CoreModalControl.SetfocusActiveSelect(base.navigation.selectOnUp.gameObject);
                }
                else
                {
                    SetDataUpperLockEvent(SelectDirect.up);
                    CoreModalControl.SetfocusActiveSelect(SelectSelectable.gameObject);
                }
            }
            else
            {
                SetDataUpperLockEvent(SelectDirect.up);
                CoreModalControl.SetfocusActiveSelect(SelectSelectable.gameObject);
            }
        }

        public void OnReturnSelectDown()
        {
            // Mirrors OnReturnSelectUp, using IsDownerLimit and selectOnDown.
            if (IsDownerLimit)
            {
                if (base.navigation.selectOnDown != null)
                {
                    CoreModalControl.SetfocusActiveSelect(base.navigation.selectOnDown.gameObject);
                }
                else
                {
                    SetDataUpperLockEvent(SelectDirect.down);
                    CoreModalControl.SetfocusActiveSelect(SelectSelectable.gameObject);
                }
            }
            else
            {
                SetDataUpperLockEvent(SelectDirect.down);
                CoreModalControl.SetfocusActiveSelect(SelectSelectable.gameObject);
            }
        }
    }
}
