/*
 * Coroutine yield instructions. The base waits while a condition holds and stops at a time limit
 * counted from the first keepWaiting poll. WaitForSecondsSkip also ends once a static skip frame
 * passes its creation frame. WaitForSecondsSkipEvent ends on its own flag. Finishing or Reset
 * clears the deadline, so a reused instance starts timing afresh.
 */
using System;
using UnityEngine;

/// <summary>
/// 条件の間、秒数まで待つ (秒数が負なら条件だけ、条件が無ければ秒数だけ)
/// </summary>
public class WaitForSecondsSkipFunc : CustomYieldInstruction
{
    readonly float _seconds;

    readonly Func<bool> _func;

    /// <summary>
    /// A negative value means the deadline has not started.
    /// </summary>
    float _until = -1f;

    public WaitForSecondsSkipFunc(Func<bool> func) : this(-1f, func)
    {
    }

    public WaitForSecondsSkipFunc(float seconds, Func<bool> func)
    {
        _seconds = seconds;
        _func = func;
    }

    public override bool keepWaiting
    {
        get
        {
            // The deadline starts at the first poll, not at construction; with 2 seconds first
            // polled at 10.0, the wait lasts until 12.0.
            if (_until < 0f) _until = Time.time + _seconds;
            // With a null func and negative seconds, both sides are true, so only a skip can end
            // the wait.
            bool wait = (_func == null || _func()) && (_seconds < 0f || Time.time < _until);
            if (!wait) _until = -1f;
            return wait;
        }
    }

    public override void Reset()
    {
        _until = -1f;
    }
}

/// <summary>
/// 入力でスキップできる待ち
/// CoreModalControlが入力(クリック・キー)でResetWaitForSecondsCounterを呼ぶと、それより前に作られた待ちは終わる
/// </summary>
public class WaitForSecondsSkip : WaitForSecondsSkipFunc
{
    /// <summary>
    /// 最後にスキップされたフレーム
    /// </summary>
    static int _skipFrame = -1;

    /// <summary>
    /// The field initializer records the frame in which the wait was created.
    /// </summary>
    readonly int _frame = Time.frameCount;

    readonly Action _onSkipToEnd;

    /// <summary>
    /// 入力まで待つ
    /// </summary>
    public WaitForSecondsSkip() : this(-1f)
    {
    }

    /// <param name="seconds">秒数 (負なら入力か条件まで)</param>
    /// <param name="func">この間待つ</param>
    /// <param name="onSkipToEnd">入力でスキップされた時</param>
    public WaitForSecondsSkip(float seconds, Func<bool> func = null, Action onSkipToEnd = null) : base(seconds, func)
    {
        _onSkipToEnd = onSkipToEnd;
    }

    /// <summary>
    /// 入力があった:待っているものをスキップする
    /// </summary>
    public static void ResetWaitForSecondsCounter()
    {
        _skipFrame = Time.frameCount;
    }

    public override bool keepWaiting
    {
        get
        {
            // Strictly greater, so input in the creation frame itself does not end this wait.
            if (_skipFrame > _frame)
            {
                if (_onSkipToEnd != null) _onSkipToEnd();
                return false;
            }
            return base.keepWaiting;
        }
    }
}

/// <summary>
/// OnSkipでスキップできる待ち (フィールドに持って使い回す)
/// </summary>
[Serializable]
public class WaitForSecondsSkipEvent : WaitForSecondsSkipFunc
{
    bool _skip;

    public WaitForSecondsSkipEvent() : this(-1f)
    {
    }

    public WaitForSecondsSkipEvent(float seconds) : base(seconds, null)
    {
    }

    /// <summary>
    /// これ以降の待ちをすぐ終える
    /// </summary>
    public void OnSkip()
    {
        _skip = true;
    }

    public override bool keepWaiting
    {
        // Once skipped, base.keepWaiting is not polled, so no deadline is started.
        get { return !_skip && base.keepWaiting; }
    }
}
