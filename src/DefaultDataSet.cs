/*
 * General option values stored as a data contract: dialog display flags, a controller mode and a
 * map move speed, reset to defaults from the constructor.
 */
using CoreSystem;

[System.Runtime.Serialization.DataContract]
public class DefaultDataSet : IOptionDataSetBase {
	[System.Runtime.Serialization.DataMember] public bool quitDialog;              // ゲーム終了ダイアログ表示
	[System.Runtime.Serialization.DataMember] public bool quickSaveDialog;         // クイックセーブダイアログ表示
	[System.Runtime.Serialization.DataMember] public bool quickLoadDialog;         // クイックロードダイアログ表示
	[System.Runtime.Serialization.DataMember] public bool optionDialog;            // オプションダイアログ表示
	[System.Runtime.Serialization.DataMember] public bool skipDialog;              // スキップダイアログ表示
	[System.Runtime.Serialization.DataMember] public bool sleepDialog;             // 眠るダイアログ表示
	[System.Runtime.Serialization.DataMember] public bool battleStartDialog;       // 戦闘開始ダイアログ表示
    /// <summary>
    /// A flag array kept apart from the named flags above. ResetValue gives it ten entries.
    /// </summary>
    [System.Runtime.Serialization.DataMember] public bool[] Dialogs;

    [System.Runtime.Serialization.DataMember] public int controlerMode;
    [System.Runtime.Serialization.DataMember] public float	movespeed;          // マップ移動速度

    public DefaultDataSet() {
		ResetValue();
    }
	
	/// <summary>
	/// Turns every named dialog flag on and replaces Dialogs with a new ten-element array of true,
	/// so an earlier array is replaced rather than edited. It also sets controlerMode to 0 and
	/// movespeed to 0.3.
	/// </summary>
	public void ResetValue() {
		quitDialog           = true;
		quickSaveDialog      = true;
		quickLoadDialog      = true;
		optionDialog         = true;
		skipDialog           = true;
		sleepDialog          = true;
		battleStartDialog    = true;
        Dialogs              = new bool[] { true, true, true, true, true, true, true, true, true, true };
		controlerMode        = 0;
		movespeed            = 0.3f;
	}
}
