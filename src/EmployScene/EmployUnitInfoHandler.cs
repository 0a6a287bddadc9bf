/*
 * Shows one heroine's summary in a panel: SetData stores an object in the attached ExpanderData,
 * and UpdateDraw reads it back as a HeroineData to fill the name, face sprite, spawn count, love
 * and spawn points. ResetDraw, run from Awake, blanks these fields so the panel starts empty
 * before any data is set.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem.Expander;
using DataSet;
using CoreSystem;

namespace EmployScene {
	public class EmployUnitInfoHandler : CoreMonoBehaviour {
		[SerializeField]
		[SetComponent("panel")]
		private GameObject _panel;

		[SerializeField]
		[SetComponent("panel/name")]
		private ValueControl _name;

		[SerializeField]
		[SetComponent("panel/Image")]
		private Image _image;

		[SerializeField]
		[SetComponent("panel/comp")]
		private Image _comp;

		[SerializeField]
		[SetComponent("panel/values{0}", 2)]
		private ValueControl[] _values;

		[SerializeField]
		[SetComponent("panel/lp")]
		private ValueControl _lp;

		[SerializeField]
		[SetComponent("this")]
		private ExpanderData _data;
		public ExpanderData data {
			get {
				return _data;
			}
		}

		[SerializeField]
		[SetAsset("EvaluationImageObjects")]
		private EvaluationImageObject _evols;

		/// <summary>
		/// Index into the evaluation sprites for the comp image; -1 shows sprite 0 tinted black,
		/// and any other value shows that sprite in white, so it must be a valid index.
		/// </summary>
		public int comp = -1;

		// Use this for initialization
		void Awake () {
			ResetDraw ();
		}

		void Start () {
		}

		void Update () {
		}

		public void PanelActive(bool b) {
			_panel.SetActive (b);
		}

		public void SetData(object o) {
			_data.Set (o);
		}

		public void UpdateDraw() {
			// Reads the stored object as a HeroineData, so SetData has to have stored one first.
			var hd = _data.Get<DataSet.HeroineData> ();
			_name.text = hd.name;
			_image.sprite = AssetLoad.Resource<Sprite> ("chip_face_mam_124:{0}".Params(hd.listImage));
			_values [0].value1 = hd.spawns.count;
			_values [1].value1 = hd.love;
			_lp.max1 = hd.spawns.pointMax;
			_lp.value1 = hd.spawns.pointNow;
			if (_comp != null) {
				if (comp == -1) {
					_comp.sprite = _evols.sprites[0];
					_comp.color = Color.black;
				} else {
					_comp.sprite = _evols.sprites[comp];
					_comp.color = Color.white;
				}
			}
		}

		public void ResetDraw() {
			_name.text = string.Empty;
			_values [0].value1 = 0d;
			_values [1].value1 = 0d;
			_lp.value1 = 0d;
			_lp.max1 = 0d;
			if (_comp != null) {
				_comp.sprite = _evols.sprites[0];
				_comp.color = Color.black;
			}
		}

	}
}
