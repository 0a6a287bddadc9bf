/*
 * Shows a modal skill summary that compares one player division with one enemy division during
 * battle. View or SelsectDivision puts one division index per side into selected. CreateWindow
 * then passes each side's unit, leader and assist skills through SetSkillsList into the shared
 * skills list. It writes that list as sorted, colour-coded lines into four text columns and fills
 * the terrain labels. Start must run first, because it builds colors, selected and lineCount. The
 * window slides in once the build is done, and a right-click closes it only after the slide has
 * finished.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using CoreSystem;
using CoreSystem.SoundManager;

namespace BattleSystem
{
    public class SkillInformationControl : ControlBase
    {
        [SerializeField] private AudioClip click;
        [SerializeField] private AudioClip cancel;
        [SerializeField] private AudioClip others;

        public BattleCalc calc;
        public GameObject Window;
        /// <summary>
        /// Index 0 shows the player side's unit icons and index 1 the enemy side's.
        /// </summary>
        public List<GameObject> iconSwitch;
        public List<TextMeshProUGUI> textAreaPlayers;
        public List<TextMeshProUGUI> textAreaEnemys;
        /// <summary>
        /// Each button's index is the battleDivision index it selects.
        /// </summary>
        public List<GameObject> selsectButtons;
        public List<TextMeshProUGUI> TerrainCorrection;
        public Sprite blankIcon;

        /// <summary>
        /// Cleared and refilled for each side inside CreateWindow, so it only ever holds one side's
        /// skills at a time.
        /// </summary>
        private List<SkillList> skills = new List<SkillList>();
        /// <summary>
        /// Four columns: 0 and 1 are the player's first and overflow columns, 2 and 3 are the
        /// enemy's.
        /// </summary>
        private List<string> skillText;
        private int lineCount;
        /// <summary>
        /// Slot 0 holds a player division index (0 to 2) and slot 1 an enemy division index (3 to
        /// 5).
        /// </summary>
        private List<int> selected;
        private List<string> colors;
        /// <summary>
        /// False while CreateWindow is running; ShowMove's wait predicate reads it.
        /// </summary>
        private bool isCreate = false;
        private bool isShow = false;
        /// <summary>
        /// Set when the slide-in tween completes; OnRightClick only closes the window while it is
        /// true.
        /// </summary>
        private bool onSkip = false;

        enum terrainvalue
        {
            Low = 0,
            Hi
        };
        /// <summary>
        /// One merged line of the display: the passive type picks the colour and the sort order,
        /// and power is summed across skills with the same name.
        /// </summary>
        class SkillList
        {
            public int      type;
            public string   name;
            public string   id;
            public int      power;
            public bool     assist;

            public SkillList(int t, string n, string i, int v, bool a)
            {
                Set(t, n, i, v, a);
            }
            public void Set(int t, string n, string i, int v, bool a)
            {
                type    = t;
                name    = n;
                id      = i;
                power   = v;
                assist  = a;
            }
            public void AddValue(int v)
            {
                power += v;
            }
        }

        // Use this for initialization
        void Start()
        {
            // Indexed by passive type, so every type shown must be below 14; entry 0 is never used
            // because type 0 lines are skipped.
            colors = new List<string>
            {
                "FFFFFF",   //物理
                "f39700",   //知力
                "e60012",   //兵器
                "9caeb7",   //防御
                "00a7db",   //命中
                "009944",   //回避
                "d7c447",   //計略
                "9b7cb6",   //防計
                "00ada9",   //突撃
                "bb641d",   //防攻
                "e85298",   //整備
                "b6007a",   //割合
                "6cbb5a",   //行動
                "0079c2"    //永続
            };

            textAreaPlayers[0].GetComponent<TextMeshProUGUI>().text = string.Empty;
            textAreaPlayers[1].GetComponent<TextMeshProUGUI>().text = string.Empty;
            textAreaEnemys[0].GetComponent<TextMeshProUGUI>().text = string.Empty;
            textAreaEnemys[1].GetComponent<TextMeshProUGUI>().text = string.Empty;
            // Lines per column before output spills into the side's second column.
            lineCount = 17;

            selected = new List<int> { 0, 3 };
            for(int i = 0; i < TerrainCorrection.Count; i++)
            {
                TerrainCorrection[i].text = string.Empty;
            }
        }

        // Update is called once per frame
        void Update()
        {
        }
        private void ResetSkillInfo()
        {
            // Starts all four columns empty, because CreateWindow appends to them.
            skillText = DataSetDef.SetInitialize<string>(4, string.Empty);
            for(int i = 0; i < selsectButtons.Count; i++)
            {
                // A division with an empty unique id cannot be selected, so its button is switched
                // off.
                if (calc.battleDivision[i].unique.IsEmpty())
                {
                    selsectButtons[i].GetComponent<Button>().interactable = false;
                }
            }
        }
        private void SetSkillInfo()
        {
            textAreaPlayers[0].text = skillText[0];
            textAreaPlayers[1].text = skillText[1];
            textAreaEnemys[0].text = skillText[2];
            textAreaEnemys[1].text = skillText[3];
        }
        private void SetTerrainCorrection()
        {
            int i = 0;
            DataSet.GeographDataSet terrain = UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField];

            foreach (TextMeshProUGUI o in TerrainCorrection)
            {
                o.text = string.Empty;
            }
            // Labels are filled in order, one per tribe whose terrain effect is non-zero. For
            // example, effects {0, -10, 20} fill the first label with tribe 1 and a red -10, and
            // the second label with tribe 2 and a blue 20.
            for (int t = 0; t < terrain.effect.Count; t++)
            {
                if (terrain.effect[t] == 0)
                    continue;

                string tribe = DataSetDef.STR_TRIBE[t];
                string color;
                if (terrain.effect[t] < 0)
                {
                    color = "#FFC1C1FF";
                }
                else {
                    color = "#C1D0FFFF";
                }

                string effect = string.Format("<color={0}>{1}</color>", color, terrain.effect[t]);
                TerrainCorrection[i++].text = string.Format("{0}\n{1}", tribe, effect);
                // Stops after thirteen filled labels.
                if (i == 13)    //ここまで
                    break;
            }
        }
        private void CreateWindow()
        {
            // Lowered first so ShowMove cannot start the slide while the text is only half built.
            isCreate = false;
            ResetSkillInfo();

            List<DataSet.DivisionData> divisions = new List<DataSet.DivisionData>();
            for (int i = 0; i < 2; i++)
            {
                divisions.Add(calc.battleDivision[selected[i]]);
            }

            for (int pe = 0; pe < 2; pe++)
            {
                iconSwitch[pe].GetComponent<DivisionSwitchController>().SetIconImage(SetIcons(selected[pe]));
                // i is the side's first column: 0 for the player, 2 for the enemy.
                int i = (pe == 0) ? 0 : 2;      //プレイヤー分
                skills.Clear();
                for (int dividx = 0; dividx < divisions[pe].unit.Count; dividx++)
                {
                    if (!divisions[pe].CheckUnit(dividx))
                        continue;

                    foreach (var skill in divisions[pe].unit[dividx].unitDatas.skillBase)
                    {
                        SetSkillsList(skill);
                    }
                    foreach (var skill in divisions[pe].unit[dividx].skillTitle)
                    {
                        SetSkillsList(skill);
                    }
                    foreach (var skill in divisions[pe].unit[dividx].skillItem)
                    {
                        SetSkillsList(skill);
                    }
                }

                foreach (var leader in divisions[pe].LEADER.unitDatas.leader)
                {
                    SetSkillsList(leader);
                }

                // Assist skills come from every division on the side, not only from the selected
                // one; only the first assist entry of each occupied division is used.
                List<DataSet.DivisionData> division = (pe == 0) ? calc.BTL_Player : calc.BTL_Enemy;
                foreach (var data in division)
                {
                    if (data.CheckUnit() == 0)
                        continue;

                    if (data.assist.Count > 0 && data.assist[0].id != string.Empty)
                    {
                        SetSkillsList(data.assist[0]);
                    }
                }

                // OrderBy is stable, so lines of the same type keep their collection order.
                var p = skills.OrderBy(skill => skill.type);
                int idx = 0;
                foreach (var s in p)
                {
                    if (s.type == 0)
                        continue;

                    Debug.Log($"[{i}] {idx}[{s.id}].{s.name}:{s.power} type={s.type} assist={s.assist}");
                    // Lines with idx below lineCount go to the first column and the rest to the
                    // second. With 20 lines, 17 go to column i and 3 go to column i+1.
                    int l = (idx < lineCount) ? i : (i + 1);
                    // Assist lines get an @ mark and other lines a full-width space; powers above
                    // 999 are shown blank.
                    skillText[l] += string.Format("<color=#{0}>{1}:{2}</color>\n", colors[s.type], s.name + ((s.assist) ? "＠" : "　"), (s.power > 999) ? string.Empty : s.power.ToString());
                    idx++;
                }
            }
            SetSkillInfo();
            SetTerrainCorrection();

            isCreate = true;
        }

        private void SetSkillsList(DataSet.SkillData sk)
        {
            bool assist = false;
            // Skills with no matching passive entry are dropped entirely.
            var passive = UserDataSet.passiveDataSet.FirstOrDefault( a => a.id == sk.id);
            if (passive.IsNull())
                return;
            if (passive.type == 11)
                assist = true;

            var searchIndex = skills.FindIndex(a => a.name == sk.name);
            Debug.Log($"idx:{searchIndex} [{sk.id}] {sk.name}:{sk.power} type={passive.type}");
            // Assist skills (type 11) always get their own line; any other skill whose name is
            // already listed only adds its power. Two "X" skills with powers 10 and 15 become one
            // line showing 25, keeping the first one's id and type.
            if(searchIndex == -1 || assist == true)
            {
                skills.Add(new SkillList(passive.type, sk.name, sk.id, sk.power, assist));
            }
            else
            {
                skills[searchIndex].AddValue(sk.power);
            }
        }
        private List<Sprite> SetIcons(int d)
        {
            // Six slots start as null; slots past the division's unit count stay null, and empty
            // unit slots get blankIcon.
            List<Sprite> icons = DataSetDef.SetInitialize<Sprite>(6, null);

            for (int i = 0; i < calc.battleDivision[d].unit.Count; i++)
            {
                if (calc.battleDivision[d].CheckUnit(i))
                {
                    icons[i] = AssetLoad.Load<Sprite>(string.Empty + BattleCalc.GetUnitImage(calc.battleDivision[d].unit[i].unitDatas.image1[0], "ic"));
                }
                else
                {
                    icons[i] = blankIcon;
                }
            }
            return icons;
        }
        public void SelsectDivision(int d)
        {
            if (calc.battleDivision[d].unique.IsEmpty() == true)
                return;

            // Indices 0 to 2 belong to the player slot and 3 to 5 to the enemy slot.
            int n = (d < 3) ? 0 : 1;
            // Picking the division that is already shown does nothing, so the window is not
            // rebuilt.
            if (selected[n] == d)
            {
                return;
            }

            iconSwitch[n].GetComponent<DivisionSwitchController>().SetIconImage(SetIcons(d));
            selected[n] = d;
            CreateWindow();
        }

        private IEnumerator ShowMove()
        {
            yield return new WaitForSecondsSkipFunc(-1.0f, () => { return !isCreate; });

            // The slide-in tween raises onSkip only when it finishes, so a right-click during the
            // animation is ignored.
            yield return Window.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.5f).SetEase(Ease.OutBack).OnComplete(() => onSkip = true).WaitForCompletion();
            yield break;
        }
        private IEnumerator HideMove()
        {
            yield return Window.GetComponent<RectTransform>().DOAnchorPosY(720f, 0.5f).SetEase(Ease.InBack).WaitForCompletion();
            // Modal control is handed back only after the window has slid off screen.
            CoreModalControl.Instance.RestorModal();
            yield break;
        }

        public void View()
        {
            Debug.Log("＋＋モーダル化[" + this.gameObject.name + "]＋＋＋");
            CoreModalControl.Instance.ActiveModal(this.gameObject);

            selected[0] = calc.currentDivision[0];
            // Enemy divisions are stored three places after the player divisions in
            // battleDivision, hence the offset.
            selected[1] = calc.currentDivision[1]+3;
            Debug.Log("スキル表示-calc.currentDivision：" + string.Join("/", calc.currentDivision.ConvertAll(a => a.ToString()).ToArray()));
            Debug.Log("スキル表示-selected：" + string.Join("/", selected.ConvertAll(a => a.ToString()).ToArray()));

            CreateWindow();
            SoundManager5.Instance.PlaySystem(string.Empty, click);
            StartCoroutine(ShowMove());
        }
        public void Close()
        {
            StartCoroutine(HideMove());
            SoundManager5.Instance.PlaySystem(string.Empty, cancel);
        }
        public override IEnumerator OnOpen()
        {
            IsShow = true;
            Debug.Log("<color=red>SkillInformationControl.OnOpen() 実行</color>");
            OnUnlockInput();
            yield break;
        }
        public override IEnumerator OnClose()
        {
            Debug.Log("<color=red>SkillInformationControl.OnClose() 実行</color>");
            IsShow = false;
            yield break;
        }
        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }
        public override void OnKeyUpdate()
        {
        }
        public override void OnRightClick()
        {
            if (onSkip == true)
            {
                // Cleared before closing so that repeated right-clicks cannot start HideMove
                // twice.
                onSkip = false;
                Close();
            }
        }
        public override void OnClick()
        {
        }

        public void OnNext()
        {
        }
    }
}
