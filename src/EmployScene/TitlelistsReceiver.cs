/*
 * Pointer handler for a medal item: entering forwards the ItemData held in its ExpanderData to the
 * MedalCanvasHandler as a preview, and a left click asks the canvas to set that medal. Events are
 * ignored when no ItemData is attached, and exit does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using CoreSystem;
using CoreSystem.Expander;

using DataSet;

namespace EmployScene
{
	public class TitlelistsReceiver : CoreMonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler
	{
		/// <summary> ExpanderData </summary>
		[SerializeField] protected ExpanderData _ExpanderData;
		[SerializeField] private MedalCanvasHandler _medalCanvas;

		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		public void OnPointerEnter( PointerEventData ev )
		{
			var ib = _ExpanderData.Get<DataSet.ItemData>();
			if ( ib != null )
			{
				_medalCanvas.OnViewMedal( ib );
			}
		}

		public void OnPointerClick( PointerEventData ev )
		{
			var ib = _ExpanderData.Get<DataSet.ItemData>();
			if ( ib != null )
			{
				// A click with a drag object attached, or with any button but the left one, does
				// not set the medal.
				if ( !ev.pointerDrag && ev.button == PointerEventData.InputButton.Left )
				{
					_medalCanvas.OnSetMedal( ib );
				}
			}
		}

		public void OnPointerExit( PointerEventData eventData )
		{
		}
	}
}
