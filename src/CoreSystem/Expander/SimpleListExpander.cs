/*
 * Shows a long list of data through a fixed grid of prefab slots. The visible window is moved by
 * the mouse wheel, by a Slider, by dragging, and by keyboard or pad navigation off the top or
 * bottom row. CreatBuff builds the slots, plus two hidden SimpleListExpanderTransition targets,
 * once. SetDatas stores the list, works out how far the window can scroll, and redraws. Each
 * slot's SimpleListExpanderReciever reports selection back through OnSelect. The redraw pushes
 * each slot's item to its ISimpleListExpander, the info panel and the up/down arrows. _viewLine
 * (top visible row) and _ListIndex (selected slot) are the shared state that every scroll path
 * rewrites before calling SetViewDatas.
 */
using CoreSystem.SoundManager;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Linq;

namespace CoreSystem.Expander
{
    /// <summary>
    /// 汎用リスト管理スクリプト
    /// </summary>
    [AddComponentMenu("Core/Expander/List/SimpleListExpander")]
    [DisallowMultipleComponent]
    [RequireComponent(typeof(SelectedEventExpander))]
    public class SimpleListExpander : MonoBehaviour, IScrollHandler,IBeginDragHandler,IDragHandler,IEndDragHandler
    {
        /// <summary>
        /// Selection helper on the same object. Awake subscribes to its select event and seeds it
        /// with the first slot.
        /// </summary>
        [SerializeField]
        [SetComponent("this")]
        SelectedEventExpander _selectedEventExpander;
        /// <summary>
        /// Cache filled lazily by targetRect.
        /// </summary>
        RectTransform _targetRect;
        /// <summary>
        /// リスト項目のPrefab
        /// </summary>
        [SerializeField]
        private GameObject _Prefab;
        /// <summary>
        /// リストの反転表示
        /// </summary>
        [SerializeField]
        private bool _ListHight;
        /// <summary>
        /// リストの反転スワイプ
        /// </summary>
        [SerializeField]
        private bool _TouchReverse;
        /// <summary>
        /// 表示スクロール
        /// </summary>
        [SerializeField] Slider _slider;
        /// <summary>
        /// GameObject格納データ
        /// </summary>
        List<GameObject> _buff;
        /// <summary>
        /// 格納場所
        /// </summary>
        private List<object> _List;
        /// <summary>
        /// Number of complete rows in the list (count divided by columns), set by SetDatas.
        /// </summary>
        [System.NonSerialized]
        public int MaxCount;
        /// <summary>
        /// 最大行
        /// </summary>
        public int MaxLine;
        /// <summary>
        /// 初期表示場所
        /// </summary>
        [SerializeField]
        private int _viewLine;
        /// <summary>
        /// 初期Index
        /// </summary>
        [SerializeField]
        private int _ListIndex;

        /// <summary>
        /// 説明テキスト
        /// </summary>
        [SerializeField]
        private GameObject _infoList;
        private GameObject GameObject;

        /// <summary>
        /// Hidden selectables made by CreatBuff and wired above the top row and below the bottom
        /// row, so navigating past an edge selects them and scrolls the list.
        /// </summary>
        private GameObject _targetUp;
        private GameObject _targetDown;
        /// <summary>
        /// Arrow indicators: the up one is active while rows exist above the window, the down one
        /// while _viewLine is below MaxLine.
        /// </summary>
        [SerializeField] private RectTransform _upAw;
        bool _upAwe = false;
        [SerializeField] private RectTransform _downAw;
        bool _downAwe = false;
        /// <summary>
        /// 列決め
        /// </summary>
        [SerializeField]
        private Vector2 _ListCounts = Vector2.one;

        /// <summary>
        /// 横に存在する場合のPrefabサイズ
        /// </summary>
        private float _scrollPar = 1.0f;
        /// <summary>
        /// Height of one row in pixels (prefab height times _scrollPar), used by OnDrag to turn
        /// drag distance into lines; 0 disables dragging.
        /// </summary>
        private float _prefabHight;

        /// <summary>
        /// 範囲選択
        /// </summary>
        [SerializeField]
        private Navigation _navigation;

