/*
 * Holds the state behind an info panel: _data is the value currently shown and _stack is the value
 * pinned by a click. Receivers call SetData to preview on hover, SetDataStack to pin,
 * SetDataRecall to fall back to the pinned value on exit, and ClearStack to release it. Subclasses
 * draw the current value in ViewData. Serialized flags decide whether pinning is kept and whether
 * OnShow and OnHide actually toggle the _info object.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public abstract class InfoHandlerBase : CoreSystem.CoreMonoBehaviour
{
    protected object _data { get; private set; }
    public object Data { get { return _data; } }

    protected object _stack { get; set; }
    public object Stack { get { return _stack; } }

    [SerializeField]
    protected bool _enableStack = true;
    [SerializeField]
    protected GameObject _info;

    [SerializeField]
    protected bool _exitStack;
    [SerializeField]
    protected bool _OnShow;
    [SerializeField]
    protected bool _OnHide;

    public object _datas { get; private set; }

    [Serializable]
    public class InfoHandlerBaseStackEvent : UnityEvent<object> { }

    [SerializeField]
    private InfoHandlerBaseStackEvent _dataEvent = null;

    [SerializeField]
    private InfoHandlerBaseStackEvent _stackEvent = null;

    [SerializeField]
    private InfoHandlerBaseStackEvent _releaseEvent = null;

    void Start()
    {

    }

    void Update()
    {

    }

    /// <summary>
    /// The stack event fires before _exitStack is checked, so with _exitStack set listeners are
    /// notified but nothing stays pinned; with _enableStack false nothing is pinned and no event
    /// fires.
    /// </summary>
    public void SetDataStack(object obj)
    {
        _data = obj;
        _stack = _enableStack ? obj : null;
        if (_stack != null)
        {
            _stackEvent.Invoke(_stack);
        }

        if (_exitStack)
        {
            _stack = null;
        }
    }

    /// <summary>
    /// Restores the pinned value after a hover preview; with nothing pinned and _OnHide set, the
    /// panel is hidden and cleared instead.
    /// </summary>
    public void SetDataRecall()
    {
        _data = _stack;
        if (_data != null)
        {
            ViewData();
        }
        else if (_OnHide)
        {
            OnHide(true);
        }
    }

    public bool IsStack
    {
        get { return _stack != null; }
    }

    public void ClearStack()
    {
        _stack = null;
        _releaseEvent.Invoke(_stack);
    }

    public void ClearStack(bool b)
    {
        if (b)
        {
            ClearStack();
        }
    }

    /// <summary>
    /// Returns -1 without searching when nothing is pinned, otherwise the first index matching fc.
    /// </summary>
    public int FindStack<T>(List<T> da, Predicate<T> fc)
    {
        var r = -1;
        if (_stack != null)
        {
            r = da.FindIndex(fc);
        }

        return r;
    }

    public void OnShow()
    {
        OnShow(_OnShow);
    }

    public void OnShow(bool b)
    {
        if (b)
        {
            _info.SetActive(true);
        }
    }

    public void OnHide()
    {
        OnHide(_OnHide);
    }

    /// <summary>
    /// Always clears the stack and the current value; b only decides whether _info is deactivated.
    /// </summary>
    public void OnHide(bool b)
    {
        ClearStack();
        _data = null;
        if (b)
        {
            _info.SetActive(false);
        }
    }

    /// <summary>
    /// Null and the reference already shown are ignored, so ViewData and the data event run only on
    /// a change.
    /// </summary>
    public void SetData(object obj)
    {
        if (obj != null && _data != obj)
        {
            _data = obj;
            if (_data != null)
            {
                ViewData();
                _dataEvent.Invoke(_data);
            }
        }
    }

    public T GetData<T>() where T : class
    {
        T r = null;
        if (_data != null)
        {
            r = _data as T;
        }
        return r;
    }

    public object GetStackData()
    {
        object r = null;
        if (_stack != null)
        {
            r = _stack;
        }
        return r;
    }

    public T GetDataSelect<T>() where T : class
    {
        T r = null;
        if (_stack != null)
        {
            r = _stack as T;
        }
        return r;
    }

    public void SetDataObject(object obj)
    {
        if (obj != null && _datas != obj)
        {
            _datas = obj;
            if (_datas != null)
            {
                ViewData();
            }
        }
    }

    public void UpdateData()
    {
        if (_data != null)
        {
            ViewData();
        }
    }

    public void ClearData()
    {
        _data = null;
    }

    public virtual void ViewData() { }

    public virtual void ViewClear() { }
}
