/*
 * Shared base for controls and views. It lazily finds and caches the fade CanvasGroup and the
 * scene-wide FrontView, passes through to the user and option save data, and splits parameter
 * strings. The cached fields fill on first read, so the properties can be used from any point
 * after creation.
 */
using System;
using UnityEngine;
using CoreSystem;

/// <summary>
/// コア:コンポーネント基本クラス
/// コントロール(ControlBase)・ビュー(ViewBase)の共通部分
/// </summary>
public abstract class ComponentsBase : CoreMonoBehaviour
{
    /// <summary>
    /// モーション中
    /// </summary>
    protected bool isMotion;

    CanvasGroup _canvasGroup;

    FrontView _frontView;

    /// <summary>
    /// フェード用のCanvasGroup (無ければ追加する)
    /// </summary>
    public CanvasGroup canvasGroup
    {
        get
        {
            if (_canvasGroup == null)
            {
                // A missing CanvasGroup is added, so this property never hands back null; later
                // reads use the cached reference.
                _canvasGroup = GetComponent<CanvasGroup>() ?? gameObject.AddComponent<CanvasGroup>();
            }
            return _canvasGroup;
        }
    }

    /// <summary>
    /// 画面全体のフェード (CoreSystem/FrontView、無ければnull)
    /// </summary>
    protected FrontView _FrontView
    {
        get
        {
            if (_frontView == null)
            {
                // If the object is not found, the field stays null and the search runs again on
                // the next read.
                GameObject g = GameObject.Find("CoreSystem/FrontView");
                if (g != null) _frontView = g.GetComponent<FrontView>();
            }
            return _frontView;
        }
    }

    /// <summary>
    /// 自分のRectTransform (UIでなければnull)
    /// </summary>
    public RectTransform rectTransform { get { return transform as RectTransform; } }

    /// <summary>
    /// ユーザーデータ
    /// </summary>
    protected UserDataSet _userData { get { return UserDataSet.Save; } }

    /// <summary>
    /// オプションデータ
    /// </summary>
    protected OptionDataSet _optoinData { get { return OptionSaveSet.Save; } }

    /// <summary>
    /// 区切り文字で分けてTrimする (ViewBaseC.GetParseと同じく、足りない分はnullで20個以上)
    /// </summary>
    protected string[] GetParse(string s, char c = ' ')
    {
        string[] str = s.Split(c);
        // The result has at least 20 entries so callers can index fixed positions. Example: "a b"
        // yields "a", "b" and then eighteen nulls.
        string[] outStr = new string[Math.Max(20, str.Length)];
        for (int i = 0; i < str.Length; i++)
        {
            outStr[i] = str[i].Trim();
        }
        return outStr;
    }
}