        /// <summary>
        /// Role of a slot or transition: up and down mark the top and bottom rows and the two
        /// transition targets, fit marks middle rows.
        /// </summary>
        public enum SelectDirect
        {
            none,
            up,
            down,
            left,
            right,
            fit,
        }
        public SelectedEventExpander selectedEventExpander { get { return _selectedEventExpander; } }
        /// <summary>
        /// Fetched once from this object and cached in _targetRect; slots and transition targets
        /// are parented to it.
        /// </summary>
        public RectTransform targetRect
        {
            get
            {
                _targetRect = _targetRect ?? GetComponent<RectTransform>();

                return _targetRect;
            }
        }

        /// <summary>
        /// GameObjectデータ
        /// </summary>
        public GameObject[] buff { get { return _buff.ToArray(); } }
        /// <summary>
        /// 実際位置
        /// </summary>
        [SerializeField]
        public int viewCount { get { return _viewLine * (int)_ListCounts.x+_ListIndex; } }
        /// <summary>
        /// 行数
        /// </summary>
        public int viewLine { get { return _viewLine; } set { _viewLine = value; } }

        /// <summary>
        /// Slot index (0 to columns×rows−1) of the selected slot. With 2 columns, _viewLine 2 and
        /// ListIndex 3, viewCount is 2×2+3 = 7.
        /// </summary>
        public int ListIndex { get { return _ListIndex; } set { _ListIndex = value; } }

        /// <summary>
        /// The window is at the first row when _viewLine is 0 and at the last when it equals
        /// MaxLine; transitions use these to leave the list instead of scrolling.
        /// </summary>
        public bool IsStart { get { return _viewLine == 0; } }
        public bool IsEnd { get { return _viewLine == MaxLine; } }

        //Naviagtion
        //===============================================================
        public GameObject NavigationUp
        {
            get
            {
                // Each Navigation* property returns the GameObject of the configured neighbour, or
                // null when none is set; transitions fall back to the list itself on null.
                return _navigation.selectOnUp != null ? _navigation.selectOnUp.gameObject:null;
            }
        }
        public GameObject NavigationDown
        {
            get
            {
                return _navigation.selectOnDown != null ? _navigation.selectOnDown.gameObject : null;
            }
        }
        public GameObject NavigationLeft
        {
            get
            {
                return _navigation.selectOnLeft != null ? _navigation.selectOnLeft.gameObject : null;
            }
        }
        public GameObject NavigationRight
        {
            get
            {
                return _navigation.selectOnRight != null ? _navigation.selectOnRight.gameObject : null;
            }
        }
        /// <summary>
        /// Relays slot selections from the selection helper, only while its IsEvent flag is set.
        /// </summary>
        [SerializeField]
        private ExpanderButtonEvent m_OnSelect;

        /// <summary>
        /// Tick音
        /// </summary>
        [SerializeField]
        protected SoundResources _soundResources = null;

        [SerializeField]
        protected SoundResources.SoundType _TickSoundType = SoundResources.SoundType.Tick;
        [SerializeField]
        protected AudioClip _TickSound;
        /// <summary>
        /// A configured SoundResources takes precedence, so a value assigned through the setter is
        /// only heard when _soundResources is null.
        /// </summary>
        public AudioClip TickSound { get { return _soundResources != null ? _soundResources.GetTypeAudio(_TickSoundType) : _TickSound; } set { _TickSound = value; } }

        /// <summary>
        /// Slots must exist before _buff[0] is read, so _ListCounts must give at least one column
        /// and one row.
        /// </summary>
        private void Awake()
        {
            _ListIndex = 0;

            CreatBuff();
            selectedEventExpander.OnSelectEvent.AddListener(OnSelectReciever);
            selectedEventExpander.SelectSelectable=_buff[0].GetComponent<Selectable>();
        }

        private void Start()
        {
        }

        private void Update()
        {
        }
        public void OnSelectReciever(ButtonEventData e)
        {
            if (m_OnSelect.IsEvent) m_OnSelect.Invoke(e);
        }
        /// <summary>
        /// Called by a slot when it is selected: records its fixed slot Index and redraws so the
        /// info panel follows the new viewCount.
        /// </summary>
        public void OnSelect(SimpleListExpanderReciever e)
        {
            _ListIndex = e.Index;
            SetViewDatas();
        }

