/*
 * Receives UI pointer, selection, scroll and drag events for a map target and relays them. Click,
 * enter, exit and select go to UnityEvents assigned in the inspector, while begin-drag, drag and
 * scroll go straight to the linked MapTargetHandler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

using System;
using CoreSystem;
namespace MapScene {
	public class TargetEventHandler : CoreMonoBehaviour, 
		IPointerClickHandler, ISelectHandler, IDeselectHandler,
		IPointerEnterHandler,IPointerExitHandler,IScrollHandler,
		IBeginDragHandler,IDragHandler,IEndDragHandler {
		/// <summary>
		/// These serializable subclasses let the generic UnityEvents be assigned in the inspector.
		/// </summary>
		[System.Serializable]public class TargetEvent:UnityEvent<PointerEventData>{}; 
		[System.Serializable]public class TargetEventB:UnityEvent<BaseEventData>{}; 
		[SerializeField] protected Material _normal;
		[SerializeField] protected Material _select;
		[SerializeField] private MapTargetHandler _MapTargetHandler;
		public bool IsSelected;
		[SerializeField] private TargetEvent _OnPointerClick;
		[SerializeField] private TargetEvent _OnPointerEnter;
		[SerializeField] private TargetEventB _OnSelect;
		[SerializeField] private TargetEvent _OnPointerExit;
		// onclick //
		public void OnPointerClick( PointerEventData eventData ) {
			// drag //
			if ( eventData.dragging ) {
				return;
			}
			_OnPointerClick.Invoke( eventData );
		}
		public void OnPointerEnter ( PointerEventData eventData ) {
			_OnPointerEnter.Invoke( eventData );
		}
		public void OnPointerExit ( PointerEventData eventData ) {
			_OnPointerExit.Invoke( eventData );
		}
		public void OnDeselect ( BaseEventData eventData ) {
		}
		public void OnSelect ( BaseEventData eventData ) {
			_OnSelect.Invoke( eventData );
		}
		// drag //
		public void OnBeginDrag ( PointerEventData eventData ) {
			// A drag or scroll that begins over a target is handed to MapTargetHandler rather than
			// stopping at this object.
			_MapTargetHandler.OnBeginDrag( eventData );
		}
		public void OnDrag ( PointerEventData eventData ) {
			_MapTargetHandler.OnDrag( eventData );
		}
		public void OnScroll ( PointerEventData eventData ) {
			_MapTargetHandler.OnScroll( eventData );
		}
		public void OnEndDrag ( PointerEventData eventData ) {
		}
		void Awake() {
		}
		void Start () {
		}
		void Update () {

		}
	}
}
