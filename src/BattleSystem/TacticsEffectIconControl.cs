/*
 * Holds the icon image and TextMeshPro label for one tactic or skill effect, both set by the
 * caller.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace BattleSystem {
	//=========================================================
	//戦術/スキル効果アイコンのデータを管理するクラス
	//=========================================================
	public class TacticsEffectIconControl : MonoBehaviour {
		public Image icon;							//アートワーク表示image
		public TextMeshProUGUI text;				//効果内容表示text

		//アートワーク表示image更新処理
		public void CreateIcon(Sprite p){
			icon.sprite = p;
		}

		//効果内容表示text更新処理
		public void CreateText(string s){
			// Converts full-width "＝" to "=", "・" to "/" and "&" to "#" before display.
			text.text = s.Replace("＝","=").Replace("・","/").Replace("&","#");
		}

		private void Start () {}
		private void Update () {}
	}
}
