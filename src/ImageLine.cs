/*
 * Places a UI RawImage as a straight segment between the two ground points of a
 * LineDrawer.LineData: it sits at their midpoint plus an offset, its width is their distance, and
 * it is turned about z to face from one point to the other. The texture comes from the data's
 * number, and number 3 also gets a looping fade and, when type is positive, a mark sprite.
 * InfomationCallHandler fires one UnityEvent on pointer enter and on click, and does nothing on
 * exit.
 */
using UnityEngine;
using CoreSystem;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// 線の描画
/// </summary>
public class ImageLine : CoreMonoBehaviour
{
	// 線のオブジェクト
	[SerializeField]RawImage _object;
	// マークオブジェクト
	[SerializeField]Image _markobject;
	// スプライト
	[SerializeField] Texture[] _sprite;
	// マーク用スプライト
	[SerializeField] Sprite[] _marks;

	// 線の位置座標
	[SerializeField]LineDrawer.LineData _lineData;
	// 高さ調整
	[SerializeField]Vector3 _offset;

	//---------------------------------------------------------------------
	// Use this for initialization
	void Start()
	{}

	// Update is called once per frame
	void Update()
	{}

	void LateUpdate()
	{}

	//---------------------------------------------------------------------
	public void SetMaterial(Material ma)
	{}

	public void SetTransform(Vector3 f , Vector3 d)
	{
		UpdatePosition();
	}

	public void SetTransform(LineDrawer.LineData l)
	{
		_lineData = l;
		UpdatePosition();
	}

	public void UpdatePosition()
	{
		// スプライト切り替え
		_object.texture = _sprite[_lineData.number];

		// カラー初期化
		DOTween.Kill(_object);
		_object.color = Color.white;
		if(_lineData.number == 3)
		{
			// Alpha runs from 1 to 0.3 over 0.5 s and back, with no end.
			_object.DOFade(0.3f,0.5f).SetEase(Ease.Linear).SetLoops(-1,LoopType.Yoyo);
		}

		// From (0,0,0) to (4,0,2) the midpoint is (2,0,1), before _offset is added.
		transform.position = Vector3.Lerp(_lineData.from , _lineData.dest , 0.5f) + _offset;
		Vector2 rec = _object.rectTransform.sizeDelta;
		// For that example the width is sqrt(16+4), about 4.47.
		rec.x = Vector3.Distance(_lineData.from , _lineData.dest);
		_object.rectTransform.sizeDelta = rec;

		float dx = _lineData.dest.x - _lineData.from.x;
		// The z component acts as the 2D y, because LineData stores map posY in z.
		float dy = _lineData.dest.z - _lineData.from.z;
		Vector3 rat = transform.localEulerAngles;
		rat.x = 0;
		rat.y = 0;
		// atan2(2,4) is about 26.6°, and only this z angle is applied, to _object's transform
		// rather than this one.
		rat.z = Mathf.Atan2(dy,dx) * Mathf.Rad2Deg;
		_object.transform.localEulerAngles = rat;

		if(_lineData.type > 0 && _lineData.number == 3)
		{
			_markobject.enabled = true;
			// Type 1 selects _marks[0], so type can be at most _marks.Length.
			_markobject.sprite = _marks[_lineData.type - 1];
		}
		else
		{
			_markobject.enabled = false;
		}
	}
}

public class InfomationCallHandler : MonoBehaviour , IPointerEnterHandler ,IPointerClickHandler, IPointerExitHandler
{
	[SerializeField]UnityEvent _CallBack;

	// Use this for initialization
	void Start()
	{}
	
	// Update is called once per frame
	void Update()
	{}

	public void OnPointerClick(PointerEventData eventData)
	{
		_CallBack.Invoke();
	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		_CallBack.Invoke();
	}

	public void OnPointerExit(PointerEventData eventData)
	{}
}
