/*
 * Fills and shows the extras panel: it loads extra data set 1, filters it through CheckScenario,
 * counts unlocked and total entries and gives both to the ExtraEventHandler. GetCount and
 * GetButtonDatas share one unlock rule: an entry's ident is split on ';', and it is unlocked when
 * the scene-log check passes for those tokens, when the first token is "open", or when debug
 * switch 0 is on. Locked entries give button data with no thumbnail or name, so their content
 * stays hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;

namespace ExtraScene
{
    using DataSet;

    public class ExtraAllHandler : CoreMonoBehaviour, IExtraEventHandler
    {
        [SerializeField]
        [SetComponent("panel")]
        GameObject _panel;

        [SerializeField]
        [SetComponent("this")]
        ExtraEventHandler _ExtraEvent;

        void Awake()
        {
            // The panel starts hidden until OnShow.
            _panel.SetActive(false);
        }

        // Use this for initialization
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }

        public void OnShowHide(bool b)
        {
            if (b)
            {
                OnShow();
            }else
            {
                OnHide();
            }
        }

        /// <summary>
        /// アイキャッチの表示
        /// resモード用
        /// </summary>
        public void OnShow()
        {
            IsShow = true;

            List<ExtraDataSet> dt = LDDataSetBase<LDExtraDataSet, ExtraDataSet>.Instance.GetData(1);
            
            dt = LDDataSetBase<LDExtraDataSet, ExtraDataSet>.Instance.CheckScenario(dt);

            int[] cnt = GetCount(dt);

            // The handler gets both the filtered list and the counts; cnt follows the order of dt.
            _ExtraEvent.SetData(dt, cnt);
            _panel.SetActive(true);
        }

        /// <summary>
        /// アイキャッチの非表示
        /// resモード用
        /// </summary>
        public void OnHide()
        {
            IsShow = false;
            _panel.SetActive(false);
        }

        public int[] GetCount(List<ExtraDataSet> ex)
        {
            // cnt[0] counts unlocked entries and cnt[1] all entries; for example idents "open",
            // "s1;s2" (unseen) and "s3" (seen) give {2, 3}.
            int[] cnt = new int[2] { 0, 0 };

            //解放されているリストをカウント
            for (int i = 0; i < ex.Count; i++)
            {
                // The trailing ';' is trimmed before the split, so "a;b;" gives ["a", "b"] and an
                // empty ident gives [""].
                string[] ss = ex[i].ident.TrimEnd(';').Split(';');
                // Debug switch 0 unlocks every entry regardless of the scene log.
                if (SystemDataSet.Save.advDataControl.CheckSceneLog2(ss) || ss[0] == "open" || GameDatas.debugSwitch[0])
                {
                    //解放されている
                    cnt[0]++;
                }
                //総量
                cnt[1]++;
            }
            return cnt;
        }
    
        /// <summary>
        /// アイキャッチ一つ分のセッティング
        /// </summary>
        /// <param name="nx">位置を示す</param>
        /// <param name="dat">ExtraDataSetのList</param>
        public ButtonDatas GetButtonDatas(int nx, List<ExtraDataSet> dat)
        {
            ButtonDatas ddd = new ButtonDatas();
            ddd.index = nx;
            // nx must be a valid index into dat, or this throws.
            ddd.exData = dat[nx];

            ExtraDataSet ed = dat[nx];
            string[] ss = ed.ident.TrimEnd(';').Split(';');

            // Only the first token is kept as the ident, while all tokens decide unlocking.
            ddd.ident = ss[0];

            if (SystemDataSet.Save.advDataControl.CheckSceneLog2(ss) || ss[0] == "open" || GameDatas.debugSwitch[0])
            {
                ddd.file = ed.thum;
                ddd.name = ed.name;
                ddd.view = true;
            }
            else
            {
                // Locked entries get empty file and name, so nothing of the item is revealed.
                ddd.file = string.Empty;
                ddd.name = string.Empty;
                ddd.view = false;
            }
            ddd.now = -1;
            ddd.max = 0;

            return ddd;
        }
    }
}
