/*
 * Battle option values saved through a data contract, with defaults applied by ResetValue from the
 * constructor.
 */
using CoreSystem;

[System.Runtime.Serialization.DataContract]
public class BattleOptionDataSet : IOptionDataSetBase {
	[System.Runtime.Serialization.DataMember] public bool click;
	[System.Runtime.Serialization.DataMember] public float clickWait;
	[System.Runtime.Serialization.DataMember] public bool auto;
	[System.Runtime.Serialization.DataMember] public float waitTime;
	[System.Runtime.Serialization.DataMember] public bool hoarseness;
	[System.Runtime.Serialization.DataMember] public bool particle;
	[System.Runtime.Serialization.DataMember] public bool viewPlate;
	[System.Runtime.Serialization.DataMember] public bool viewVersus;
	[System.Runtime.Serialization.DataMember] public bool viewCutin;
	[System.Runtime.Serialization.DataMember] public bool collective;
	/// <summary>
	/// Stored as an int. The option panel writes it by truncating the float it receives.
	/// </summary>
	[System.Runtime.Serialization.DataMember] public int  script;
    [System.Runtime.Serialization.DataMember] public int  statusMode;
    [System.Runtime.Serialization.DataMember] public float tooltip;

    public BattleOptionDataSet() {
		ResetValue();
    }
	
	/// <summary>
	/// Restores all thirteen fields: click and the display and effect flags to true, auto to false,
	/// clickWait, waitTime and tooltip to 1.0, script to 1 and statusMode to 0.
	/// </summary>
	public void ResetValue() {
		click       = true;
		clickWait   = 1.0f;
		auto        = false;
		waitTime    = 1.0f;
		hoarseness  = true;
		particle    = true;
		viewPlate     = true;
		viewVersus  = true;
		viewCutin   = true;
		collective     = true;
		script      = 1;
        statusMode  = 0;
        tooltip     = 1.0f;
    }
}
