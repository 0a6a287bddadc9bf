/*
 * Shows one town on the map. Pointer clicks, enters and exits on it are passed to the shared
 * MapTargetHandler unless a drag is in progress. Callers set the town's sprite, selection tint,
 * particle effect, dimming and outline through SetTown, SetTownEnable and SelectMark. The sprite
 * table is a Resources asset loaded in Start, so SetTown works only after Start has run.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using CoreSystem;
using CoreSystem.Behaviour;
using CoreSystem.Expander;

using TMPro;
using DG.Tweening;
using DataSet;

namespace MapScene
{
	public class TargetTownHandler : CoreSystem.CoreMonoBehaviour,
	                                 IPointerClickHandler,
	                                 IPointerEnterHandler,
	                                 IPointerExitHandler
	{
		[SerializeField]
		MapTargetHandler	_MapTargetHandler;

		public bool IsSelected;

		[Serializable]
		public class TargetEvent : UnityEvent<PointerEventData>{}

		[SerializeField]
		[SetComponent("this")]
		cakeslice.Outline	_townOutline;

		[SerializeField]
		[SetComponent("townselect")]
		SpriteRenderer		_townselect;

		public TownImageObject _townImageObject;

		SpriteRenderer _town;
		public SpriteRenderer Town
		{
			get {
				_town = _town ?? GetComponent<SpriteRenderer>();
				return _town;
			}
		}

		BoxCollider _collider;
		public BoxCollider Collider
		{
			get {
				_collider = _collider ?? GetComponent<BoxCollider>();
				return _collider;
			}
		}
		
        void Awake()
        {
        }

		void Start ()
		{
            this._townImageObject = Resources.Load<TownImageObject>("TownImageObject");
        }
		
		void Update ()
		{
		}

		public void OnPointerClick (PointerEventData ev)
		{
			// Only a left click that does not end a drag selects the town.
			if( ev.dragging == false && ev.button == PointerEventData.InputButton.Left )
			{
				_MapTargetHandler.OnSelectTown();
			}
		}
		public void OnPointerEnter (PointerEventData ev)
		{
			if( ev.dragging == false )
			{
				_MapTargetHandler.OnShowTown();
			}
		}
		public void OnPointerExit (PointerEventData ev)
		{
			if( ev.dragging == false )
			{
				_MapTargetHandler.OnHideTown(ev);
			}
		}

		public void SelectMark( bool b )
		{
			IsSelected			= b;
			// The outline is erased whenever the town is not selected.
			_townOutline.eraseRenderer	= !IsSelected;
		}

        int cmode = -1;
        [SerializeField]
        Color[] _selectcolor;
        [SerializeField]
        GameObject[] _parti;
		/// <summary>
		/// n indexes the sprite table and d picks the tint: -1 gives _selectcolor[0], 0 gives [1],
		/// and any other value gives [2]. If n is out of range, neither the sprite nor the tint
		/// changes.
		/// </summary>
		public void SetTown( int n, int d, bool h )
		{
            cmode = d;
			if( n >= 0 && n < _townImageObject.sprites.Length )
			{
				Town.sprite		= _townImageObject.sprites[n];
                if (cmode == -1) {
                    _townselect.color = _selectcolor[0];
                }
                else if (cmode == 0) {
                    _townselect.color = _selectcolor[1];
                }
                else {
                    _townselect.color = _selectcolor[2];
                }
            }

            // With h true, exactly one effect shows: d == 0 turns on _parti[0], and any other d,
            // including -1, turns on _parti[1]. With h false, both are off.
            if (h) {
                _parti[0].SetActive(d == 0);
                _parti[1].SetActive(d != 0);
            }
            else {
                _parti[0].SetActive(false);
                _parti[1].SetActive(false);
            }
        }

		/// <summary>
		/// Disabled towns drop to half alpha on both renderers. SetTown replaces the tint with the
		/// full colour from _selectcolor, including its alpha, so call this after SetTown.
		/// </summary>
		public void SetTownEnable( bool b )
		{
			float al = (b) ? 1.0f : 0.5f;
			var c = Town.color;
			c.a = al;
			Town.color		= c;

			c = _townselect.color;
			c.a = al;
			_townselect.color	= c;
		}
	}
}
