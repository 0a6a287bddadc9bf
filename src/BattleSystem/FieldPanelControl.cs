/*
 * Draws the battlefield status panel from a decoded FieldDatacode and refreshes parts of it from
 * the live battle calculation. CreateField sets the round text, weather and time sprites, wall and
 * barrier numbers, ratio gauge, division icons and tactical panel chips. Most lists are bounded by
 * the shorter of the UI list and the data. EncountFieldUpdate rewrites walls, barriers and force
 * values from calc, and AllDiviIconSwitch toggles whether the division buttons can be pressed.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    /// <summary>
    /// 戦場情報パネル（ラウンド、天候、城壁、バリア、勢力比、師団アイコン、戦術パネル）
    /// </summary>
    public class FieldPanelControl : MonoBehaviour
    {
        /// <summary>
        /// Source of the live wall, barrier and force values read by EncountFieldUpdate;
        /// CreateField does not use it.
        /// </summary>
        public BattleCalc calc;
        /// <summary>ラウンド表示</summary>
        public TextMeshProUGUI roundText;
        /// <summary>天候</summary>
        public Image weekImage;
        public List<Sprite> weekSprites = new List<Sprite>();
        /// <summary>昼夜</summary>
        public Image timeImage;
        public List<Sprite> timeSprites = new List<Sprite>();
        /// <summary>城壁（自軍/敵軍）</summary>
        public List<TextMeshProUGUI> wallTexts = new List<TextMeshProUGUI>();
        /// <summary>バリア（自軍/敵軍）</summary>
        public List<TextMeshProUGUI> barrierTexts = new List<TextMeshProUGUI>();
        /// <summary>勢力比ゲージ（自軍の割合）</summary>
        public Image ratioGauge;
        /// <summary>師団アイコン（戦闘師団番号順）</summary>
        public List<Button> diviIcons = new List<Button>();
        /// <summary>師団のフォース値</summary>
        public List<TextMeshProUGUI> forceTexts = new List<TextMeshProUGUI>();
        /// <summary>師団の方針</summary>
        public List<Image> policyIcons = new List<Image>();
        public List<Sprite> policySprites = new List<Sprite>();
        /// <summary>師団の性格</summary>
        public List<Image> alignmentIcons = new List<Image>();
        public List<Sprite> alignmentSprites = new List<Sprite>();
        /// <summary>戦術パネルの親（自軍/敵軍）</summary>
        public List<GameObject> panelParents = new List<GameObject>();
        /// <summary>戦術パネルのプレハブ</summary>
        public GameObject panelPrefab;

        /// <summary>
        /// 戦場情報を表示する
        /// </summary>
        public IEnumerator CreateField(FieldDatacode f)
        {
            // Needs both the current and the maximum round, so [3, 10] shows "3/10". With fewer
            // entries the text is left as it was.
            if (f.round.Count > 1) roundText.text = string.Format("{0}/{1}", f.round[0], f.round[1]);
            // Weather and time ids outside their sprite lists leave the current sprite in place.
            if (f.week > -1 && f.week < weekSprites.Count) weekImage.sprite = weekSprites[f.week];
            if (f.time > -1 && f.time < timeSprites.Count) timeImage.sprite = timeSprites[f.time];
            for (int i = 0; i < wallTexts.Count && i < f.wall.Count; i++)
            {
                wallTexts[i].text = f.wall[i].ToString();
            }
            for (int i = 0; i < barrierTexts.Count && i < f.barrier.Count; i++)
            {
                // Only positive damage adds a suffix: barrier 120 with damage 30 shows "120(-30)",
                // while -1 or 0 shows "120".
                barrierTexts[i].text = (i < f.barrierDamage.Count && f.barrierDamage[i] > 0)
                    ? string.Format("{0}(-{1})", f.barrier[i], f.barrierDamage[i])
                    : f.barrier[i].ToString();
            }
            // A negative ratio leaves the gauge unchanged.
            if (f.ratio >= 0) ratioGauge.fillAmount = f.ratio;
            foreach (FieldDatacode.FieldDivisionData d in f.division)
            {
                // Records are placed by num, not by list order, and records beyond the icon list
                // are skipped. forceTexts, policyIcons and alignmentIcons are indexed the same
                // way, so each needs at least as many entries as diviIcons.
                if (d.num >= diviIcons.Count) continue;
                // A force of -1 marks an empty division: its icon is hidden, its force text
                // cleared, and the rest of its setup skipped.
                bool exist = d.force > -1;
                diviIcons[d.num].gameObject.SetActive(exist);
                forceTexts[d.num].text = exist ? d.force.ToString() : string.Empty;
                if (!exist) continue;
                diviIcons[d.num].image.sprite = AssetLoad.Load<Sprite>("Characters/" + d.icon);
                if (d.policy > -1 && d.policy < policySprites.Count) policyIcons[d.num].sprite = policySprites[d.policy];
                if (d.alignment > -1 && d.alignment < alignmentSprites.Count) alignmentIcons[d.num].sprite = alignmentSprites[d.alignment];
            }
            for (int side = 0; side < panelParents.Count && side < f.panelLists.Length; side++)
            {
                // Object.Destroy takes effect after the current update, so the old chips can be
                // looped over while they are queued for removal. They still exist until then.
                foreach (Transform t in panelParents[side].transform)
                {
                    Destroy(t.gameObject);
                }
                foreach (string id in f.panelLists[side])
                {
                    // Empty ids are skipped, so "a//b" makes two chips.
                    if (string.IsNullOrEmpty(id)) continue;
                    GameObject obj = Instantiate(panelPrefab, panelParents[side].transform);
                    obj.GetComponent<Image>().sprite = AssetLoad.Resource<Sprite>("chip_battle_skill:chip_battle_skill_" + id);
                    // The chip is activated explicitly, so an inactive prefab still shows.
                    obj.SetActive(true);
                }
            }
            // Ends without waiting a frame; all of the work happens in the first step.
            yield break;
        }

        /// <summary>
        /// エンカウント画面用に城壁・バリア・フォース値を現在値で更新する
        /// </summary>
        public void EncountFieldUpdate()
        {
            for (int i = 0; i < calc.divisionField.Count; i++)
            {
                if (i < wallTexts.Count) wallTexts[i].text = calc.divisionField[i].wall.ToString();
                // Shows the plain barrier value with no damage suffix.
                if (i < barrierTexts.Count) barrierTexts[i].text = calc.divisionField[i].barrier.ToString();
            }
            for (int i = 0; i < calc.battleDivision.Count && i < forceTexts.Count; i++)
            {
                // A division for which CheckUnit returns 0 shows no force value.
                forceTexts[i].text = calc.battleDivision[i].CheckUnit() == 0 ? string.Empty : calc.battleDivision[i].force.ToString();
            }
        }

        /// <summary>
        /// 師団アイコンのボタン操作の可否を切り替える
        /// </summary>
        public void AllDiviIconSwitch(bool b)
        {
            foreach (Button icon in diviIcons)
            {
                icon.interactable = b;
            }
        }
    }
}
