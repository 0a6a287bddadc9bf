/*
 * Shows a check mark for a unit's favourite flag and flips the flag on each click; the expander
 * data must hold a DivUnitData with a non-null unit.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FavSetHandler : CoreSystem.CoreMonoBehaviour,IPointerClickHandler
{
	[SerializeField]
	private GameObject _Check;

	[SerializeField]
	protected CoreSystem.Expander.ExpanderData _ExpanderData;

    public object ExData
    {
        get { return _ExpanderData.Data; }
    }


	public void UpdateData()
	{
		FunctionSets.DivUnitData dv=_ExpanderData.Get<FunctionSets.DivUnitData>();
		_Check.SetActive(dv.unit.favorite);
	}


	public void OnPointerClick(PointerEventData ev)
	{
        FunctionSets.DivUnitData dv = _ExpanderData.Get<FunctionSets.DivUnitData>();

        dv.unit.favorite = !dv.unit.favorite;

		UpdateData();
	}
}
