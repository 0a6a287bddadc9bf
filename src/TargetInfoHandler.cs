/*
 * Fills a unit's info panel with a life bar from HP and MAXHP, plus a land icon for units that are
 * not enemies.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using DataSet;
#pragma warning disable CS0649 
public class TargetInfoHandler : CoreMonoBehaviour {
	[SerializeField]  [SetComponent("land")] private Image _land;
	[SerializeField]  [SetAsset("LandImageObjects")] private LandImageObject _landImage;
	[SerializeField]  [SetComponent("life")] private CoreSystem.Expander.ValueControl _lifebar;
	void Awake () {
	}
	void Start () {
	}
	void Update () {
	}
	void SetLife ( float now, float max ) {
		_lifebar.value1 = now;
		_lifebar.max1 = max;
	}
	public void SetData ( DivisionData d ) {
		SetLife( d.HP, d.MAXHP );
		if ( d.ENEMY ) {
			_land.enabled = false;
		} else {
			// The leader unit's land type, cast to int, indexes the sprite array; enemies get no
			// icon.
			_land.sprite = _landImage.sprites[ (int)d.GetLeaderUnit().GetLandType() ];
			_land.enabled = true;
		}
	}
}
