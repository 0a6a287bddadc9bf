/*
 * Animates one unit sprite standing in a slot at a map target and keeps its floating info panel in
 * place. Each On* method sets state, and most call PositionReset to kill transform tweens and
 * restore slot, scale and alpha before starting DOTween animations. The entry animations
 * (OnInside, OnDroptown) end in the endless idle loop of OnStanby. The exit animations (OnOutside,
 * OnUnitbreak) end in OnIdol, which hides the unit, clears its sprite and destroys the info panel.
 * Non-drag left clicks, hovers and exits are reported to MapTargetHandler, with this unit's slot
 * index where the handler takes one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

using System;
using CoreSystem;
using DG.Tweening;
namespace MapScene {
	public class TargetMotionHandler : CoreMonoBehaviour, 
		IPointerClickHandler,IPointerEnterHandler,IPointerExitHandler {
		public enum STATE {
			idol,
			start,
			standby,
			locks,
			inside,
			outside,
			unitbreak,
			droptown,
			undroptown,
			moving,
		}
		[System.Serializable]public class TargetEvent:UnityEvent<PointerEventData>{}; 
		[SerializeField] private int _index;
		public TargetInfoHandler targetinfo;
		[SerializeField] private MapTargetHandler _MapTargetHandler;
		public bool IsSelected;
		[SerializeField] [SetComponent("unit")] private SpriteRenderer _unit;
		[SerializeField] [SetComponent("unit")] private cakeslice.Outline _unitOutline;
		/// <summary>
		/// Targets for the standby loops: standbymode picks one pair, and the sprite yoyos between
		/// its resting size and these values (mode 1 uses the y as a local height, not a scale).
		/// </summary>
		[SerializeField] private Vector2 _max = new Vector2( 0.95f,1.1f );
		[SerializeField] private Vector2 _max1 = new Vector2( 0.95f,1.1f );
		[SerializeField] private Vector2 _max2 = new Vector2( 1.1f,0.95f );
		[SerializeField] private Vector2 _max3 = new Vector2( 0.95f,1.1f );
		[SerializeField] private float _timemin = 2.5f;
		[SerializeField] private float _timemax = 3.5f;
		public float life = 1;
		public STATE state = STATE.idol;
		private Vector3 _startPosition;
		public Rect textureRect;
		public Rect rect;
		// flip//
		public bool flip = false;
		public bool locks = false;
		public int standbymode = 0;
		/// <summary>
		/// Local offsets of the three unit slots around the target; _index picks one.
		/// </summary>
		private Vector3[] MPOS = new Vector3[]{ 
			new Vector3(-3,  0,  0 ),
			new Vector3( 0,  0,  2 ),
			new Vector3( 3,  0,  0 ),
		};
		private Camera _camera;
		private BoxCollider _collider;
		public string SpriteName { 
			get { 
				return _unit.sprite != null ? _unit.sprite.name : string.Empty; 
			} 
		}
		public BoxCollider Collider {
			get {
				// Looks up the BoxCollider on the unit object once and caches it for later calls.
				_collider = _collider ?? _unit.GetComponent<BoxCollider>();
				return _collider;
			}
		}
		public bool IsActive { 
			get { return _unit.gameObject.activeSelf; } 
		}
		void Awake () {
			_unit.gameObject.SetActive( false );
		}
		void Start () {
			_camera = GameObject.Find("Main Camera").GetComponent<Camera>();
			_startPosition = transform.localPosition;
			OnIdol();
		}
		void Update () {
			InfoMover();
		}
		/// <summary>
		/// Pins the info panel above the unit each frame. The world point is taken at y = 1 and
		/// pushed forward in z by the sprite's texture height over 100, so a sprite 200 pixels high
		/// adds 2 units, and the point is then converted to screen coordinates. The panel shows
		/// only while the unit object is active, and nothing happens until both a panel and a
		/// sprite exist.
		/// </summary>
		public void InfoMover () {
			if ( targetinfo != null ) {
				if ( _unit.sprite != null ) {
					Rect x = _unit.sprite.textureRect;
					Vector3 t = _unit.transform.position;
					t.y = 1;
					t.z += (x.height / 100.0f);
					Vector3 v = _camera.WorldToScreenPoint( t );
					targetinfo.transform.position = v;
					targetinfo.gameObject.SetActive( _unit.gameObject.activeSelf );
					textureRect = _unit.sprite.textureRect;
					rect = _unit.sprite.rect;
				}
			}
		}
		/// <summary>
		/// Changes only the slot mirroring; SetFlip also flips the sprite image.
		/// </summary>
		public void SetMirror ( bool b ) {
			flip = b;
		}
		public Vector3 GetMPOS ( int i ) {
			// When flipped, slots 0 and 2 swap places so the formation mirrors: slot 0 yields
			// (3,0,0) instead of (-3,0,0), and slot 1 is unaffected.
			if ( flip ) {
				if ( i == 0 ) { i = 2; } else 
				if ( i == 2 ) { i = 0; }
			}
			Vector3 ret = new Vector3( MPOS[i].x, MPOS[i].y, MPOS[i].z );
			return ret;
		}
		public void SetFlip ( bool b ) {
			_unit.flipX = b;
			flip = b;
		}
		/// <summary>
		/// Returns the unit to its slot at full scale and opacity and the whole target to where
		/// Start found it, killing transform tweens first so none overwrite the reset.
		/// </summary>
		public void PositionReset () {
			_unit.transform.DOKill();
			_unit.transform.localPosition = GetMPOS( _index );
			_unit.transform.localScale = new Vector3( 1,1,1 );
			Color c = _unit.color;
			c.a =  1;
			_unit.color = c;
			transform.DOKill();
			transform.localPosition = _startPosition;
			transform.localScale = Vector3.one;
		}
		public void OnIdol () {
			state = STATE.idol;
			PositionReset();
			locks = false;
			_unit.gameObject.SetActive( false );
			_unit.sprite = null;
			if ( targetinfo != null ) {
				Destroy( targetinfo.gameObject );
				targetinfo = null;
			}
		}
		public void OnStart () {
			state = STATE.start;
			PositionReset();
			if ( _unit.sprite != null ) {
				_unit.gameObject.SetActive( true );
				if ( targetinfo != null ) {
					targetinfo.gameObject.SetActive( true );
				}
			}
		}
		public void OnStanby () {
			Debug.Log( ( "OnStanby({0}) = {1}".Tests( _index, _unit.sprite ) ) );
			// A locked unit is only tinted grey and enters the locks state; no idle loop starts.
			if ( locks ) {
				state = STATE.locks;
				_unit.color = Color.gray;
				_unit.DOKill();
				return;
			}
			state = STATE.standby;
			_unit.color = Color.white;
			// Loop speed follows sprite height: each half-cycle lasts 3 × height / 512 seconds, so
			// a sprite 256 pixels high takes 1.5 s each way. Loops of -1 repeat until they are
			// killed.
			Rect r = _unit.sprite.textureRect;
			float t = ( r.height / 512.0f );
			float f = ( 3.0f * t );
			// Modes 2 and 3 and the default differ only in which pair they use; mode 1 bobs the
			// sprite up and down instead of scaling its height.
			switch ( standbymode ) {
			default:
				_unit.transform.DOScaleX( _max.x, f ).SetEase( Ease.InOutQuad ).SetLoops(-1,LoopType.Yoyo);
				_unit.transform.DOScaleY( _max.y, f ).SetEase( Ease.InOutSine ).SetLoops(-1,LoopType.Yoyo);
				break;
			case 1:
				_unit.transform.DOScaleX( _max3.x, f ).SetEase( Ease.InOutQuad ).SetLoops(-1,LoopType.Yoyo);
				_unit.transform.DOLocalMoveY( _max3.y, f ).SetEase( Ease.InOutSine ).SetLoops(-1,LoopType.Yoyo);
				break;
			case 2:
				_unit.transform.DOScaleX( _max2.x, f ).SetEase( Ease.InOutQuad ).SetLoops(-1,LoopType.Yoyo);
				_unit.transform.DOScaleY( _max2.y, f ).SetEase( Ease.InOutSine ).SetLoops(-1,LoopType.Yoyo);
				break;
			case 3:
				_unit.transform.DOScaleX( _max1.x, f ).SetEase( Ease.InOutQuad ).SetLoops(-1,LoopType.Yoyo);
				_unit.transform.DOScaleY( _max1.y, f ).SetEase( Ease.InOutSine ).SetLoops(-1,LoopType.Yoyo);
				break;
			}
		}
		public void OnInside ( float dl, bool i ) {
			float t = 0.5f;
			state = STATE.inside;
			if ( i ) {
				PositionReset();
			}
			_unit.gameObject.SetActive( true );
			_unit.transform.DOKill();
			// The unit starts 4 units above its slot and fully transparent, then falls back to
			// height 0 while fading in, and ends in the standby loop.
			_unit.transform.localPosition = _unit.transform.localPosition + new Vector3( 0,4,0 );
			_unit.color = new Color( 1,1,1,0 );
			_unit.transform.DOLocalMoveY( 0, t ).SetEase( Ease.OutCubic ).SetDelay(dl+(i?(0):(0))).OnComplete( OnStanby );
			_unit.transform.DOScaleX( 1, t ).SetEase( Ease.OutCubic ).SetDelay(dl);
			_unit.DOFade( 1, t ).SetEase( Ease.OutQuart ).SetDelay(dl);
		}

		/// <summary>
		/// Works like the other overload, but it always resets the position first and takes its
		/// duration from tm instead of a fixed 0.5 s.
		/// </summary>
		public void OnInside ( float tm, float dl ) {
			state = STATE.inside;
			PositionReset();
			_unit.gameObject.SetActive( true );
			_unit.transform.DOKill();
			_unit.transform.localPosition = _unit.transform.localPosition + new Vector3( 0,4,0 );
			_unit.color = new Color( 1,1,1,0 );
			_unit.transform.DOLocalMoveY( 0, tm ).SetEase( Ease.OutCubic ).SetDelay(dl).OnComplete( OnStanby );
			_unit.transform.DOScaleX( 1, tm ).SetEase( Ease.OutCubic ).SetDelay(dl);
			_unit.DOFade( 1, tm ).SetEase( Ease.OutCubic ).SetDelay(dl);
		}

		public void OnOutside ( float dl ) {
			float t = 0.3f;
			state = STATE.outside;
			PositionReset();
			_unit.color = new Color( 1,1,1,1 );
			_unit.gameObject.SetActive( true );
			// The unit rises 4 units while fading out over 0.3 s, then OnIdol hides it and
			// destroys its info panel.
			_unit.transform.DOLocalMoveY( 4, t ).SetEase( Ease.InCubic ).SetDelay(dl).OnComplete( OnIdol );
			_unit.DOFade( 0, t ).SetEase( Ease.InCubic ).SetDelay(dl);
		}
		public void OnPosisionSlide ( int ix ) {
			state = STATE.outside;
			PositionReset();
			// Only the sprite slides to the new slot after 0.2 s; _index is unchanged, so a later
			// PositionReset returns the sprite to its own slot.
			_unit.transform.DOLocalMove( GetMPOS ( ix ), 0.3f ).SetEase( Ease.OutCubic ).SetDelay(0.2f);
		}
		public void OnPosisionMove ( Vector3 de, int ix ) {
			state = STATE.moving;
			PositionReset();
			transform.DOMove( de, 1 ).SetEase( Ease.InOutQuart );
			// An ix below 0 moves only the whole target and leaves the sprite at its reset slot.
			if ( ix > -1 ) {
				_unit.transform.DOLocalMove( GetMPOS ( ix ), 1 ).SetEase( Ease.InOutQuart );
			}
		}
		public void OnUnitbreak ( float dl ) {
			float t = 1;
			state = STATE.unitbreak;
			PositionReset();
			_unit.gameObject.SetActive( true );
			// The unit shakes for one second while squashing to zero height, then goes idle.
			_unit.transform.DOShakePosition( t, 0.5f, 10, 90 ).SetDelay(dl).OnComplete( OnIdol );
			_unit.transform.DOScaleY( 0, t ).SetEase( Ease.InQuart ).SetDelay(dl);
		}
		public void OnDroptown ( float dl ) {
			float t = 0.5f;
			// There is no PositionReset here: the sprite grows from the target's centre, starting
			// at zero scale and transparent, into its slot.
			_unit.transform.localPosition = Vector3.zero;
			_unit.transform.localScale = Vector3.zero;
			_unit.color = new Color( 1,1,1,0 );
			_unit.transform.DOLocalMove( GetMPOS( _index ), t ).SetEase( Ease.OutQuart ).SetDelay(dl).OnComplete( OnStanby );
			_unit.transform.DOScale( 1, t ).SetEase( Ease.OutQuart ).SetDelay(dl);
			_unit.DOFade( 1, t ).SetEase( Ease.OutQuart ).SetDelay( dl );
		}
		public void OnUnitTownSetup ( string fn, bool b ) {
			state = STATE.droptown;
			PositionReset();
			SetSprite ( fn );
			_unit.gameObject.SetActive( true );
			transform.localPosition = _startPosition;
			transform.localScale = Vector3.one;
		}
		public void OnUnDroptown () {
			float t = 0.3f;
			state = STATE.undroptown;
			PositionReset();
			_unit.gameObject.SetActive( true );
			_unit.transform.DOLocalMove( Vector3.zero, t ).SetEase( Ease.Linear );
			_unit.transform.DOScale( 0, t ).SetEase( Ease.InQuart );
			_unit.DOFade( 0, t ).SetEase( Ease.InQuart );
		}
		public void SetSprite ( string fn ) {
			if ( fn.IsEmpty() == false ) {
				if ( _unit != null ) {
					var p = "unitresource@bfs{0}:bf{0}".Params( fn );
					// Loads only when the current sprite is missing or named other than "bf" + fn,
					// so repeated calls with the same fn keep the sprite already loaded. An empty
					// fn changes nothing, and a load that returns null does not activate the unit.
					if ( _unit.sprite == null || _unit.sprite.name != "bf" + fn ) {
						_unit.sprite = AssetLoad.Load<Sprite>( p );
						if ( _unit.sprite != null ) {
							_unit.gameObject.SetActive( true );
						}
					}
				}
			}
		}
		public bool ContainsUnit ( string n ) {
			return SpriteName == n;
		}
		public void SelectMark ( bool b ) {
			IsSelected = b;
			_unitOutline.eraseRenderer = !IsSelected;
		}
		public void OnPointerClick ( PointerEventData ev ) {
			// Only non-drag left clicks select, so releasing the pointer after a drag does not
			// pick this unit.
			if ( ev.dragging == false ) {
				if ( ev.button == PointerEventData.InputButton.Left ) {
					_MapTargetHandler.OnSelectUnit( _index );
				}
			}
		}
		public void OnPointerEnter ( PointerEventData ev ) {
			if ( ev.dragging == false ) {
				_MapTargetHandler.OnShowUnit( _index );
			}
		}
		public void OnPointerExit ( PointerEventData ev ) {
			if ( ev.dragging == false ) {
				_MapTargetHandler.OnHideUnit();
			}
		}
	}
}
