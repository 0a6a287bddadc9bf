/*
 * Lets the player pan and zoom a map by moving the main camera. Dragging slides it across the x/z
 * plane, while the scroll wheel and the two-finger or middle-button pinch change its height, and a
 * slider shows that height as a 0 to 1 value. Drag handlers record an anchor when a drag begins
 * and rebuild the position from it on each event. User input keeps x and z inside _limitRect and
 * height inside _limitZoom, while scripted moves through MoveCamera and SetCamera skip these
 * limits. Pointer events are forwarded to serialized UnityEvents.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.Events;

public class MapMoveHandler : MonoBehaviour, IScrollHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{

	[SerializeField]
	private Transform _camera;
	[SerializeField]
	private Vector2 _limitZoom = new Vector2(30.0f, 80.0f);
	[SerializeField]
	private Slider _slider;

	[SerializeField]
	private Vector4 _limitRect = new Vector4(-170.0f, 170.0f, -150.0f, 150.0f);
	[SerializeField]
	private UnityEvent _BeginDrag;
	[SerializeField]
	private UnityEvent _EndDrag;
	[SerializeField]
	private UnityEvent _PointerClick;
	[SerializeField]
	private UnityEvent _PointerEnter;
	[SerializeField]
	private UnityEvent _PointerExit;
	/// <summary>
	/// Camera and pointer positions captured in OnBeginDrag; OnDrag measures from these rather than
	/// from the previous event, so each position depends only on the total pointer travel.
	/// </summary>
	public Vector3 startPos;
	public Vector2 mousePos;

	/// <summary>
	/// Pinch state: startPinch is the camera position when a pinch begins, backDist the spread at
	/// that moment, and tt the middle-button press point.
	/// </summary>
	float scale;
	float backDist;
	Vector3 startPinch;
	Vector3 tt;

	void Start()
	{
		// Replaces the serialized reference with the main camera, so the inspector value is lost
		// once Start runs; OnScroll and ScrollPosY(Vector3, float) write Camera.main directly and
		// rely on it being this same transform.
		_camera = Camera.main.transform;
	}

	public bool zoomStart = false;

	void Update()
	{
		// The slider follows the camera height only while zoomStart is set.
		if(zoomStart)
		{
			UpdateSlider();
		}
	}

	void LateUpdate()
	{
	}

	/// <summary>
	/// Height changes by one tenth of the change in finger spread since the pinch began, applied to
	/// the camera position saved then; spreading from 200 to 300 pixels gives scale 10 and raises
	/// the camera 10 units, which zooms out.
	/// </summary>
	void Pinch()
	{
		if (Input.touchCount >= 2)
		{
			Debug.Log(StringExtensions.Monitor("Input.touchCount = {0}", Input.touchCount));
			Touch t0 = Input.GetTouch(0);
			Touch t1 = Input.GetTouch(1);
			if (t1.phase == TouchPhase.Began)
			{
				startPinch = Camera.main.transform.position;
				backDist = Vector2.Distance(t0.position, t1.position);
			}
			else if ((t0.phase == TouchPhase.Moved) && (t1.phase == TouchPhase.Moved))
			{
				float d = Vector2.Distance(t0.position, t1.position);
				scale = (d - backDist) / 10;
				Debug.Log(StringExtensions.Monitor("scale = {0}", scale));
				if (scale != 0.0f) { ScrollPosY(startPinch, scale); }
			}
		}

		// The middle mouse button imitates a pinch: the distance from the press point to the
		// current pointer shifted by (10, 10) stands in for finger spread, starting at about 14.1
		// pixels.
		if(Input.GetMouseButton(2))
		{
			Debug.Log(StringExtensions.Monitor("Input.touchCount = {0}", Input.touchCount));
			Vector3 a = new Vector2(10.0f, 10.0f);
			if(Input.GetMouseButtonDown(2))
			{
				startPinch = Camera.main.transform.position;
				tt = Input.mousePosition;
				a = tt + a;
				backDist = Vector2.Distance(tt, a);
			}
			else
			{
				float d = Vector2.Distance(tt, Input.mousePosition + a);
				scale = (d - backDist) / 10;
				Debug.Log(StringExtensions.Monitor("scale = {0}", scale));
				if (scale != 0.0f) { ScrollPosY(startPinch, scale); }
			}
		}
	}

	/// <summary>
	/// Only the maximum height is replaced; the minimum keeps its current value.
	/// </summary>
	public void SetLimit(float _x0, float _x1, float _y0, float _y1, float _h)
	{
		_limitZoom.y = _h;

		_limitRect.x = _x0;
		_limitRect.y = _x1;
		_limitRect.z = _y0;
		_limitRect.w = _y1;
	}

	/// <summary>
	/// Starts the tween and then waits for its duration, so a caller yielding on this resumes once
	/// the camera arrives; with b false the GetZPos z offset is applied, and no limits are clamped.
	/// </summary>
	public IEnumerator MoveCamera(Vector3 v, float t, bool b = false, Ease e = Ease.OutQuart)
	{
		if (b == false) { v = GetZPos(v); }

		Debug.LogFormat("MoveCamera {0} -> {1}", transform.position, v);
		_camera.DOMove(v, t).SetEase(e);
		yield return new WaitForSeconds(t);
	}
	public IEnumerator MoveCamera(Vector3 v0, Vector3 v1, float t)
	{
		// Aims at the midpoint, so (0,30,0) and (20,30,10) give (10,30,5) before the z offset.
		var p = Vector3.Lerp(v0, v1, 0.5f);
		p     = GetZPos(p);
		_camera.DOMove(p, t).SetEase(Ease.OutQuart);
		yield return new WaitForSeconds(t);
	}
	public void SetCamera(Vector3 v, bool b = false)
	{
		// Jumps with no tween; b true uses v exactly as given.
		var tv = (b == false) ? GetZPos(v) : v;
		_camera.transform.position = tv;
	}

	public void OnBeginDrag(PointerEventData ev)
	{
		// With two or more touches the gesture counts as a pinch, so dragging is ignored.
		if (Input.touchCount >= 2) { return; }

		if (ev.button == PointerEventData.InputButton.Left)
		{
			_BeginDrag.Invoke();

			mousePos  = ev.position;
			startPos  = _camera.position;
		}
	}

	public void OnDrag(PointerEventData ev)
	{
		if (Input.touchCount >= 2) { return; }

		if (ev.button == PointerEventData.InputButton.Left)
		{
			// Pointer travel is scaled by height over 400, so higher cameras pan faster: at y 40 a
			// 100 pixel drag moves 10 units, opposite to the pointer so the map follows it.
			Vector2 dis = mousePos - ev.position;
			var dpos  = new Vector3(startPos.x, startPos.y, startPos.z);
			float y   = startPos.y;


			dpos.x += dis.x * y / 400;
			dpos.z += dis.y * y / 400;

			dpos.x = Mathf.Clamp(dpos.x, _limitRect.x, _limitRect.y);
			dpos.z = Mathf.Clamp(dpos.z, _limitRect.z, _limitRect.w);

			_camera.position = dpos;
		}
	}

	public void OnScroll(PointerEventData ev)
	{
		if (Input.touchCount >= 2) { return; }

		float speed = 1.0f;
		var pos = _camera.position;

		{
			// Each wheel step moves the height by one unit; while the height is within range, z
			// shifts by 1/tan(66°), about 0.445, matching the GetZPos offset, and at a limit the
			// height is pinned and z is left alone.
			if (ev.scrollDelta.y > 0)
			{
				pos.y += speed;
				if (pos.y > _limitZoom.y)
				{
					pos.y = _limitZoom.y;
				}
				else
				{
					pos.z -= GetZPos(speed);
				}

			}
			else if (ev.scrollDelta.y < 0)
			{
				pos.y -= speed;
				if (pos.y < this._limitZoom.x)
				{
					pos.y = this._limitZoom.x;
				}
				else
				{
					pos.z += GetZPos(speed);
				}
			}

			pos.z = Mathf.Clamp(pos.z, _limitRect.z, _limitRect.w);

			Camera.main.transform.position = pos;
		}
	}

	public void ScrollPosY(Vector3 v, float f)
	{
		// Height is clamped to _limitZoom and z to _limitRect; x passes through unchanged.
		var v0  = v;
		v0.y += f;
		if (v0.y > _limitZoom.y)
		{
			v0.y = _limitZoom.y;
		}
		if (v0.y < _limitZoom.x)
		{
			v0.y = _limitZoom.x;
		}

		v0.z = Mathf.Clamp(v0.z, _limitRect.z, _limitRect.w);
		Camera.main.transform.position = v0;
	}

	public void UpdateSlider()
	{
		var vn  = _camera.position;
		// Maps height to 0..1, so with limits 30..80 a height of 55 gives 0.5.
		_slider.value = Mathf.InverseLerp(_limitZoom.x, _limitZoom.y, vn.y);
	}

	public void ScrollPosY(float f)
	{
		var v0 = _camera.position;
		// Reverses UpdateSlider: f in 0..1 picks the height, clamped by Lerp, so 0.5 gives 55 with
		// limits 30..80.
		v0.y   = Mathf.Lerp(_limitZoom.x, _limitZoom.y, f);
		v0.z   = Mathf.Clamp(v0.z, _limitRect.z, _limitRect.w);

		_camera.position = v0;
	}

	public Vector3 GetZPos(Vector3 vec)
	{
		// Pulls z back by height / tan(66°), the horizontal run of a 66° line from that height
		// down to y 0; at y 30 that is about 13.4, so (0,30,0) becomes (0,30,-13.4).
		return new Vector3(vec.x, vec.y, vec.z) { z = vec.z - GetZPos(vec.y) };
	}

	public float GetZPos(float y)
	{
		const float     Deg      = 66.0f;
		const float     Rad      = Deg * Mathf.Deg2Rad;
		var             posz     = y / Mathf.Tan(Rad);

		return posz;
	}

	public void OnPointerClick(PointerEventData ev)
	{
		_PointerClick.Invoke();
	}

	public void OnPointerEnter(PointerEventData ev)
	{
		_PointerEnter.Invoke();
	}

	public void OnPointerExit(PointerEventData ev)
	{
		_PointerExit.Invoke();
	}

	public void OnEndDrag(PointerEventData ev)
	{
		_EndDrag.Invoke();
	}
}
