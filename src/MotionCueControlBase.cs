/*
 * Keeps a first-in first-out queue of cues, each holding a mode of type T plus optional arguments
 * or a callback. CueStart runs a coroutine that takes cues off the queue one by one and waits on
 * the subclass's QueExec for each. Because the queue count is checked again each time, cues added
 * during the run are also handled.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;

public abstract class MotionCueControlBase <T>: CoreMonoBehaviour
{
    private          Queue<CUE>       _cue = new Queue<CUE>();
    private          Coroutine        _cueCoroutine;
    public           bool             Kill = true;

    // Use this for initialization
    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /// <summary>
    /// Clears the stored coroutine handle once the queue is empty.
    /// </summary>
    private IEnumerator CueStartExec()
    {
        while (_cue.Count > 0)
        {
            CUE ob = _cue.Dequeue();
            Debug.Log("CueStartExec = " + ob.mode);
            yield return QueExec(ob);
        }
        _cueCoroutine = null;
    }

    public Coroutine CueStart()
    {
        _cueCoroutine = StartCoroutine(CueStartExec());
        return _cueCoroutine;
    }

    /// <summary>
    /// Waits on the started coroutine, so the caller resumes only after the queue has drained.
    /// </summary>
    public IEnumerator CueStartWait()
    {
        _cueCoroutine = StartCoroutine(CueStartExec());
        yield return _cueCoroutine;
    }

    public class CUE
    {
        public T        mode;
        public object[] option;
        public System.Action action;

        public CUE()
        {
            mode = default(T);
            option = null;
            action = null;
        }
    }

    private void CueKill()
    {
        StopCoroutine(_cueCoroutine);
        _cueCoroutine = null;
    }

    private void CueStop()
    {
        StopCoroutine(_cueCoroutine);
        _cueCoroutine = null;
    }

    public void Add(T m)
    {
        CUE ob = new CUE();
        ob.mode = m;
        _cue.Enqueue(ob);
    }

    /// <summary>
    /// The arguments are copied, so changing the caller's array later does not alter the queued
    /// cue.
    /// </summary>
    public void Add(T m, params object[] obj)
    {
        CUE ob = new CUE();
        ob.mode   = m;
        ob.option = new object[obj.Length];
        for (int i = 0; i < obj.Length; i++)
        {
            ob.option[i] = obj[i];
        }

        _cue.Enqueue(ob);
    }

    public void Add(T m, System.Action ac)
    {
        CUE ob = new CUE();
        ob.mode   = m;
        ob.action = ac;
        _cue.Enqueue(ob);
    }

    /// <summary>
    /// Removes pending cues; a cue already running in QueExec carries on.
    /// </summary>
    public void Clear()
    {
        _cue.Clear();
    }

    public abstract IEnumerator QueExec(CUE obj);
}
