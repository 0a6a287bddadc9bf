/*
 * Panel for the ADV options. Each selector reports changes through OnSetParam with its name and a
 * float, and the value is written into the AdvOptionDataSet held by OptionSaveSet.Save.
 * SetOptionViewValue copies the stored values back into the selectors, and OnOpenClose calls it
 * before showing the panel so the controls match the saved data. Window alpha is also pushed to
 * the running ADV UI when one is found.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.AdvSystem;

public class OptionAdvControl : CoreMonoBehaviour, IOptionHandler {
    [SerializeField, SetComponent("TextAuto")]
    private SliderSelector _TextAuto;
    [SerializeField, SetComponent("TextSpeed")]
    private SliderSelector _TextSpeed;
    [SerializeField, SetComponent("TextSkip")]
    private SidesSelector _TextSkip;
    [SerializeField, SetComponent("TextColor")]
    private SidesSelector _TextColor;
    [SerializeField, SetComponent("TextSkipSelect")]
    private SidesSelector _TextSkipSelect;
    [SerializeField, SetComponent("TextSkipScene")]
    private SidesSelector _TextSkipScene;
    [SerializeField, SetComponent("WindowAlpha")]
    private SliderSelector _WindowAlpha;
    [SerializeField, SetComponent("SceneJump")]
    private SidesSelector _SceneJump;
    [SerializeField, SetComponent("SceneSkip")]
    private SidesSelector _SceneSkip;
    [SerializeField, SetComponent("SceneHSkip")]
    private SidesSelector _SceneHSkip;
    [SerializeField, SetComponent("SceneHSkipEx")]
    private SidesSelector _SceneHSkipEx;
    [SerializeField, SetComponent("windowImageBak/windowImage")]
    private UnityEngine.UI.Image _windowImage;
    [SerializeField, SetComponent("BackVoice")]
    private SidesSelector _backVoice;
    [SerializeField, SetComponent("viceCut")]
    private SidesSelector _viceCut;
    [SerializeField, SetComponent("moveAction")]
    private SidesSelector _moveAction;

    /// <summary>
    /// Both properties read OptionSaveSet.Save again on each access instead of caching an instance.
    /// </summary>
    private AdvOptionDataSet _avgOption { get { return OptionSaveSet.Save.advOption; } }
    private DefaultDataSet _defaultOption { get { return OptionSaveSet.Save.defaultOption; } }

    void Start() {
        // Pins the panel to its anchor origin when it starts.
        GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    void Update() {
	
    }

    /// <summary>
    /// Resets the default options as well as the ADV ones, then refreshes the controls and applies
    /// the window alpha again.
    /// </summary>
    public void ResetOptionValue() {
        _defaultOption.ResetValue();
        _avgOption.ResetValue();

        SetOptionViewValue();
        SetOptionValueSet();
    }

    public void OnSetParam(string s, float b) {

        // Keys match the SetComponent names of the selectors. A toggle becomes true when b is
        // above 0. The two scene skip values are truncated to int, so 1.9 becomes 1. An unknown
        // key changes nothing.
        switch (s) {
            case "TextSpeed":
                _avgOption.textSpeeds = b;
                break;
            case "TextAuto":
                _avgOption.autoModeTime = b;
                // Shows the time with one decimal, so 2 gives 2.0秒.
                _TextAuto.Slider.MLabelTarget.text = string.Format("{0:0.0}秒", _avgOption.autoModeTime);
                break;
            case "TextSkip":
                _avgOption.skipModeType= b > 0;
                break;
            case "TextColor":
                _avgOption.skipModeColor = b > 0;
                break;
            case "TextSkipSelect":
                _avgOption.skipModeSelect = b > 0;
                break;
            case "TextSkipScene":
                _avgOption.skipModeScene = b > 0;
                break;
            case "SceneJump":
                _avgOption.sceneJump = b > 0;
                // Turning scene jump off calls SetLockRelease on the user ADV data.
                if (!_avgOption.sceneJump) GameDataSaveSet.Instance.advDataControlUser.SetLockRelease();
                break;
            case "SceneSkip":
                _avgOption.sceneSkipS = (int)b;
                break;
            case "SceneHSkip":
                _avgOption.sceneSkipH = (int)b;
                break;
            case "SceneHSkipEx":
                _avgOption.sceneSkipT = b > 0;
                break;
            case "viceCut":
                _avgOption.VoiceCutEnable = b > 0;
                break;
            case "BackVoice":
                _avgOption.backVoiceEnable = b > 0;
                // Turning back voice off also stops the voice, but only when voice.next is set.
                if (!_avgOption.backVoiceEnable && soundManager.voice.next) soundManager.StopVoice();
                break;
            case "moveAction":
                _avgOption.MoveActionEnable = b > 0;
                break;
            case "WindowAlpha":
                _avgOption.windowAlpha = b;
                // Previews the alpha on the sample image, keeping its color white, and forwards
                // the alpha to the ADV UI.
                _windowImage.color = new Color(1, 1, 1, b);
                SetOptionValueSet();
                break;
        }
    }
    public void SetOptionViewValue() {
        _TextAuto.SetSelect(_avgOption.autoModeTime);
        _TextAuto.Slider.MLabelTarget.text = string.Format("{0:0.0}秒", _avgOption.autoModeTime);
        _TextSpeed.SetSelect(_avgOption.textSpeeds);
        _TextSkip.SetSelect(_avgOption.skipModeType);
        _TextColor.SetSelect(_avgOption.skipModeColor);
        _TextSkipSelect.SetSelect(_avgOption.skipModeSelect);
        _TextSkipScene.SetSelect(_avgOption.skipModeScene);
        _WindowAlpha.SetSelect(_avgOption.windowAlpha);
        _SceneJump.SetSelect(_avgOption.sceneJump);
        _SceneSkip.SetSelect(_avgOption.sceneSkipS);
        _SceneHSkip.SetSelect(_avgOption.sceneSkipH);
        _SceneHSkipEx.SetSelect(_avgOption.sceneSkipT);

        _backVoice.SetSelect(_avgOption.backVoiceEnable);
        _viceCut.SetSelect(_avgOption.VoiceCutEnable);
        _moveAction.SetSelect(_avgOption.MoveActionEnable);

        // Applies the stored window alpha again after the controls are set.
        SetOptionValueSet();
    }
    public void SetOptionValueSet() {
        // Looks up the ADV UI by path on each call. When it is not found, the alpha is only
        // stored.
        GameObject o = GameObject.Find("AdvMain/UiControl");
        if (o != null) o.GetComponent<AdventureUiControl>().SetWindowAlpha(_avgOption.windowAlpha);
    }
    public void OnOpenClose(bool b) {
        // Values are loaded into the controls before activation, so the panel opens showing the
        // current settings.
        if (b) {
            SetOptionViewValue();
            gameObject.SetActive(true);
        }
        else {
            gameObject.SetActive(false);
        }
    }
}