        /// <summary>
        /// データ更新
        /// </summary>
        /// <param name="o"></param>
        /// <param name="rs"></param>
        public void SetDatas(List<object> o,bool rs)
        {
            // Sets the scroll range. With 11 items and _ListCounts (2,3): MaxCount = 5, remainder
            // 1, MaxLine = 5−3+1 = 3, the top row of the last window. A list shorter than the
            // window gives a negative value, which is clamped to 0.
            _List = o;

            MaxCount = (_List.Count / (int)_ListCounts.x);
            var c=_List.Count % (int)_ListCounts.x;
            MaxLine = (MaxCount - (int)_ListCounts.y)+(c>0?1:0);
            MaxLine = MaxLine < 0 ? 0 : MaxLine;

            if (_slider!=null)
            {
                _slider.minValue = 0;
                _slider.maxValue = MaxLine;
            }
            // rs true jumps back to the top. Otherwise the current line is kept but clamped to the
            // new MaxLine, so a shrinking list cannot leave the window past its end.
            if (rs)
            {
                _viewLine = 0;

                if (_slider != null)
                {
                    _slider.value = 0;
                }
            }
            else
            {
                _viewLine = _viewLine > MaxLine ? MaxLine : _viewLine;

                if (_slider != null)
                {
                    _slider.value = _viewLine;
                }
            }
            SetViewDatas();
        }

        /// <summary>
        /// Buffにデータの作成
        /// </summary>
        public void CreatBuff()
        {
            // Runs only once; later calls return while _buff exists, so slot count changes need
            // ResetBuff and a null _buff first.
            if (_buff != null) return;
            _buff = new List<GameObject>();

            _targetUp = new GameObject("targetUp");
            _targetUp.transform.SetParent(targetRect);
            var sup= _targetUp.AddComponent<SimpleListExpanderTransition>();
            sup.SetInit(this);
            sup.selectDirect = SelectDirect.up;

            _targetDown = new GameObject("targetDown");
            _targetDown.transform.SetParent(targetRect);
            var sdown = _targetDown.AddComponent<SimpleListExpanderTransition>();
            sdown.SetInit(this);
            sdown.selectDirect = SelectDirect.down;

            ResetBuff();

            GameObject temp;
            Vector2 size = _Prefab.GetComponent<RectTransform>().sizeDelta;
            // Row height feeds drag scrolling; _scrollPar is 1, so it equals the prefab height.
            _prefabHight = size.y * _scrollPar;
            int n = 0;
            for (int c = 0; c < (int)_ListCounts.y; c++)
            {
                for (int k = 0; k < (int)_ListCounts.x; k++)
                {
                    temp = Instantiate(_Prefab);

                    temp.transform.SetParent(targetRect);
                    temp.name = n.ToString();
                    RectTransform texRect = temp.GetComponent<RectTransform>();
                    texRect.localScale = Vector3.one;
                    texRect.anchorMax = new Vector2(0, 1);
                    texRect.anchorMin = new Vector2(0, 1);
                    texRect.pivot = new Vector2(0, 1);
                    // Slots are anchored at the top-left and laid out left to right, then
                    // downward. With prefab size (100,40), row 1 column 1 sits at (100,−40).
                    texRect.anchoredPosition = new Vector2(size.x * k, -size.y * c);

                    var scr = temp.AddComponent<SimpleListExpanderReciever>();
                    scr.Set(this);
                    scr.listIndex = n;
                    scr.Index = n;
                    // With a single row the first branch wins, so that row is marked up.
                    if (c == 0)
                    {
                        scr.selectDirection = SelectDirect.up;
                    }  
                    else if (c == (int)_ListCounts.y - 1)
                    {
                        scr.selectDirection = SelectDirect.down;
                    }
                    else
                    {
                        scr.selectDirection = SelectDirect.fit;
                    }

                    _buff.Add(temp);
                    n++;
                }
            }
            // The slots are linked to each other and to the two transition targets using the
            // column count. Left and right links are added only when neighbours are configured in
            // _navigation.
            NavigationSetters.SetterSelectable(_buff, (int)_ListCounts.x);
            NavigationSetters.SideSetter(_buff, _targetUp, PositionSide.Up, (int)_ListCounts.x);
            NavigationSetters.SideSetter(_buff, _targetDown, PositionSide.Down, (int)_ListCounts.x);

            if (_navigation.selectOnLeft != null)
            {
                NavigationSetters.SideSetter(NavigationSetters.ToSelectable(_buff),
                    _navigation.selectOnLeft, PositionSide.Left, (int)_ListCounts.x);
            }

            if (_navigation.selectOnRight != null)
            {
                NavigationSetters.SideSetter(NavigationSetters.ToSelectable(_buff),
                    _navigation.selectOnRight, PositionSide.Right, (int)_ListCounts.x);
            }
        }
        /// <summary>
        /// Buff書き換えする時リセット
        /// </summary>
        public void ResetBuff()
        {
            // Destroys every slot object and empties the list, creating the list if it was null.
            _buff = _buff != null ? _buff : new List<GameObject>();

            for (int i = 0; i < _buff.Count; i++)
            {
                Destroy(_buff[i]);
            }
            _buff.Clear();
        }

