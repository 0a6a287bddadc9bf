/*
 * Holds the ADV option values that are saved as a data contract. The constructor calls ResetValue,
 * so a new instance starts from the defaults set there. The fields marked IgnoreDataMember are
 * fixed prefixes, a tag and directory names that are not saved and keep their initializer values.
 */
using System.Runtime.Serialization;
using CoreSystem;

[DataContract]
public class AdvOptionDataSet : IOptionDataSetBase {
    /// <summary>AVGウィンドウ透明度</summary>
    [DataMember] public float windowAlpha;
    /// <summary>スキップモードタイプ</summary>
    [DataMember] public bool  skipModeType;
    /// <summary>スキップモード色</summary>
    [DataMember] public bool  skipModeColor;
    /// <summary>スキップモード選択肢</summary>
    [DataMember] public bool  skipModeSelect;
    [DataMember] public bool  skipModeScene;
    /// <summary>オートモード時間</summary>
    [DataMember] public float autoModeTime;
    /// <summary>文字送り速度</summary>
    [DataMember] public float textSpeeds = 10;
    /// <summary>ボイス再生</summary>
    [DataMember] public bool  backVoiceEnable;
    /// <summary>ボイスカット</summary>
    [DataMember] public bool  VoiceCutEnable;
    /// <summary>移動アクション</summary>
    [DataMember] public bool  MoveActionEnable;
    [DataMember] public bool  skipSwap;
    [DataMember] public bool  sceneJump;
    [DataMember] public int sceneSkipS;
    [DataMember] public int sceneSkipH;
    [DataMember] public bool  sceneSkipT;

    /// <summary>
    /// These prefix strings are not serialized, so each instance keeps these values whatever the
    /// saved data holds.
    /// </summary>
    [IgnoreDataMember] public string sceneSkipSaveS = "S_";
    [IgnoreDataMember] public string sceneSkipSaveH = "H_";

    [IgnoreDataMember] public string sceneSkipTag = "@_ex";
    [IgnoreDataMember] public string savedImageDir = "cg_";
    /// <summary>ロード時のディレクトリ</summary>
    [IgnoreDataMember] public string loadDataDir = "scenario";

    public AdvOptionDataSet() {
		ResetValue();
    }
	
	/// <summary>
	/// Restores every serialized field to its default, for example autoModeTime 2 and textSpeeds
	/// 10. The ignored string fields are left untouched.
	/// </summary>
	public void ResetValue() {
        windowAlpha     = 1;
        skipModeType    = false;
		skipModeColor   = true;
        skipModeSelect  = false;
        skipModeScene   = true;
        autoModeTime    = 2;
        textSpeeds      = 10;
        backVoiceEnable = true;
        VoiceCutEnable  = true;
        MoveActionEnable= true;
        skipSwap        = true;
        sceneJump       = false;
        sceneSkipS      = 0;
        sceneSkipH      = 0;
        sceneSkipT      = false;
    }

    public void ClearSwitch() {
	}
}
