/*
 * Panel for the battle options. Selectors report changes through OnSetParam with their name and a
 * float, and the value is written into the BattleOptionDataSet of OptionSaveSet.Save.
 * SetOptionViewValue copies the stored values back into the selectors when OnOpenClose shows the
 * panel. The two time sliders also rewrite their labels on each change.
 */
using UnityEngine;
using CoreSystem;

public class OptionBattle2Control : CoreMonoBehaviour, IOptionHandler {
    [SerializeField, SetComponent("ClickWait")] private SidesSelector _ClickWait;
    [SerializeField, SetComponent("WaitSpeed")] private SliderSelector _WaitSpeed;
    [SerializeField, SetComponent("AutoBattle")] private SidesSelector _AutoBattle;
    [SerializeField, SetComponent("BattleSpeed")] private SliderSelector _BattleSpeed;
    [SerializeField, SetComponent("WarCry")] private SidesSelector _WarCry;
    [SerializeField, SetComponent("Particle")] private SidesSelector _Particle;
    [SerializeField, SetComponent("Cutin")] private SidesSelector _Cutin;
    [SerializeField, SetComponent("Plate")] private SidesSelector _Plate;
    [SerializeField, SetComponent("VsPanel")] private SidesSelector _VsPanel;
    [SerializeField, SetComponent("Collective")] private SidesSelector _Collective;
    [SerializeField, SetComponent("Script")] private SidesSelector _Scripts;

    /// <summary>
    /// Reads OptionSaveSet.Save on each access.
    /// </summary>
    private BattleOptionDataSet _battleOption { get { return OptionSaveSet.Save.battleOption; } }
    private DungeonOptionDataSet _dungeonOption { get { return OptionSaveSet.Save.dungeonOption; } }

    /// <summary>
    /// Pins the panel to its anchor origin when it starts.
    /// </summary>
    void Start () {
        GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }

    void Update () {

    }

    /// <summary>
    /// Resets only the battle options, then refreshes the controls.
    /// </summary>
    public void ResetOptionValue() {
        _battleOption.ResetValue();

        SetOptionViewValue();
        SetOptionValueSet();
    }
 
    public void OnSetParam(string s, float b) {

        // Keys match the SetComponent names. A toggle is true when b is above 0, and script and
        // statusMode take the float truncated to int. Some keys map to differently named fields,
        // for example WarCry to hoarseness and VsPanel to viewVersus. Unknown keys change nothing.
        switch (s) {
            case "ClickWait":
                _battleOption.click = b > 0;
                break;
            case "WaitSpeed":
                _battleOption.clickWait = b;
                // Two decimals with a seconds suffix, so 1 gives 1.00秒.
                _WaitSpeed.Slider.MLabelTarget.text = string.Format("{0:0.00}秒", _battleOption.clickWait);
                break;
            case "AutoBattle":
                _battleOption.auto = b > 0;
                break;
            case "BattleSpeed":
                _battleOption.waitTime = b;
                // Same two-decimal format, without a suffix.
                _BattleSpeed.Slider.MLabelTarget.text = string.Format("{0:0.00}", _battleOption.waitTime);
                break;
            case "WarCry":
                _battleOption.hoarseness = b > 0;
                break;
            case "Particle":
                _battleOption.particle = b > 0;
                break;
            case "Cutin":
                _battleOption.viewCutin = b > 0;
                break;
            case "Plate":
                _battleOption.viewPlate = b > 0;
                break;
            case "Collective":
                _battleOption.collective = b > 0;
                break;
            case "VsPanel":
                _battleOption.viewVersus = b > 0;
                break;
            case "Script":
                _battleOption.script = (int)b;
                break;
            case "StatusMode":
                _battleOption.statusMode = (int)b;
                break;
        }
    }
    public void SetOptionViewValue() {
        _ClickWait.SetSelect(_battleOption.click);
        _AutoBattle.SetSelect(_battleOption.auto);
        _WaitSpeed.SetSelect(_battleOption.clickWait);
        // The label formats match the ones used in OnSetParam.
        _WaitSpeed.Slider.MLabelTarget.text = string.Format("{0:0.00}秒", _battleOption.clickWait);
        _BattleSpeed.SetSelect(_battleOption.waitTime);
        _BattleSpeed.Slider.MLabelTarget.text = string.Format("{0:0.00}", _battleOption.waitTime);
        _WarCry.SetSelect(_battleOption.hoarseness);
        _Particle.SetSelect(_battleOption.particle);
        _Cutin.SetSelect(_battleOption.viewCutin);
        _Plate.SetSelect(_battleOption.viewPlate);
        _VsPanel.SetSelect(_battleOption.viewVersus);
        _Collective.SetSelect(_battleOption.collective);
        _Scripts.SetSelect(_battleOption.script);
    }
    public void SetOptionValueSet() {

    }
    /// <summary>
    /// Refreshes the controls from the saved values before activating. Closing only deactivates.
    /// </summary>
    public void OnOpenClose(bool b) {
        if (b) {
            SetOptionViewValue();
            gameObject.SetActive(true);
        }
        else {
            gameObject.SetActive(false);
        }
    }
}
