/*
 * Fills one division's stance panel: its vertical slot, up to six unit icons, and the policy and
 * alignment image, label and description. SetComment must run before CreatePolicy or
 * CreateAlignment, since they index the comment lists it builds. Each index selects from parallel
 * lists, so the image, name and comment lists must line up entry for entry.
 */
using CoreSystem;
using CoreSystem.SoundManager;
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace BattleSystem
{
    public class StanceDivisionControl : MonoBehaviour
    {
        public List<Image> icons;

        public List<Sprite> policyImage;
        public List<Sprite> alignmentImage;

        private List<string> policyComm;
        private List<string> alignmentComm;

        public List<Image> icon;
        public List<TextMeshProUGUI> lavel;
        public List<TextMeshProUGUI> comment;

        /// <summary>
        /// Local Y positions for slots 0, 1 and 2: middle, below and above.
        /// </summary>
        private List<int> y;

        public StanceDivisionControl()
        {
            y = new List<int> { 000, -128, 128 };
        }

        public void SetComment()
        {
            policyComm = new List<string> {
                "師団内ユニットの攻撃値上昇/計略タイプ師団への与ダメージ+25％",
                "師団内ユニットの防御値上昇/進撃タイプ師団への与ダメージ+25％",
                "師団内ユニットの速度値知力値上昇/防備タイプ師団への与ダメージ+25％",
                "師団内ユニットの全ステータス上昇"
            };
            alignmentComm = new List<string> {
                "混沌勢力師団と敵対し、混沌タイプ師団への与ダメージ+25％",
                "秩序勢力師団と敵対し、秩序タイプ師団への与ダメージ+25％",
                "秩序と混沌勢力師団に優位であり、秩序・混沌タイプ師団への与ダメージ+25％",
                "破滅勢力師団に優位であり、破滅タイプ師団への与ダメージ+25％"
            };
        }

        public void SetPositon(int n)
        {
            Vector2 pos = this.GetComponent<RectTransform>().localPosition;
            pos.y = y[n];
            this.GetComponent<RectTransform>().localPosition = pos;
        }
        public void CreateIcons(List<Sprite> p)
        {
            for (int i = 0; i < icons.Count; i++)
            {
                // A null entry hides that icon. A sprite is assigned without re-enabling the
                // image, and p must have at least as many entries as icons.
                if (p[i].IsNull())
                {
                    icons[i].enabled = false;
                }
                else
                {
                    icons[i].sprite = p[i];
                }
            }
        }

        public void CreatePolicy(int i)
        {
            // A negative index leaves the panel as it was.
            if (i > -1)
            {
                icon[0].sprite = policyImage[i];
                lavel[0].text = DataSetDef.STR_UNITDATASET_POLICY[i];
                comment[0].text = policyComm[i];
            }
        }

        public void CreateAlignment(int i)
        {
            if (i > -1)
            {
                icon[1].sprite = alignmentImage[i];
                lavel[1].text = DataSetDef.STR_UNITDATASET_ALIGNMENT[i];
                comment[1].text = alignmentComm[i];
            }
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
