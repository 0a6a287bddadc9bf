/*
 * Runs the options screen, which is loaded as its own scene. The static OnShow asks
 * CoreModalControl to load "OptionScene" once, and the ControlBase overrides OnOpen and OnClose
 * run the show and hide steps. Four header tabs switch between the system, ADV, volume and battle
 * panels, and OpenShift tells each panel through OnOpenClose whether it is the visible one. Static
 * fields carry state across loads: IsMode keeps the last tab, _isTitle locks the title button, and
 * isLoad blocks a second load until this object is destroyed. Closing saves sound and option data
 * before the panels close and the panel fades out.
 */
using System.Collections;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.RootManager;
using CoreSystem.SoundManager;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;

public class OptionControl : ControlBase
{
    [SerializeField, SetComponent("BackPanel")]
    RectTransform _BackPanel;

    [SerializeField, SetComponent("BackPanel/Header/menu{0}", 4)]
    ButtonExpander[] _buttons;

    [SerializeField, SetComponent("BackPanel/Help/HelpText")]
    ValueControl m_HelpText;

    [SerializeField, SetComponent("BackPanel/OptionSystem")]
    OptionSystemControl _OptionSystem;

    [SerializeField, SetComponent("BackPanel/OptionAdv")]
    OptionAdvControl _OptionAdv;

    [SerializeField, SetComponent("BackPanel/OptionVolume")]
    OptionVolumeControl _OptionVolume;

    [SerializeField, SetComponent("BackPanel/OptionBattle")]
    OptionBattle2Control _OptionBattle;

    [SerializeField, SetComponent("BackPanel/ButtonPanels/TitleButton")]
    ButtonExpander _TitleButton;

    /// <summary>
    /// Set from OnShow's argument and cleared in OnClose. While it is true, the title button is
    /// non-interactable and OnTitleGoback does nothing. It is static because OnShow sets it before
    /// the scene holding this instance is loaded.
    /// </summary>
    static bool _isTitle;

    [SerializeField]
    RawImage _front;

    /// <summary>
    /// Index of the open tab: 0 system, 1 ADV, 2 volume, 3 battle, in the order OpenShift passes to
    /// the panels. Because it is static, the last tab used is reopened next time.
    /// </summary>
    public static int IsMode = 0;
    /// <summary>
    /// True from OnShow's scene load until OnDestroy, so repeated OnShow calls while the options
    /// scene is loaded are ignored.
    /// </summary>
    public static bool isLoad;

