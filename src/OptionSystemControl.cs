/*
 * Shows and applies system settings: screen mode, window size, quality level, frame rate and the
 * confirmation-dialog flags. Selector rows report each change to OnSetParam under their object
 * name. OnSetParam writes Unity's Screen or QualitySettings, FullScreenSet, or the default option
 * data, then calls FullScreenSet.Check. SetOptionViewValue reads the same sources back into the
 * selectors whenever the panel opens or is reset. Update recomputes every frame which window-size
 * buttons can be clicked.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.RootManager;
using System.Collections.Generic;

public class OptionSystemControl : CoreMonoBehaviour, IOptionHandler
{
    [SerializeField, SetComponent("FullScreen")]
    SidesSelector _FullScreen;

    [SerializeField, SetComponent("WindowSize")]
    SidesSelector _windowSize;

    [SerializeField, SetComponent("Confirmation")]
    TextToggleSelector _Confirmation;

    [SerializeField, SetComponent("Qsetting")]
    SidesSelector _Qsetting;

    [SerializeField, SetComponent("Qsetting2")]
    SidesSelector _Qsetting2;

    /// <summary>
    /// Goes through OptionSaveSet.Save on every access, so resets and edits always act on the
    /// current saved option set.
    /// </summary>
    DefaultDataSet _defaultOption { get { return OptionSaveSet.Save.defaultOption; } }

    static Dictionary<string,int> ais;

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    void Update()
    {
        // Runs every frame, so the window-size buttons follow fullscreen switches and resolution
        // changes.
        SetWindowSize();
    }

    public void ResetOptionValue()
    {
        // Resets the stored defaults, then redraws the selectors from them. SetOptionValueSet is
        // empty, so nothing else is applied here.
        _defaultOption.ResetValue();
        SetOptionViewValue();
        SetOptionValueSet();
    }

    /// <summary>
    /// s is the sender's object name, with "_n" appended for toggle rows (Confirmation_0 to
    /// Confirmation_4). value is a button index for SidesSelector rows or 1/0 for toggle rows, and
    /// any value above zero counts as on.
    /// </summary>
    public void OnSetParam(string s, float value)
    {
        bool b = false;
        switch ( s )
        {
            case "FullScreen":
                b = value > 0;
                Screen.fullScreen = b;
                break;

            case "WindowSize":
                // Window-size changes are ignored in fullscreen, where SetWindowSize also disables
                // those buttons.
                if (!Screen.fullScreen)
                {
                    FullScreenSet.windowSize = (int)value;
                }
                break;

            case "Qsetting":
                QualitySettings.SetQualityLevel((int)value,true);
                break;

            case "Qsetting2":
                FullScreenSet.targetFrameRate = (int)value;
                break;

            case "Confirmation_0":
                _defaultOption.quickLoadDialog = value > 0;
                break;
            case "Confirmation_1":
                _defaultOption.quickSaveDialog = value > 0;
                break;
            case "Confirmation_2":
                _defaultOption.skipDialog = value > 0;
                break;
            case "Confirmation_3":
                _defaultOption.optionDialog = value > 0;
                break;

            case "Confirmation_4":
                _defaultOption.battleStartDialog = value > 0;
                break;
        }
        // Runs after every parameter, including names no case matches.
        FullScreenSet.Check();
    }

    public void SetOptionViewValue()
    {
        _FullScreen.SetSelect(Screen.fullScreen);
        _windowSize.SetSelect(FullScreenSet.windowSize);
        _Qsetting.SetSelect(QualitySettings.GetQualityLevel());
        _Qsetting2.SetSelect(FullScreenSet.targetFrameRate);

        _Confirmation.SetSelect(0, _defaultOption.quickLoadDialog);
        _Confirmation.SetSelect(1, _defaultOption.quickSaveDialog);
        _Confirmation.SetSelect(2, _defaultOption.skipDialog);
        _Confirmation.SetSelect(3, _defaultOption.optionDialog);
    }

    public void SetWindowSize(bool fs)
    {
        // Expects at least six window-size buttons. When fs is true, all six are disabled.
        for ( int i = 0; i < 6; i++ )
        {
            _windowSize.ButtonSelect[i].SetActiveCheckText( !fs );
            _windowSize.ButtonSelect[i].enableClick = !fs;
        }
    }
    
    /// <summary>
    /// スクリーンサイズに合わせてボタン有効
    /// </summary>
    public void SetWindowSize()
    {
        if ( Screen.fullScreen )
        {
            for ( int i = 0; i < 6; i++ )
            {
                _windowSize.ButtonSelect[i].SetActiveCheckText( !Screen.fullScreen );
                _windowSize.ButtonSelect[i].enableClick = !Screen.fullScreen;
            }
        }
        else
        {
            // Searches down from size entry 5 for the largest size whose width and height fit the
            // current resolution. ScreenSizeValue holds width,height pairs, so entry n sits at
            // [2n] and [2n+1]. Entry 0 is never tested: if no entry from 5 down to 1 fits, the
            // loop ends with n = 0.
            int n = 5;
            for ( ; n > 0; n-- )
            {
                int x = FullScreenSet.ScreenSizeValue[n * 2];
                int y = FullScreenSet.ScreenSizeValue[n * 2 + 1];
                if ( Screen.currentResolution.width >= x &&
                    Screen.currentResolution.height >= y)
                {
                    break;
                }
            }
            // Buttons up to and including n are enabled. For example, if entries 5 and 4 exceed
            // the resolution but entry 3 fits, then n = 3: buttons 0 to 3 can be clicked and 4 and
            // 5 cannot.
            for ( int i = 0; i < 6; i++ )
            {
                _windowSize.ButtonSelect[i].SetActiveCheckText( i <= n );
                _windowSize.ButtonSelect[i].enableClick = i <= n;
            }
        }
    }

    public void SetOptionValueSet()
    {
    }

    public void OnOpenClose( bool b)
    {
        if ( b )
        {
            // The view is refreshed before activation, so the panel opens showing current values.
            SetOptionViewValue();
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
