/*
 * Builds and shows a modal window listing the stance of every enabled battle division.
 * CreateWindow creates one StanceDivisionControl panel per division under the player or enemy
 * parent, loads its unit icons, and fills its policy and alignment. View does not build the
 * panels. Its ShowMove coroutine is given a wait predicate tied to isCreate, which only
 * CreateWindow sets. After the slide-in finishes, a right-click closes the window and returns
 * modal control.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.SoundManager;

namespace BattleSystem
{
    public class StanceInterfaceControl : ControlBase
    {
        [SerializeField] private AudioClip click;
        [SerializeField] private AudioClip cancel;
        [SerializeField] private AudioClip others;

        public BattleCalc calc;

        public GameObject Window;
        public GameObject close;

        public List<GameObject> stancePrefab;
        public List<GameObject> stanceParent;

        private List<DataSet.DivisionData> divisions;
        /// <summary>
        /// Every created panel is appended here, and earlier panels are not removed.
        /// </summary>
        private List<GameObject> stancePanel;

        private bool isCreate = false;
        private bool isShow = false;
        private bool onSkilp = false;
        // Start is called before the first frame update
        void Start()
        {
            divisions = new List<DataSet.DivisionData>();
            stancePanel = new List<GameObject>();

            isCreate = false;
            isShow = false;
        }
        public void CreateWindow()
        {
            // Shares the list object with calc rather than copying it.
            divisions = calc.battleDivision;

            for( int d = 0; d < divisions.Count; d++)
            {
                if (divisions[d].ENABLE == false)
                    continue;

                GameObject panel;
                // Dominion 0 places the panel on the player side at slot d; any other value places
                // it on the enemy side at slot d-3, so enemy divisions are expected at indices 3
                // to 5.
                if(divisions[d].dominion == 0)
                {
                    panel = GameObject.Instantiate(stancePrefab[0], stanceParent[0].transform);
                    panel.GetComponent<StanceDivisionControl>().SetPositon(d);
                }
                else
                {
                    panel = GameObject.Instantiate(stancePrefab[1], stanceParent[1].transform);
                    panel.GetComponent<StanceDivisionControl>().SetPositon(d-3);
                }

                // Units that fail CheckUnit leave a null slot, and CreateIcons hides that icon.
                List<Sprite> icons = DataSetDef.SetInitialize<Sprite>(6, null);
                for (int u = 0; u < divisions[d].unit.Count; u++)
                {
                    if (divisions[d].CheckUnit(u))
                    {
                        icons[u] = AssetLoad.Load<Sprite>(string.Empty + BattleCalc.GetUnitImage(divisions[d].unit[u].unitDatas.image1[0], "ic"));
                    }
                }

                panel.GetComponent<StanceDivisionControl>().SetComment();
                panel.GetComponent<StanceDivisionControl>().CreateIcons(icons);
                panel.GetComponent<StanceDivisionControl>().CreatePolicy(divisions[d].policy);
                panel.GetComponent<StanceDivisionControl>().CreateAlignment(divisions[d].alignment);

                panel.name = divisions[d].unique;
                stancePanel.Add(panel);
            }

            // Lets a pending ShowMove continue once all panels exist.
            isCreate = true;
        }
        private IEnumerator ShowMove()
        {
            yield return new WaitForSecondsSkipFunc(-1.0f, () => { return !isCreate; });

            // onSkilp is raised only when the slide-in completes, so OnRightClick ignores clicks
            // during the animation.
            yield return Window.GetComponent<RectTransform>().DOAnchorPosY(0f, 0.5f).SetEase(Ease.OutBack).OnComplete(() => onSkilp = true).WaitForCompletion();
            yield break;
        }
        private IEnumerator HideMove()
        {
            yield return Window.GetComponent<RectTransform>().DOAnchorPosY(720f, 0.5f).SetEase(Ease.InBack).WaitForCompletion();
            CoreModalControl.Instance.RestorModal();
            yield break;
        }
        public void OnSkillEnter(int n)
        {
        }
        public void OnSkillExit()
        {

        }

        public void View()
        {
            Debug.Log("＋＋モーダル化[" + this.gameObject.name + "]＋＋＋");
            CoreModalControl.Instance.ActiveModal(this.gameObject);

            SoundManager5.Instance.PlaySystem(string.Empty, click);
            StartCoroutine(ShowMove());
        }
        public void Close()
        {
            StartCoroutine(HideMove());
            SoundManager5.Instance.PlaySystem(string.Empty, cancel);
        }
        // Update is called once per frame
        void Update()
        {
        }
        public override IEnumerator OnOpen()
        {
            IsShow = true;
            Debug.Log("<color=red>TacticalInterfaceControl.OnOpen() 実行</color>");
            OnUnlockInput();
            yield break;
        }
        public override IEnumerator OnClose()
        {
            Debug.Log("<color=red>TacticalInterfaceControl.OnClose() 実行</color>");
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
            if (onSkilp == true)
            {
                // Cleared first so that further right-clicks do not start another HideMove.
                onSkilp = false;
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
