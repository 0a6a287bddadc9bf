/*
 * Shows a division's name and tactics-skill text on its plate, and handles the plate's button.
 * SetDiviData must be called before the button is used, because that path reads both divi and
 * calc. A press does nothing if the division's dominion is nonzero or the save's atheist flag is
 * set. Otherwise it either clears the skill text or opens the tactical view for the division's
 * location, depending on BattleCalc.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DataSet;
/// <summary>
/// このクラスはバトルシーンにて、上記に移動した陣形の表示部分の挙動を制御します
/// </summary>
namespace BattleSystem
{
    public class DivisionPlateControl : MonoBehaviour
    {
        [HideInInspector]
        public BattleCalc calc;

        public TextMeshProUGUI skillname;
        public TextMeshProUGUI diviName;


        public DataSet.DivisionData divi;

        /// <summary>
        /// 初期化データを設定する
        /// </summary>
        public void SetDiviData(DataSet.DivisionData dd, BattleCalc _c)
        {
            divi = dd;
            calc = _c;
        }

        public void SetSize()
        {
            // フォントサイズを変更
            skillname.fontSize = 16;
            // フォントサイズ変更に合わせて、サイズを調整
            skillname.GetComponent<RectTransform>().sizeDelta = new Vector2(208f, 22f);
        }

        /// <summary>
        /// Expects at least two entries: the division name first, then the skill name.
        /// </summary>
        public void SetName(List<string> n)
        {
            diviName.text = n[0];
            skillname.text = n[1];
        }

        public void SetSkill(string n)
        {
            skillname.text = n;
        }

        public void DelSkill()
        {
            skillname.text = null;
            Debug.Log("戦術スキル解除");
        }

        public void DivisonPlateDelete()
        {
            // 戦術スキル文章のクリア状態を返す
            if(calc.TacticsSkillClear(divi))
            {
                DelSkill();
            }
            else
            {
                // 一部戦術スキル以外の可変について描画を行う
                calc.HANDL.OpenTactical(calc.GetDivisionLocation(divi));
            }
        }

        public void DivisonPlateButton()
        {
            if (divi.dominion != 0)
            {
                return;
            }
            if (UserDataSet.Save.gameData.atheist)
            {
                return;
            }
            DivisonPlateDelete();
        }

        // Start is called before the first frame update
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
            
        }
    }
}
