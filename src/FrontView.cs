/*
 * Fades a CanvasGroup with DOTween, where alpha 0 leaves the screen visible and alpha 1 covers it.
 * Panel picks which group to fade. Every open and close call runs through Motion as a coroutine.
 * Motion stops any earlier tween on that group and blocks raycasts while the fade runs. When the
 * fade ends, raycasts stay blocked only if the group finished closed.
 */
using System.Collections;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// 画面全体のフェード (CoreSystem/FrontView)
/// CanvasGroupのalpha 0 = 開いている(画面が見える)、1 = 閉じている
/// 子のCanvasGroupは CloseMotionAdd で番号指定するパネル (1から)
/// </summary>
public class FrontView : MonoBehaviour
{
    [SerializeField]
    CanvasGroup _canvasGroup;

    /// <summary>
    /// n counts children from 1, so n = 2 reads GetChild(1). Zero, an out-of-range n, or a child
    /// without a CanvasGroup falls back to this object's own group, which is added if it is
    /// missing.
    /// </summary>
    CanvasGroup Panel(int n)
    {
        if (n > 0 && n <= transform.childCount)
        {
            CanvasGroup c = transform.GetChild(n - 1).GetComponent<CanvasGroup>();
            if (c != null) return c;
        }
        if (_canvasGroup == null)
        {
            _canvasGroup = GetComponent<CanvasGroup>() ?? gameObject.AddComponent<CanvasGroup>();
        }
        return _canvasGroup;
    }

    /// <summary>
    /// すぐに開く
    /// </summary>
    public void OpenFirst()
    {
        CanvasGroup c = Panel(0);
        // Killing the tween first stops a running fade from overwriting the alpha of 0 set next.
        c.DOKill();
        c.alpha = 0f;
        c.blocksRaycasts = false;
    }

    /// <summary>
    /// delay後にtime秒で開く (hostのコルーチンで動かす)
    /// </summary>
    public Coroutine OpenMotion(float time = 0.5f, float delay = 0f, MonoBehaviour host = null)
    {
        // The coroutine runs on host when one is given, so it stops with host rather than with
        // this view.
        return (host ?? this).StartCoroutine(Motion(Panel(0), 0f, time, delay, 0f));
    }

    public Coroutine OpenMotion(float time, MonoBehaviour host)
    {
        return OpenMotion(time, 0f, host);
    }

    /// <summary>
    /// time秒で開いて、wait秒待つ
    /// </summary>
    public Coroutine OpenMotionWait(float time, float wait)
    {
        return StartCoroutine(Motion(Panel(0), 0f, time, 0f, wait));
    }

    /// <summary>
    /// delay後にtime秒で閉じる (hostのコルーチンで動かす)
    /// </summary>
    public Coroutine CloseMotion(float time = 0.5f, float delay = 0f, MonoBehaviour host = null)
    {
        return (host ?? this).StartCoroutine(Motion(Panel(0), 1f, time, delay, 0f));
    }

    public Coroutine CloseMotion(float time, MonoBehaviour host)
    {
        return CloseMotion(time, 0f, host);
    }

    /// <summary>
    /// n番のパネル(0は自分)をdelay後にtime秒で閉じる
    /// </summary>
    public Coroutine CloseMotionAdd(int n, float time, float delay)
    {
        // Unlike CloseMotion, this always runs on this component's own coroutines.
        return StartCoroutine(Motion(Panel(n), 1f, time, delay, 0f));
    }

    IEnumerator Motion(CanvasGroup c, float alpha, float time, float delay, float wait)
    {
        c.DOKill();
        // Input is blocked during the fade, even on an opening fade.
        c.blocksRaycasts = true;
        yield return c.DOFade(alpha, time).SetDelay(delay).SetEase(Ease.Linear).WaitForCompletion();
        c.blocksRaycasts = alpha > 0f;
        // The extra wait keeps the returned Coroutine unfinished, so a caller yielding on it also
        // waits out the pause.
        if (wait > 0f) yield return new WaitForSeconds(wait);
    }
}
