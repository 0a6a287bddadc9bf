/*
 * Links a clickable UI element to an InfoHandlerBase panel in the scene. Hovering previews the
 * element's ExpanderData value on the handler, and leaving restores whatever is pinned there. A
 * single left click pins that value on the handler's stack, or releases it when it already
 * matches. Every frame, UpdateCheck shows the _check object only while this element's value equals
 * the pinned one, as judged by the overridable CheckEqualsStack.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using CoreSystem.Expander;

namespace CoreSystem
{
    public class InfoReceiverBase : CoreMonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
    {
        [SerializeField]
        protected GameObject _enableTarget;
        [SerializeField]
        protected GameObject _check;

        /// <summary>
        /// Fetches the Image of _check on first access and caches it; once cached it is not fetched
        /// again, even if _check changes.
        /// </summary>
        protected Image _checkImage
        {
            get
            {
                if (_check != null && _image == null)
                {
                    _image = _check.GetComponent<Image>();
                }

                return _image;
            }
        }

        private Image _image;

        [SerializeField]
        protected ExpanderData _ExpanderData;

        public object Data
        {
            get { if (_ExpanderData != null) { return _ExpanderData.Data; } return null; }
        }

        /// <summary>
        /// Returns default(T) when there is no data, but the hard cast throws InvalidCastException
        /// for a value of another type.
        /// </summary>
        public T Get<T>()
        {
            T r = default(T);
            if (_ExpanderData != null && _ExpanderData.Data != null)
            {
                r = (T)_ExpanderData.Data;
            }

            return r;
        }

        [SerializeField]
        protected InfoHandlerBase _infoHandlerBase;
        [SerializeField]
        protected string _infoHandlerBaseName;

        /// <summary>
        /// Finds the handler by GameObject name when none is assigned; GameObject.Find only sees
        /// active objects, so the lookup repeats on each access until it succeeds.
        /// </summary>
        protected InfoHandlerBase infoHandlerBase
        {
            get
            {
                if (_infoHandlerBase == null)
                {
                    var obj = GameObject.Find(_infoHandlerBaseName);
                    if (obj != null)
                    {
                        _infoHandlerBase = obj.GetComponent<InfoHandlerBase>();
                    }
                }
                return _infoHandlerBase;
            }
        }

        void Awake()
        {

        }

        void Start()
        {

        }

        void Update()
        {
            UpdateCheck();
        }


        /// <summary>
        /// While _enableTarget is active the check mark follows the match; once it is inactive, a
        /// pinned value belonging to this element is released and the mark is hidden.
        /// </summary>
        public void UpdateCheck()
        {
            if (infoHandlerBase != null && _check != null)
            {
                if (_enableTarget.activeSelf)
                {
                    var e = false;
                    if (!_ExpanderData.IsNull)
                    {
                        e = EqualsStack();
                    }
                    if (_check.gameObject.activeSelf != e)
                    {
                        _check.gameObject.SetActive(e);
                    }
                }
                else
                {
                    infoHandlerBase.ClearStack(EqualsStack());
                    _check.gameObject.SetActive(false);
                }
            }
        }


        public bool EqualsStack()
        {
            var n = false;
            var stack = infoHandlerBase.GetStackData();
            if (stack != null && Data != null)
            {
                n = CheckEqualsStack(stack, Data);
            }
            return n;
        }


        /// <summary>
        /// The base version never matches, so the check mark stays off and every click pins until a
        /// subclass overrides this.
        /// </summary>
        public virtual bool CheckEqualsStack(object stack, object data)
        {
            return false;
        }

        [SerializeField]
        public bool Intaractalbe = true;
        public bool NotClear = true;

        /// <summary>
        /// With NotClear false, clicking an already pinned element pins it again instead of
        /// releasing it; double clicks do nothing.
        /// </summary>
        public virtual void OnPointerClick(PointerEventData ev)
        {
            if (Intaractalbe)
            {
                if (ev.button == PointerEventData.InputButton.Left)
                {
                    if (ev.clickCount == 2)
                    {

                    }
                    else if (ev.clickCount == 1)
                    {
                        if (EqualsStack() && NotClear)
                        {
                            infoHandlerBase.ClearStack();
                        }
                        else
                        {
                            infoHandlerBase.SetDataStack(_ExpanderData.Data);
                            infoHandlerBase.OnShow();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// SetData ignores the value when it is already shown, so re-entering the same element does
        /// not redraw.
        /// </summary>
        public virtual void OnPointerEnter(PointerEventData ev)
        {
            if (_ExpanderData.Data != null)
            {
                infoHandlerBase.SetData(_ExpanderData.Data);
                infoHandlerBase.OnShow();
            }
        }

        public virtual void OnPointerExit(PointerEventData ev)
        {
            infoHandlerBase.SetDataRecall();
        }

        public override void ResetComponent()
        {
            _check = CheckComponents<GameObject>(_check, "Check");
            _ExpanderData = CheckComponents<ExpanderData>(_ExpanderData, "this");
        }

        public override void OnValidateComponent()
        {
            _check = CheckComponents<GameObject>(_check, "Check");
            _ExpanderData = CheckComponents<ExpanderData>(_ExpanderData, "this");
        }
    }
}