    void Awake()
    {
        IsShow = false;
        // Tab visibility follows the configured option string. Only "demoadv" hides the fourth tab
        // (battle); any other value shows all four. Without a started RootManager the buttons keep
        // their scene state.
        if (RootManager.isStart && RootManager.Instance != null)
        {
            switch (RootManager.Instance.nodesystemdatas.gameVersions.optionString)
            {
                default:
                    _buttons[0].gameObject.SetActive(true);
                    _buttons[1].gameObject.SetActive(true);
                    _buttons[2].gameObject.SetActive(true);
                    _buttons[3].gameObject.SetActive(true);
                    break;
                case "demoadv":
                    _buttons[0].gameObject.SetActive(true);
                    _buttons[1].gameObject.SetActive(true);
                    _buttons[2].gameObject.SetActive(true);
                    _buttons[3].gameObject.SetActive(false);
                    break;
            }
        }
        // The panel starts hidden and stays hidden until ShowMotion activates it during OnOpen.
        _BackPanel.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update ()
    {
    }

    public void OnResetSetting( ButtonEventData e )
    {
        // The panels are reset only when the yes/no dialog returns true. Each panel's
        // ResetOptionValue restores its own defaults and refreshes its view.
        DialogControl.QueueDialog( string.Empty, "設定を初期状態に戻しますか?", new UnityAction<bool>((b) =>
        {
            if ( b )
            {
                _OptionSystem.ResetOptionValue();
                _OptionAdv.ResetOptionValue();
                _OptionVolume.ResetOptionValue();
                _OptionBattle.ResetOptionValue();
            }
        }), DialogControl.Mode.YesNo );
    }

    public void OnTitleGoback( ButtonEventData e )
    {
        // Ignored while _isTitle is set. Otherwise it asks for confirmation and starts the
        // title-return coroutine only on yes.
        if ( !_isTitle )
        {
            DialogControl.QueueDialog( string.Empty, "タイトルに戻りますか?;保存されてないデータは破棄されます", new UnityAction<bool>((b) =>
            {
                if ( b )
                {
                    StartCoroutine(CoreModalControl.Instance.TitleGoback());
                }
            }), DialogControl.Mode.YesNo, true );
        }
    }
    
    public void OnQuit( ButtonEventData e )
    {
        DialogControl.QuitDialog();
    }

    public void OnOpenShift(ButtonEventData e)
    {
        OnOpenShift(e.buttonIndex);
    }

    public void OnOpenShift(int e)
    {
        // Clicking the tab that is already open does nothing, so no sound plays and the panels are
        // not reopened.
        if ( IsMode != e )
        {
            SoundManager5.Instance.PlaySystem( soundResources.Close );
            IsMode = e;
            OpenShift( IsMode );
        }
    }

    /// <summary>
    /// OnOpen also calls this to restore the remembered tab. The chosen tab's button is made
    /// non-interactable to mark it as current. A value of e outside 0 to 3 leaves every tab button
    /// enabled and every panel closed.
    /// </summary>
    public void OpenShift(int e)
    {
        for ( int i = 0; i < _buttons.Length; i++)
        {
            _buttons[i].interactable = !( i == e );
        }
        _TitleButton.SetInteractable(!_isTitle);

        _OptionSystem.OnOpenClose( 0 == e );
        _OptionAdv.OnOpenClose( 1 == e );
        _OptionVolume.OnOpenClose( 2 == e );
        _OptionBattle.OnOpenClose( 3 == e );
    }
 
    public static void OnShow()
    {
        OnShow( false );
    }

    /// <summary>
    /// b becomes _isTitle for the next opening, but it is stored only when a load actually starts.
    /// </summary>
    public static void OnShow(bool b)
    {
        if (!isLoad)
        {
            isLoad = true;
            _isTitle = b;
            CoreModalControl.Instance.LoadScene( "OptionScene" );
        }
    }

    public void Show()
    {
        CoreModalControl.Instance.ActiveModal(gameObject);
    }

    IEnumerator ShowMotion()
    {
        _BackPanel.gameObject.SetActive(true);
        _BackPanel.anchoredPosition = Vector2.zero;
        // Alpha is zeroed before the 0.2 s fade-in. The 0.4 s real-time wait ignores
        // Time.timeScale, and OnOpen unlocks input only after it ends.
        canvasGroup.alpha = 0;

        canvasGroup.DOFade(1, 0.2f).SetEase(Ease.Linear);
        yield return new WaitForSecondsRealtime(0.4f);
    }

    public void Hide()
    {
        SoundManager5.Instance.PlaySystem( soundResources.Close );
        CoreModalControl.Instance.RestorModalUnloadScene(gameObject, "OptionScene");
    }

    IEnumerator HideMotion()
    {
        RectTransform closePanelTra = _BackPanel.GetComponent<RectTransform>();
        _BackPanel.anchoredPosition = new Vector2( 0, 0);

        canvasGroup.DOFade( 0, 0.2f ).SetEase(Ease.Linear);
        // Waits 0.3 s of real time, longer than the 0.2 s fade, before moving the panel 1280 units
        // right and disabling it.
        yield return new WaitForSecondsRealtime( 0.3f );

        _BackPanel.anchoredPosition = new Vector2( 1280, 0 );
        _BackPanel.gameObject.SetActive( false );
    }

    IEnumerator SaveSystemDatas()
    {
        GameDatas.Instance.SaveSystemDatas();

        yield return null;
    }

    public override IEnumerator OnOpen()
    {
        // A second OnOpen while the screen is already shown only unlocks input. The help reset,
        // tab restore and fade run only on the first one.
        if (IsShow)
        {
            OnUnlockInput();
        }
        else
        {
            IsShow = true;
            m_HelpText.text = string.Empty;
            OpenShift(IsMode);
            yield return ShowMotion();
            OnUnlockInputFirst();
        }
    }

    public override IEnumerator OnClose()
    {
        // Input is locked and the sound and option data are saved before any panel closes. Closing
        // the volume panel then stops its test sound and calls its SetOptionValueSet.
        OnlockInput();
        SoundManager5.SaveSetting();
        GameDatas.Instance.SaveOptionDatas();

        _OptionSystem.OnOpenClose(false);
        _OptionAdv.OnOpenClose(false);
        _OptionVolume.OnOpenClose(false);
        _OptionBattle.OnOpenClose(false);

        IsShow = false; 
        // Clearing this means a later OnShow() without an argument opens with the title button
        // enabled.
        _isTitle = false;
        yield return HideMotion();
    }

    public override void OnKeyUpdate() {}

    void OnDestroy()
    {
        // Lets OnShow load the scene again once this instance is gone.
        isLoad = false;
    }
}
