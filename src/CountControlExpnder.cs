/*
 * Numeric counter and drag-and-drop helpers for Unity UI. CountControlExpnder holds an int value
 * and changes one decimal place per SetUpDown call according to its mode. It then clamps the
 * value, snaps it to a step, redraws one Text per digit and raises a UnityEvent<int>. DrugExpander
 * moves a target under the pointer during a left-button drag, keeps it inside a drag layer, and
 * puts it back under its recorded parent when the drag ends or when a DropReciever accepts it;
 * DropEventReciever and DropMasterReciever add click events and release polling. DrugExpanderBase
 * drags a target inside a fixed 1280×720 box while the shared static
 * ExpanderEventBase.selectTarget is set, and stores the raycast hit as the drop target at drag
 * end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 「カウントを操作するコンポーネント基底」を可変化した「カウントを操作するコンポーネント」
/// </summary>
public class CountControlExpnder : CoreSystem.CoreMonoBehaviour {
    /// <summary>
    /// Digit labels, one per decimal place; UpdateDraw reads indexes 0 to _count - 1, so the array
    /// needs at least _count entries, and null entries are skipped.
    /// </summary>
    [SerializeField]
    [SetComponent("value{0}", 7)]
    private Text[] _number;

    /// <summary>
    /// Number of digit places that UpdateDraw splits value into and that dial mode edits.
    /// </summary>
    [SerializeField]
    private int _count = 4;

    /// <summary>
    /// Upper bound applied at the end of each SetUpDown; when it is 0 or less, no click sound plays
    /// and every SetUpDown ends with value 0.
    /// </summary>
    public int valueLimit;
    /// <summary>
    /// Current count; SetInit and SetLimit do not clamp it, so it can sit outside 0..valueLimit
    /// until the next SetUpDown.
    /// </summary>
    public int value;
    public float par = 1;
    /// <summary>
    /// Grid that SetUpDown snaps to, only when greater than 1; both SetPar and SetStep write it.
    /// </summary>
    public int step = 1;

    [Serializable]
    public class CountControlEvent : UnityEngine.Events.UnityEvent<int>
    {

    }

    [SerializeField]
    private CMODE _mode;
    /// <summary>
    /// Picks how SetUpDown changes value. dial edits one digit and wraps it between 9 and 0 with no
    /// carry. clac adds or subtracts the place value and never wraps. mix is like clac, except that
    /// a down step on a value smaller than the place wraps around inside that place.
    /// </summary>
    public enum CMODE : int
    {
        dial,
        clac,
        mix,
    }

    [SerializeField]
    private CountControlEvent _callback;


    [SerializeField]
    private AudioClip _clickAudio;


    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

    /// <summary>
    /// Sets value and redraws without clamping and without invoking _callback.
    /// </summary>
    public void SetInit(int n)
    {
        value = n;
        UpdateDraw();
    }

    /// <summary>
    /// Changes only the bound; the current value is not clamped until the next SetUpDown.
    /// </summary>
    public void SetLimit(int n)
    {
        valueLimit = n;
        UpdateDraw();
    }

    /// <summary>
    /// Turns a fraction into an integer step by truncating its reciprocal: 0.25 gives 4, 0.3 gives
    /// 3 (1 / 0.3 ≈ 3.33), and any value of 1 or more gives 1.
    /// </summary>
    public void SetPar(float n)
    {
        step = n < 1 ? (int)(1 / n) : 1;
        UpdateDraw();
    }

    /// <summary>
    /// No range check; 1 or less turns snapping off, since SetUpDown snaps only when step &gt; 1.
    /// </summary>
    public void SetStep(int n)
    {
        step = n;
        UpdateDraw();
    }

    //データ更新と表示更新
    void UpdateDraw()
    {
        // Splits value into _count digits; the gray test below treats pars[i] as the digit for
        // 10^i.
        int[] pars = CoreMonoBehaviour.GetNumberParse(value, _count);

        for (int i = 0; i < _count; i++)
        {
            if (_number[i] != null)
            {
                if (i == 0)
                {
                    // The lowest place is grayed only when the whole value is 0.
                    _number[i].color = pars[i] == 0 && value == 0 ? Color.gray : Color.white;
                }
                else
                {
                    // Higher places are grayed only as leading zeros: with value 42, places 2 and
                    // 3 have 42 < 10^i and show gray 0s, while in 402 the 0 at place 1 stays white
                    // because 402 ≥ 10.
                    _number[i].color = pars[i] == 0 && value < System.Math.Pow(10, i) ? Color.gray : Color.white;

                }

                _number[i].text =
                    pars[i].ToString();
            }
        }
    }

    /// <summary>
    /// Hook that passes the signed place index straight to SetUpDown.
    /// </summary>
    public void OnUpDown(int e)
    {
        SetUpDown(e);
    }

    /// <summary>
    /// Ignores the event data; like SetUpDown, it plays the click only when valueLimit &gt; 0, then
    /// sets value to 0, redraws and notifies listeners.
    /// </summary>
    public void OnReset(CoreSystem.Expander.ButtonEventData e)
    {
        if (valueLimit > 0)
        {
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem(_clickAudio);
        }
        value = 0;
        UpdateDraw();

        if (_callback != null) _callback.Invoke(value);
    }


    /// <summary>
    /// The button's index is the signed place, so for example 2 steps the tens up and -2 steps them
    /// down.
    /// </summary>
    public void OnUpDown(CoreSystem.Expander.ButtonEventData e)
    {
        SetUpDown(e.buttonIndex);
    }


    /// <summary>
    /// The sign of nx gives the direction and its magnitude gives the decimal place, 1 being the
    /// ones place. The mode step runs first, then the clamp to 0..valueLimit, then snapping, then
    /// redraw and callback. Snapping after the clamp keeps its upward rounding within valueLimit.
    /// </summary>
    public void SetUpDown(int nx)
    {
        if (valueLimit > 0)
        {
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySystem(_clickAudio);
        }

        switch (_mode)
        {
            case CMODE.mix:
                // abs is the size of the next place up and top the size of the edited place: nx =
                // 3 gives top 100 and abs 1000; for nx = 1 both branches of top give 1.
                int abs = (int)Math.Pow(10, Math.Abs(nx));
                int top = Math.Abs(nx) - 1 == 0 ? 1 : (int)Math.Pow(10, Math.Abs(nx) - 1);
                // A down step on a value smaller than the place wraps inside it: value 5 with nx =
                // -2 adds 100 - 10 = 90, giving 95 before the clamp.
                if (value < top)
                {
                    value +=
                    nx > 0 ?
                    top
                    : abs - top
                    ;
                }
                else
                {
                    // Here value is at least top, so subtracting keeps it at zero or above.
                    value += nx > 0 ? top : -top;
                }
                break;
            case CMODE.dial:
                // Needs 1 ≤ |nx| ≤ _count, because |nx| - 1 indexes the digit array.
                int[] pars = CoreMonoBehaviour.GetNumberParse(value, _count);
                pars[Math.Abs(nx) - 1] += nx > 0 ? 1 : -1;
                // Each digit wraps on its own: 9 up becomes 0 without touching the next place, and
                // 0 down becomes 9; only the edited digit can be out of range.
                for (int i = 0; i < _count; i++)
                {
                    pars[i] = pars[i] < 0 ? 9 : pars[i];
                    pars[i] = pars[i] > 9 ? 0 : pars[i];
                }
                // Rebuilds the integer from the edited digits.
                value = CoreMonoBehaviour.SetNumberParse(pars);
                break;
            case CMODE.clac:
                int calcabs = (int)Math.Pow(10, Math.Abs(nx));
                int calctop = Math.Abs(nx) - 1 == 0 ? 1 : (int)Math.Pow(10, Math.Abs(nx) - 1);

                // No wrap here, unlike mix: 5 with nx = -2 stays 5, while 15 with nx = -2 becomes
                // 5.
                if (value < calctop)
                {
                    value += nx > 0 ? calctop : 0;
                }
                else
                {
                    value += nx > 0 ? calctop : -calctop;
                }
                break;
        }

        // Upper bound first, then lower, so a negative valueLimit still ends at 0; a mix wrap can
        // overshoot, e.g. limit 50 turns the 95 from 5 and nx = -2 into 50.
        value = value > valueLimit ? valueLimit : value;
        value = value < 0 ? 0 : value;

        if (step > 1)
        {
            if (value % step != 0)
            {
                // value rounded down to a multiple of step: step 5 and value 13 give 10.
                int parValue = (value - (value % step));

                if (nx > 0)
                {
                    // Going up rounds to the next multiple only if it fits: 13 becomes 15 with
                    // limit 20, but 10 with limit 14.
                    if (parValue + step <= valueLimit)
                    {
                        value = parValue + step;
                    }
                    else
                    {
                        value = parValue;
                    }
                }
                else
                {
                    // Going down, or nx = 0, rounds down; the result stays at or above 0 because
                    // value is not negative here.
                    value = parValue;
                }
            }
        }

        UpdateDraw();

        // Listeners get the final clamped and snapped value.
        if (_callback != null) _callback.Invoke(value);
    }
}




namespace CoreSystem.Expander
{
    /// <summary>
    /// Drop receiver that also reports single and double clicks through separate events; the sound
    /// types pick clips from the base class's SoundResources asset.
    /// </summary>
    [AddComponentMenu("Core/Expander/DrugDrop/DropEventReciever")]
    [DisallowMultipleComponent]
    public class DropEventReciever : DropReciever, UnityEngine.EventSystems.IPointerClickHandler
    {
        [SerializeField]
        protected SoundManager.SoundResources.SoundType _ClickSoundType;
        [SerializeField]
        protected SoundManager.SoundResources.SoundType _DoubleClickSoundType = SoundManager.SoundResources.SoundType.Tick;

        [SerializeField]
        private ExpanderButtonEvent _OnClick;
        [SerializeField]
        private ExpanderButtonEvent _OnDoubleClick;

        /// <summary>
        /// Both clip properties use the base class's lazily loaded asset and give null when it
        /// cannot be loaded.
        /// </summary>
        public AudioClip ClickSound { get { return (soundResources != null) ? soundResources.GetTypeAudio(_ClickSoundType) : null; } }

        public AudioClip DoubleClickSound { get { return (soundResources != null) ? soundResources.GetTypeAudio(_DoubleClickSoundType) : null; } }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
        {
            // Unity counts rapid successive clicks in clickCount, so a double click fires _OnClick
            // on its first press and _OnDoubleClick on its second; a third rapid click goes back
            // to _OnClick.
            if (eventData.clickCount == 2)
            {
                Debug.Log("_OnDoubleClick");
                // The event carries this object, index 0 and no expander data.
                _OnDoubleClick.Invoke(new ButtonEventData(this.gameObject, null, eventData, 0, null));
            }
            else
            {
                Debug.Log("_OnClick");
                _OnClick.Invoke(new ButtonEventData(this.gameObject, null, eventData, 0, null));
            }
        }
    }}
namespace CoreSystem.Expander
{
    /// <summary>
    /// Watcher that, once the pointer is released, puts a recorded drag target back under its
    /// original parent and then deactivates itself.
    /// </summary>
    [AddComponentMenu("Core/Expander/DrugDrop/DropMasterReciever")]
    [DisallowMultipleComponent]
    public class DropMasterReciever : MonoBehaviour, UnityEngine.EventSystems.IDropHandler
    {
        /// <summary>
        /// Object being dragged; set by SetDrugTarget and cleared by ResetDrag.
        /// </summary>
        public GameObject DrugTarget;
        /// <summary>
        /// While true, Update leaves the target alone; SetDrugTarget and ResetDrag both clear it.
        /// </summary>
        public bool IsDroping;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // Release means the left mouse button is up and there are no touches; Update runs only
            // while this object is active.
            if (!Input.GetMouseButton(0) && Input.touchCount <= 0)
            {
                if (DrugTarget != null && !IsDroping)
                {
                    ResetDrag();
                }
            }
        }



        /// <summary>
        /// Drops reaching this object trigger nothing here; release is handled by polling in
        /// Update.
        /// </summary>
        public void OnDrop(UnityEngine.EventSystems.PointerEventData eventData)
        {
        }

        public void OnPointerEnter(UnityEngine.EventSystems.PointerEventData eventData)
        {
        }

        public void ResetDrag()
        {
            // Does nothing once inactive, so a second call after deactivation has no effect.
            if (!this.gameObject.activeSelf) return;
            if (DrugTarget != null)
            {
                // The recorded target needs a DrugExpander, because its component is used without
                // a null check.
                DrugTarget.GetComponent<DrugExpander>().ResetPosision();
            }
            DrugTarget = null;
            IsDroping = false;
            // Deactivating stops the Update polling until SetActive(true) is called again.
            this.gameObject.SetActive(false);
            // Logged after clearing, so it prints IsDroping false and an empty target.
            Debug.Log("coreDropMasterReciever.SetDrugTarget.ResetDrag" + ".IsDroping= " + IsDroping + " DrugTarget=" + DrugTarget);

        }

        public bool activeSelf
        {
            get { return this.gameObject.activeSelf; }
        }


        public void SetActive(bool b)
        {
            this.gameObject.SetActive(b);
        }

        /// <summary>
        /// Records the target but does not activate this object, so polling runs only if it is
        /// active as well.
        /// </summary>
        public void SetDrugTarget(GameObject obj)
        {
            Debug.Log("coreDropMasterReciever.SetDrugTarget.startDrug= " + obj);
            IsDroping = false;
            DrugTarget = obj;

        }

    }
}
namespace CoreSystem.Expander
{
    /// <summary>
    /// Drag and drop support
    /// </summary>
    [AddComponentMenu("Core/Expander/DrugDrop/DropReciever")]
    [DisallowMultipleComponent]
    public class DropReciever : MonoBehaviour, UnityEngine.EventSystems.IDropHandler
    {
        /// <summary>
        /// Cached asset, filled on the first access of soundResources.
        /// </summary>
        protected SoundManager.SoundResources _soundResources;
        [SerializeField]
        protected SoundManager.SoundResources.SoundType _DropSoundType = SoundManager.SoundResources.SoundType.Tick;

        [SerializeField]
        private ExpanderData _expanderData;


        /// <summary>
        /// Loads the asset named SoundResources from a Resources folder on first use; if the load
        /// gives null, the next access tries again.
        /// </summary>
        protected SoundManager.SoundResources soundResources
        {
            get
            {
                if (_soundResources == null)
                {
                    _soundResources = Resources.Load<SoundManager.SoundResources>("SoundResources");
                }
                return _soundResources;
            }
        }
        public AudioClip DropSound { get { return (soundResources != null) ? soundResources.GetTypeAudio(_DropSoundType) : null; } }

        /// <summary>
        /// This receiver's data, sent first in the drop event's data array.
        /// </summary>
        public ExpanderData expanderData { get { return _expanderData; } }
        [SerializeField]
        private ExpanderButtonEvent m_OnDrop;

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }


        /// <summary>
        /// Replaces the whole drop event object, so listeners set on the previous one in the
        /// Inspector no longer fire.
        /// </summary>
        public void SetEndDrag(ExpanderButtonEvent ev)
        {
            m_OnDrop = ev;
        }

        public void OnDrop(UnityEngine.EventSystems.PointerEventData ev)
        {
            Debug.Log(StringExtensions.Field("OnDrop.eventData", ev.pointerDrag.name));
            // Only left-button drops that carry a dragged object go on.
            if (ev.button != UnityEngine.EventSystems.PointerEventData.InputButton.Left)
                return;

            if (ev.pointerDrag == null)
                return;

            // Only objects with a DrugExpander are accepted. The dragged object is put back first,
            // then listeners get this receiver, the dragged object, index -1 and both expander
            // data, with the receiver's first.
            DrugExpander d = ev.pointerDrag.GetComponent<DrugExpander>();
            if (d != null)
            {
                d.ResetPosision();
                m_OnDrop.Invoke(new ButtonEventData(this.gameObject, ev.pointerDrag, ev, -1, new ExpanderData[] { expanderData, d.expanderData }));
            }
        }

        /// <summary>
        /// Same notification as OnDrop, delayed one frame by yield return null, and without
        /// resetting the dragged object; as an iterator it does nothing unless run as a coroutine.
        /// </summary>
        IEnumerator OnDropEvent(UnityEngine.EventSystems.PointerEventData ev)
        {
            DrugExpander d = ev.pointerDrag.GetComponent<DrugExpander>();
            if (d != null)
            {
                yield return null;
                m_OnDrop.Invoke(new ButtonEventData(this.gameObject, ev.pointerDrag, ev, -1, new ExpanderData[] { expanderData, d.expanderData }));
            }
        }
    }
}
namespace CoreSystem.Expander
{
    /// <summary>
    /// Drag and drop support
    /// </summary>
    [AddComponentMenu("Core/Expander/DrugDrop/DrugExpander")]//基本・・・MonoBehaviourを継承したクラスにつける
    [DisallowMultipleComponent]//「このスクリプトをアタッチできるのは1オブジェクトに対して1スクリプト」という意味。
    public class DrugExpander : MonoBehaviour, 
        IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        /// <summary>
        /// vertical lets only y follow the pointer, horizontal only x, and none both.
        /// </summary>
        public enum LockType
        {
            none, vertical, horizontal
        }
        /// <summary>
        /// DrugingPlane
        /// </summary>
        [SerializeField]
        private Canvas _DrugingTarget;

        /// <summary>
        /// DrugObject
        /// </summary>
        [SerializeField]
        private GameObject _DrugTarget;

        /// <summary>
        /// Anchored position recorded in Awake and restored by ResetPosision.
        /// </summary>
        private Vector2 m_startPos;
        /// <summary>
        /// Offset between the press point and the target's position, set in OnBeginDrag and
        /// subtracted from the pointer in OnDrag so the grab point stays under the pointer.
        /// </summary>
        private Vector2 m_pointer;

        /// <summary>
        /// Parent that ResetPosision restores; taken in Awake and replaceable through
        /// SetPrentTarget.
        /// </summary>
        private Transform _parentBack;
        /// <summary>
        /// Child order restored together with the parent.
        /// </summary>
        private int _siblingIndex;




        [SerializeField]
        private LockType m_dragLockType = LockType.none;

        /// <summary>
        /// How OnBeginDrag sets m_pointer: 1 uses _ExtendPos alone, 2 uses the press offset plus
        /// _ExtendPos, and any other value uses the press offset.
        /// </summary>
        [SerializeField]
        private int _posMode = 0;


        [SerializeField]
        private ExpanderData _expanderData;
        [SerializeField]
        private ExpanderButtonEvent m_OnBeginDrag = new ExpanderButtonEvent();
        [SerializeField]
        private ExpanderButtonEvent m_OnDrag = new ExpanderButtonEvent();
        [SerializeField]
        private ExpanderButtonEvent m_OnEndDrag = new ExpanderButtonEvent();
        [SerializeField]
        private bool m_enableDrag = true;

        [SerializeField]
        private Vector2 _ExtendPos = Vector2.zero;

        public DrugExpander.LockType dragLockType
        {
            get { return this.m_dragLockType; }
            set { this.m_dragLockType = value; }
        }
        public void AddBeginDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnBeginDrag.AddListener(ev);
        }

        public void RemoveBeginDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnBeginDrag.RemoveListener(ev);
        }
        /// <summary>
        /// RemoveAllListeners clears only runtime listeners, so listeners set in the Inspector
        /// still fire along with ev; the Drag and EndDrag setters behave the same way.
        /// </summary>
        public void SetBeginDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnBeginDrag.RemoveAllListeners();
            m_OnBeginDrag.AddListener(ev);
        }
        /// <summary>
        /// Swaps the event object itself, dropping every listener of the old one, Inspector ones
        /// included; the other ExpanderButtonEvent setters behave the same way.
        /// </summary>
        public void SetBeginDrag(ExpanderButtonEvent ev)
        {
            m_OnBeginDrag = ev;
        }
        public void AddDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnDrag.AddListener(ev);
        }
        public void RemoveDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnDrag.RemoveListener(ev);
        }
        public void SetDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnDrag.RemoveAllListeners();
            m_OnDrag.AddListener(ev);
        }
        public void SetDrag(ExpanderButtonEvent ev)
        {
            m_OnDrag = ev;
        }
        public void AddEndDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnEndDrag.AddListener(ev);
        }
        public void RemoveEndDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnEndDrag.RemoveListener(ev);
        }
        public void SetEndDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnEndDrag.RemoveAllListeners();
            m_OnEndDrag.AddListener(ev);
        }
        public void SetEndDrag(ExpanderButtonEvent ev)
        {
            m_OnEndDrag = ev;
        }


        /// <summary>
        /// When false, all three drag handlers return at once, so OnEndDrag also skips
        /// ResetPosision.
        /// </summary>
        public bool enableDrag
        {
            get { return this.m_enableDrag; }
            set { this.m_enableDrag = value; }
        }
        public ExpanderData expanderData { get { return _expanderData; } }

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Always allows the drag; OnBeginDrag and OnDrag both check it.
        /// </summary>
        public bool GetTargetEnabled()
        {
            return true;
        }



        public void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (!enableDrag)
                return;

            if (eventData.button != UnityEngine.EventSystems.PointerEventData.InputButton.Left)
                return;

            if (!GetTargetEnabled())
            {
                return;
            }


            // Starts from zero, so mode 2's += builds on 0 rather than on the previous drag's
            // offset.
            m_pointer = default(Vector2);
            switch (_posMode)
            {
                case 1:
                    // A fixed offset, whatever point was pressed.
                    m_pointer.x = _ExtendPos.x;
                    m_pointer.y = _ExtendPos.y;
                    break;

                case 2:
                    m_pointer.x += 
                    eventData.pressPosition.x - _DrugTarget.transform.position.x + _ExtendPos.x;
                    m_pointer.y += 
                    eventData.pressPosition.y - _DrugTarget.transform.position.y + _ExtendPos.y;
                    break;

                default:
                    // A press at (300, 200) on a target at (280, 190) gives (20, 10); OnDrag then
                    // places the target at the pointer minus (20, 10).
                    m_pointer.x = eventData.pressPosition.x - _DrugTarget.transform.position.x;
                    m_pointer.y = eventData.pressPosition.y - _DrugTarget.transform.position.y;
                    break;
                
            }

            // This object, no second object, index -1 and only its own data.
            m_OnBeginDrag.Invoke(new ButtonEventData(this.gameObject, null, eventData, -1, new[] { expanderData }));

        }

        public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (!enableDrag)
                return;
            if (eventData.button != UnityEngine.EventSystems.PointerEventData.InputButton.Left)
                return;
            // The target is put back before listeners run, so they see it at its home parent and
            // position.
            ResetPosision();
            // The object under the pointer at release goes out as the second object.
            m_OnEndDrag.Invoke(new ButtonEventData(this.gameObject, eventData.pointerEnter, eventData, -1, new[] { expanderData }));
        }

        public void ResetPosision()
        {
            // Checks this component's own parent, not _DrugTarget's; the two agree when
            // _DrugTarget is this object, and when the parents match, the anchored position is
            // left as is.
            if (transform.parent != _parentBack)
            {
                _DrugTarget.transform.SetParent(_parentBack);
                _DrugTarget.transform.SetSiblingIndex(_siblingIndex);
                _DrugTarget.GetComponent<RectTransform>().anchoredPosition = m_startPos;
            }
        }

        public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (!enableDrag)
                return;

            if (eventData.button != UnityEngine.EventSystems.PointerEventData.InputButton.Left)
                return;

            if (!GetTargetEnabled())
            {
                return;
            }

            // SetParent keeps the world position by default, so moving into the drag layer does
            // not make the target jump.
            if (_DrugingTarget != null)
                _DrugTarget.transform.SetParent(_DrugingTarget.transform as Transform);

            // Starts from the current position, so a locked axis keeps its value.
            var pos = _DrugTarget.transform.position;
            switch (dragLockType)
            {
                case LockType.none:
                    pos.x = eventData.position.x - this.m_pointer.x;
                    pos.y = eventData.position.y - this.m_pointer.y;
                    break;

                case LockType.vertical:
                    pos.y = eventData.position.y - this.m_pointer.y;
                    break;

                case LockType.horizontal:
                    pos.x = eventData.position.x - this.m_pointer.x;
                    break;
            }
            _DrugTarget.transform.position = pos;


            //Rectの移動可能範囲を制限するための幅
            Vector3 rectpos = _DrugTarget.transform.position;
            // GetWorldCorners puts bottom-left at 0 and top-right at 2; overhang past the drag
            // layer is pushed back, e.g. a left edge at x = -15 against a layer edge at 0 moves
            // the target 15 to the right.
            Vector3[] corners = new Vector3[4];
            _DrugTarget.GetComponent<RectTransform>().GetWorldCorners(corners);
            Vector3[] draglayerangle = new Vector3[4];
            _DrugingTarget.GetComponent<RectTransform>().GetWorldCorners(draglayerangle);

            rectpos.x += corners[0].x < draglayerangle[0].x ? draglayerangle[0].x - corners[0].x : 0;
            rectpos.x -= corners[2].x > draglayerangle[2].x ? corners[2].x - draglayerangle[2].x : 0;
            rectpos.y += corners[0].y < draglayerangle[0].y ? draglayerangle[0].y - corners[0].y : 0;
            rectpos.y -= corners[2].y > draglayerangle[2].y ? corners[2].y - draglayerangle[2].y : 0;

            _DrugTarget.transform.position = rectpos;

            // Fired after the clamp, so listeners see the final position.
            m_OnDrag.Invoke(new ButtonEventData(this.gameObject, null, eventData, -1, new[] { expanderData }));
        }


        /// <summary>
        /// Returns the first element equal to tar, or null when none matches; the array overload
        /// copies into a list first.
        /// </summary>
        [Obsolete()]
        public static GameObject GetDropGameObject(List<GameObject> obj, GameObject tar)
        {
            return obj.FirstOrDefault(a => a.Equals(tar));
        }

        [Obsolete()]
        public static GameObject GetDropGameObject(GameObject[] obj, GameObject tar)
        {
            return GetDropGameObject((new List<GameObject>(obj)), tar);
        }

        /// <summary>
        /// Returns obj when it equals tar, otherwise null.
        /// </summary>
        [Obsolete()]
        public static GameObject GetDropGameObject(GameObject obj, GameObject tar)
        {
            var ret = obj.Equals(tar);
            return ret ? obj : null;
        }
        /// <summary>
        /// Changes only the parent ResetPosision returns to; the sibling index and start position
        /// stay those from Awake.
        /// </summary>
        public void SetPrentTarget(Transform p){
            _parentBack = p;
        }
        /// <summary>
        /// Records the home state before any drag; _DrugTarget has to be assigned by then, because
        /// its RectTransform is read here.
        /// </summary>
        void Awake()
        {
            m_startPos = _DrugTarget.GetComponent<RectTransform>().anchoredPosition;
            _parentBack = _DrugTarget.transform.parent;
            _siblingIndex = _DrugTarget.transform.GetSiblingIndex();
        }
    }
}
namespace CoreSystem.Expander
{
    /// <summary>
    /// Drag and drop support
    /// </summary>
    [RequireComponent(typeof(CanvasGroup))]
     public partial class DrugExpanderBase<T,X>
        : UIBehaviour,
        IBeginDragHandler, IDragHandler, IEndDragHandler
        where T : ExpanderBase<X>
        where X : UnityEngine.UI.Selectable
    {
        /// <summary>
        /// This generic class's own axis lock: vertical moves only y, horizontal only x.
        /// </summary>
        public enum LockType
        {
            none, vertical, horizontal
        }

        /// <summary>
        /// ボタン背景
        /// </summary>
        [SerializeField]
        protected T m_ButtonTarget;
        /// <summary>
        /// Both drag handlers require this expander to be active and its ButtonTarget interactable;
        /// at drag end the button image's overrideSprite is cleared.
        /// </summary>
        public T ButtonTarget { get { return this.m_ButtonTarget; } }

        /// <summary>
        /// Index placed into every drag event this component raises.
        /// </summary>
        public int ButtonIndex = 0;


        /// <summary>
        /// ドラッグオブジェクト
        /// </summary>
        [SerializeField]
        protected GameObject m_dragTarget;
        public GameObject dragTarget
        {
            get { return this.m_dragTarget; }
            set { this.m_dragTarget = value; }
        }



        /// <summary>
        /// Restored at drag end when retrunPos is true; otherwise the target goes to (0, 0).
        /// </summary>
        protected Vector2 m_startPos;//記録用
        protected Vector2 m_ancPos;//record position
        /// <summary>
        /// Subtracted from the pointer in OnDrag when centerPos is false.
        /// </summary>
        protected Vector2 m_pointer;


        [SerializeField]
        protected LockType m_dragLockType;

        public LockType dragLockType
        {
            get { return this.m_dragLockType; }
            set { this.m_dragLockType = value; }
        }

        //ボタンが有効かどうか
        [SerializeField]
        protected bool m_enableDrag;
        /// <summary>
        /// Static fields of a generic class exist once per constructed type, so each T, X pair has
        /// its own value; when it is non-empty, OnEndDrag moves the drag target under
        /// m_DrugPlaneBack.
        /// </summary>
        public static string DrugPlane;
        protected Transform m_DrugPlaneBack;
        [SerializeField]
        private bool m_CenterPos = false;

        [SerializeField]
        protected ExpanderButtonEvent m_OnBeginDrag = new ExpanderButtonEvent();
        [SerializeField]
        protected ExpanderButtonEvent m_OnDrag = new ExpanderButtonEvent();
        [SerializeField]
        protected ExpanderButtonEvent m_OnEndDrag = new ExpanderButtonEvent();

        [SerializeField]
        private bool m_retrunPos = true;
        public void AddBeginDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnBeginDrag.AddListener(ev);
        }

        public void RemoveBeginDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnBeginDrag.RemoveListener(ev);
        }

        public void SetBeginDrag(ExpanderButtonEvent ev)
        {
            m_OnBeginDrag = ev;
        }

        public void AddDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnDrag.AddListener(ev);
        }

        public void RemoveDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnDrag.RemoveListener(ev);
        }

        public void SetDrag(ExpanderButtonEvent ev)
        {
            m_OnDrag = ev;
        }

        public void AddEndDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnEndDrag.AddListener(ev);
        }

        public void RemoveEndDrag(UnityEngine.Events.UnityAction<ButtonEventData> ev)
        {
            m_OnEndDrag.RemoveListener(ev);
        }
        public void SetEndDrag(ExpanderButtonEvent ev)
        {
            m_OnEndDrag = ev;
        }

        public bool enableDrag
        {
            get { return this.m_enableDrag; }
            set { this.m_enableDrag = value; }
        }
        public bool retrunPos
        {
            get { return this.m_retrunPos; }
            set { this.m_retrunPos = value; }
        }
        public bool centerPos
        {
            get { return this.m_CenterPos; }
            set { this.m_CenterPos = value; }
        }

        public void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (eventData.button != UnityEngine.EventSystems.PointerEventData.InputButton.Left)
                return;
            // Drag end is handled only for an active, interactable button with dragging enabled.
            if (m_ButtonTarget.IsActive() && m_ButtonTarget.ButtonTarget.IsInteractable() && enableDrag)
            {
                // The drop part needs the shared static ExpanderEventBase.selectTarget and clears
                // it at the end, so a repeated end-drag does not run it again.
                if (ExpanderEventBase.selectTarget != null)
                {
                    GameObject dropGameObject = eventData.pointerCurrentRaycast.gameObject;
                    Debug.Log("OnEndDrag= " + ExpanderEventBase.selectTarget + ":" + eventData.position.x + "," + eventData.position.y + "->" + dropGameObject);
                    // The object hit by the pointer's raycast is stored as the shared drop target
                    // before listeners run.
                    ExpanderEventBase.selectTargetDrop = dropGameObject;
                    if (!string.IsNullOrEmpty(DrugPlane)) m_dragTarget.transform.SetParent(m_DrugPlaneBack);
                    this.m_OnEndDrag.Invoke(new ButtonEventData(ExpanderEventBase.selectTarget, ExpanderEventBase.selectTargetDrop, eventData, ButtonIndex, null));
                    // The position is reset after listeners run, so they still see where the
                    // target was dropped.
                    if (m_retrunPos) m_dragTarget.GetComponent<RectTransform>().anchoredPosition = m_startPos;
                    else m_dragTarget.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
                    ExpanderEventBase.selectTarget = null;
                }
                // Runs whenever the gate passes, even with no selectTarget: raycast blocking is
                // turned back on, and the selection and override sprite are cleared.
                GetComponent<CanvasGroup>().blocksRaycasts = true;
                if (EventSystem.current != null)
                {
                    EventSystem.current.SetSelectedGameObject(null);
                    m_ButtonTarget.ButtonTarget.image.overrideSprite = null;
                }
            }
        }
        public void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (eventData.button != UnityEngine.EventSystems.PointerEventData.InputButton.Left)
                return;
            // Same gate as OnEndDrag, and moves happen only while selectTarget is set.
            if (m_ButtonTarget.IsActive() && m_ButtonTarget.ButtonTarget.IsInteractable() && enableDrag)
            {
                if (ExpanderEventBase.selectTarget != null)
                {
                    // Starts from the current position, so a locked axis keeps its value.
                    float x = m_dragTarget.transform.position.x;
                    float y = m_dragTarget.transform.position.y;
                    switch (dragLockType)
                    {
                        case LockType.none:
                            if (m_CenterPos)
                            {
                                x = eventData.position.x;
                                y = eventData.position.y;
                            }
                            else
                            {
                                x = eventData.position.x - m_pointer.x;
                                y = eventData.position.y - m_pointer.y;
                            }
                            break;
                        case LockType.vertical:
                            if (m_CenterPos)
                            {
                                y = eventData.position.y;
                            }
                            else
                            {
                                y = eventData.position.y - m_pointer.y;
                            }
                            break;
                        case LockType.horizontal:
                            if (m_CenterPos)
                            {
                                x = eventData.position.x;
                            }
                            else
                            {
                                x = eventData.position.x - m_pointer.x;
                            }
                            break;
                    }
                    // Kept inside a fixed box from (0, 0) to (1280, 720) in the same space as
                    // eventData.position: a pointer at x = 1300 holds the target at 1280.
                    if (x < 0) x = 0; if (x > 1280) x = 1280;
                    if (y < 0) y = 0; if (y > 720) y = 720;
                    m_dragTarget.transform.position = new Vector2(x, y);

                    //ドロップ判定
                    GameObject obj = eventData.pointerCurrentRaycast.gameObject;
                    this.m_OnDrag.Invoke(new ButtonEventData(this.gameObject, obj, eventData, ButtonIndex, null));
                }
            }
        }
        /// <summary>
        /// ドロップされてたか
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="tar"></param>
        /// <returns></returns>
        public static GameObject GetDropGameObject(List<GameObject> obj, GameObject tar)
        {
            // Returns the first list element equal to tar, or null; the array overload copies into
            // a list first.
            return obj.FirstOrDefault(a => a.Equals(tar));
        }

        public static GameObject GetDropGameObject(GameObject[] obj, GameObject tar)
        {
            return GetDropGameObject((new List<GameObject>(obj)), tar);
        }

        public static GameObject GetDropGameObject(GameObject obj, GameObject tar)
        {
            var ret = obj.Equals(tar);
            return ret ? obj : null;
        }

        /// <summary>
        /// These overloads compare against the event's selectTargetDrop instead of a given object.
        /// </summary>
        public static GameObject GetDropGameObject(List<GameObject> obj, ButtonEventData ev)
        {
            return obj.FirstOrDefault(a => a.Equals(ev.selectTargetDrop));
        }

        public static GameObject GetDropGameObject(GameObject obj, ButtonEventData ev)
        {
            var ret = obj.Equals(ev.selectTargetDrop);
            return ret ? obj : null;
        }
    }
}
namespace CoreSystem.Expander
{
    /// <summary>
    /// Drag and drop support
    /// </summary>
    [RequireComponent(typeof(UnityEngine.UI.Button))]
    public class DrugUnitExpander : DrugExpander
    {
    }
}
namespace CoreSystem.Expander
{
    /// <summary>
    /// Forwards every pointer click on this object to m_OnClick, together with the configured
    /// index.
    /// </summary>
    [AddComponentMenu("Core/Expander/Navigation/EventClickExpander")]//基本・・・MonoBehaviourを継承したクラスにつける
    [DisallowMultipleComponent]//「このスクリプトをアタッチできるのは1オブジェクトに対して1スクリプト」という意味。
    /// <summary>
    /// Events support
    /// </summary>
    public class EventClickExpander : MonoBehaviour,
    UnityEngine.EventSystems.IPointerClickHandler
    {
        /// <summary>
        /// Index placed into each click event's data.
        /// </summary>
        public int buttonIndex = 0;
        [SerializeField]
        private ExpanderButtonEvent m_OnClick;

        // Update is called once per frame
        void Update()
        {
        }

        public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
        {
            this.m_OnClick.Invoke(new ButtonEventData(this.gameObject, null, eventData, buttonIndex, null));
        }
    }
}