        /// <summary>
        /// データ更新
        /// </summary>
        public void UpdateViewDatas()
        {
            SetViewDatas();
        }

        /// <summary>
        /// データ更新
        /// </summary>
        public void SetViewDatas()
        {
            if (_List != null)
            {
                for (int c = 0; c < _buff.Count; c++)
                {
                    if (_buff[c] != null)
                    {
                        int n = (_viewLine * (int)_ListCounts.x) + c;
                        if (_ListHight)
                        {
                            n = (_viewLine * (int)_ListCounts.x) + (_buff.Count - 1 - c);
                            
                        }
                        // Slots past the end of the list are drawn with null but keep their
                        // computed index.
                        object temp = n < _List.Count ? _List[n] : null;
                        _buff[c].GetComponent<ISimpleListExpander>().OnDrawData(temp,true, n);
                        _buff[c].name = n.ToString();
                        // listIndex is rewritten on every redraw, so it always names the data item
                        // a slot currently shows, unlike its fixed Index.
                        _buff[c].GetComponent<SimpleListExpanderReciever>().listIndex = n;
                    }
                }
                // The info panel shows the item at viewCount, or null with index −1 when viewCount
                // is beyond the list.
                if (_infoList != null)
                {
                    ISimpleListExpander temp = _infoList.GetComponent<ISimpleListExpander>();
                    if (temp != null && viewCount < _List.Count) temp.OnDrawData(_List[viewCount], false,viewCount);
                    else if (temp != null) temp.OnDrawData(null, false, -1);
                }

                if (_upAw != null)
                {
                    _upAw.gameObject.SetActive(_viewLine> 0);
                }


                if (_downAw != null) { 
                    _downAw.gameObject.SetActive(_viewLine < MaxLine);
                }
            }

        }

        /// <summary>
        /// Returns null for indexes past the slot count.
        /// </summary>
        public GameObject GetBuff(int n)
        {
            if (n< _buff.Count)
            {
                return _buff[n];
            }
            else return null;
        }

        /// <summary>
        /// Moves one line per call whatever the magnitude: positive n (wheel up) lowers the slider
        /// value, negative raises it. The Slider clamps to 0..MaxLine, and the clamped value
        /// becomes the new line. It does nothing without a slider.
        /// </summary>
        public void SetScroll(float n)
        {
            if (_slider != null)
            {
                if (_ListHight)
                {
                    n = -n;
                }
                if (n > 0.0f) _slider.value--;
                if (n < 0.0f) _slider.value++;
                SetScrollAbs((int)_slider.value);
            }

        }
        /// <summary>
        /// Sets the line without clamping and without moving the slider; callers clamp first.
        /// </summary>
        public void SetScrollAbs(int n)
        {
            _viewLine = n;
            SetViewDatas();
        }

        public void SetScrollIndex(int n)
        {
            if (MaxLine > 0)
            {
                _viewLine = n / (int)_ListCounts.x;

                _viewLine = _viewLine < MaxLine ? _viewLine : MaxLine;

                if (_slider != null)
                {
                    _slider.value = _viewLine;
                }

                selectedEventExpander.SetSelectSelectable(GetBuffIndex(n));
                SetViewDatas();
            }
        }

