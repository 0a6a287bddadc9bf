/*
 * Each frame, keeps a shadow sprite under a target sprite, matching its width and alpha.
 */
using UnityEngine;

//ユニットの影を制御するオブジェクト
public class UnitShadowHandler : CoreSystem.CoreMonoBehaviour {

	[SerializeField]
	SpriteRenderer _taget;
	[SerializeField]
	[CoreSystem.SetComponent("this")]
	SpriteRenderer _shadow;

	// Use this for initialization
	void Awake () 
	{
	}
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Runs after every Update, so the shadow follows the target's position for this frame.
	/// </summary>
	void LateUpdate()
	{
		ShadowUpdate();
	}

	void ShadowUpdate()
	{
		_shadow.enabled	= _taget.gameObject.activeSelf && _taget.sprite != null;

		if( _shadow.enabled )
		{
			var srect		= _taget.sprite.textureRect;
			var scal		= _shadow.transform.localScale;
			// A target 200 pixels wide gives x scale 200 * 0.01 * 0.8 = 1.6.
			scal.x			= ( srect.width * 0.01f ) * 0.8f;
			_shadow.transform.localScale = scal;

			var col			= _shadow.color;
			col.a			= _taget.color.a;
			_shadow.color	= col;

			var pos			= _taget.transform.position;
			pos.y			= 0;
			_shadow.transform.position	= pos;
		}
	}
}
