/*
 * Polls UpdateCheck every frame and matches stack entries by unit index.
 */
using UnityEngine;
using CoreSystem;
using FunctionSets;
using DataSet;

public class EmployUnitInfoReceiver : InfoReceiverBase {

	// Use this for initialization
	void Awake () {
		NotClear = false;
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		UpdateCheck ();
	}

	public override bool CheckEqualsStack (object stack, object data)
	{
		// Both casts throw for a non-DivUnitData object; nulls and non-unit entries compare
		// unequal.
		var a = (DivUnitData)stack;
		var b = (DivUnitData)data;
		bool r = false;
		if (a != null && b != null) {
			if (a.IsUnit && b.IsUnit) {
				r = (a.unit.index == b.unit.index);
			}
		}
		return r;
	}
}