        /// <summary>
        /// Maps a data index to the slot that shows it once the window is scrolled as
        /// SetScrollIndex does, using the same clamped line.
        /// </summary>
        public GameObject GetBuffIndex(int n)
        {
            int m = n / (int)_ListCounts.x;
            m = m < MaxLine ? m : MaxLine;

            int y = n - m * (int)_ListCounts.x;
            return _buff[y];
        }
        /// <summary>
        /// Mouseスクロール感知
        /// </summary>
        /// <param name="eventData"></param>
        public void OnScroll(PointerEventData eventData)
        {
            // The tick plays only when the window is at neither edge.
            if (!IsStart && !IsEnd && TickSound != null)
            {
                SoundManager.SoundManager5.Instance.PlaySystem(TickSound);
            }
            SetScroll(eventData.scrollDelta.y);
        }

        /// <param name="n"></param>
        public void OnScroll(float n)
        {
            // Takes a slider value, truncates it to a whole line and redraws, but only when a
            // slider is assigned.
            if (_slider != null)
            {
                SetScrollAbs((int)n);
            }
        }

        /// <summary>
        /// Returns the data index a slot shows, or 0 when obj is null or has no receiver, which
        /// cannot be told apart from item 0.
        /// </summary>
        public int GetViewCount(GameObject obj)
        {
            int n = 0;
            if (obj != null)
            {
                var simpleListExpanderReciever = obj.GetComponent<SimpleListExpanderReciever>();
                if ( simpleListExpanderReciever!= null) {
                    n = simpleListExpanderReciever.listIndex;
                }
            }
            return n;
        }

        /// <summary>
        /// Returns the listIndex of the Selectable's slot receiver, or 0 when sl is null.
        /// </summary>
        public int GetRecieverIndex(Selectable sl)
        {
            int n = 0;
            if (sl != null)
            {
                var simpleListExpanderReciever = sl.GetComponent<SimpleListExpanderReciever>();

                n = simpleListExpanderReciever.listIndex;
            }
            return n;
        }

        public object ListData { get { return GetListData(); } }
        /// <summary>
        /// 表示データ
        /// </summary>
        public object GetListData()
        {
            // Returns the item at viewCount (the selected slot's item), or null before SetDatas or
            // past the end.
            if (_List != null && viewCount < _List.Count)
            {
                return _List[viewCount];
            }
            return null;
        }

        /// <summary>
        /// Records the press height and starting line for the left button only; OnDrag measures
        /// from these.
        /// </summary>
        public void OnBeginDrag(PointerEventData eventData)
        {
            if (_slider != null)
            {
                if (eventData.button!= PointerEventData.InputButton.Left) return;
                startSwipe = eventData.pressPosition.y;
                startviewCount = _viewLine;
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (_slider != null)
            {
                startSwipe = 0;
                startviewCount = 0;
            }

        }

        /// <summary>
        /// Drag scrolling needs both a slider and a non-zero row height.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
            if (_slider != null)
            {
                if (eventData.button != PointerEventData.InputButton.Left) return;

                if (_prefabHight == 0) return;

                float count = _TouchReverse ? -eventData.position.y : eventData.position.y;
                // Lines moved are the vertical distance divided by the row height, truncated
                // toward zero. With a row height of 40, dragging 100 px up gives 2.
                int n = (int)((eventData.position.y - startSwipe) / (_prefabHight));

                n = _TouchReverse ? -n : n;

                int m = startviewCount + n;
                // Start line plus moved lines, kept within 0..MaxLine. The slider is then set to
                // match, since SetScrollAbs does not update it.
                m = m > 0 ? m : 0;
                m = m < MaxLine ? m : MaxLine;
                SetScrollAbs(m);
                _slider.value = m;
            }
        }
        /// <summary>
        /// Drag anchor values, reset to 0 by OnEndDrag.
        /// </summary>
        private float startSwipe = 0.0f;
        private int startviewCount = 0;
        int swaipeCount = 0;


    }
}
