/*
 * Fills a dropdown with battlefield backgrounds and applies the chosen field to BattleSelecter.
 * Start begins Init and pulses a loading label. Init waits for the geograph data and adds one
 * option with a sprite for each entry that has an image. It records each entry's data index in
 * fieldNumbers, drives a progress bar, then fades the loading UI out and shows the first field.
 * OnValueChanged maps the option position through fieldNumbers, updates the preview and switches
 * day or night by position. SetTime moves the selection by 100, and CallBackClick and
 * ChangePosition open and scroll the list.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

namespace BattleSystem {
    public class FieldSelecter : MonoBehaviour {
        public BattleSelecter battleStarter;
        public Image backs;
        public Text effectText;
        public Text backLoad;
        public Text nowLoading;
        public Image progress;
        public bool LoadEnd;
        List<int> fieldNumbers;
        /// <summary>
        /// The value is read through on each access, so it reflects whatever UserDataSet holds at
        /// that moment.
        /// </summary>
        public LDGeographDataSet fieldData {
            get {
                return UserDataSet.geographDataSet;
            }
        }
        private int posion;
        private Coroutine coroutine;
        private float ysize = 20f;

        // Use this for initialization
        void Start() {
            this.fieldNumbers = new List<int>();
            StartCoroutine(Init());
            // The label fades to half alpha and back forever until Init kills the tween.
            this.nowLoading.DOFade(.5f, 1f).SetLoops(-1, LoopType.Yoyo);
        }

        // Update is called once per frame
        void Update() {

        }

        public IEnumerator Init() {
            // The condition holds while the geograph data is still null; every step below indexes
            // it.
            yield return new WaitForSecondsSkipFunc(-1, () => (this.fieldData.IsNull()));

            this.GetComponent<Dropdown>().options.Clear();
            // Logging is off during the loop, so the per-entry Debug.Log below prints nothing.
            Debug.logger.logEnabled = false;
            for (int i = 0; i < this.fieldData.Count; i++) {
                if (!fieldData[i].image[0].IsEmpty()) {
                    this.GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(string.Format("[{0:000}]{1} ({2})", i, fieldData[i].name, fieldData[i].image[0]), battleStarter.CreateSprite(fieldData[i].image[0])));
                    fieldNumbers.Add(i);
                    // Progress counts only listed entries against the total: 30 listed of 120
                    // gives [25%] and a fill of 0.25, and skipped entries keep it below 100%.
                    this.backLoad.text = string.Format("[{0}%]", (int)(((float)this.fieldNumbers.Count / (float)fieldData.Count) * 100f));
                    this.progress.fillAmount = ((float)this.fieldNumbers.Count / (float)fieldData.Count);
                    Debug.Log("fieldData[" + i + "].image[0]=" + fieldData[i].image[0]);
                    // Each background bundle is unmounted after its sprite is made.
                    AssetLoad.AssetBundleUnMount("backimage/" + fieldData[i].image[0], false);
                }
            }
            Debug.logger.logEnabled = true;
            this.GetComponent<Dropdown>().RefreshShownValue();
            this.backs.sprite = battleStarter.CreateSprite(fieldData[0].image[0]);
            this.effectText.text = this.GetDivisionUnitList(fieldNumbers[0]);
            LoadEnd = true;
            // DOKill stops the endless pulse before the fade-outs, which start after half a
            // second.
            this.nowLoading.DOKill();
            this.nowLoading.DOFade(.0f, 1f).SetDelay(.5f);
            this.backLoad.DOFade(.0f, 1f).SetDelay(.5f);
            this.progress.DOFade(.0f, 1f).SetDelay(.5f);
            Debug.Log("処理終了");
        }
        public void OnValueChanged(int result) {
            Debug.Log("戦場選択結果(" + fieldData[fieldNumbers[result]].image[0] + "/" + fieldData[fieldNumbers[result]].name + ")：" + result);
            battleStarter.fieldNumber = fieldNumbers[result];
            this.backs.sprite = battleStarter.CreateSprite(fieldData[fieldNumbers[result]].image[0]);
            this.effectText.text = this.GetDivisionUnitList(fieldNumbers[result]);
            Debug.Log("現在時刻：" + (battleStarter.times == 0 ? "昼" : "夜"));
            // Positions below 100 are day fields and positions from 100 up are night fields. If
            // times does not match, fieldTimeFlag is cleared and both time.value and times are
            // set.
            if (result < 100 && battleStarter.times == 1) {
                Debug.Log("　時間変更：夜 => 昼");
                battleStarter.fieldTimeFlag = false;
                battleStarter.time.value = battleStarter.times = 0;
            }
            if (result > 99 && battleStarter.times == 0) {
                Debug.Log("　時間変更：昼 => 夜");
                battleStarter.fieldTimeFlag = false;
                battleStarter.time.value = battleStarter.times = 1;
            }
            // Same end-of-list cap as elsewhere: 20 options with value 16 give posion 14.
            this.posion = this.GetComponent<Dropdown>().value > this.GetComponent<Dropdown>().options.Count - 7 ? this.GetComponent<Dropdown>().options.Count - 6 : this.GetComponent<Dropdown>().value;
        }

        public void SetTime(int time) {
            // fieldNumber 105 with time 0 selects position 5; fieldNumber 5 with time 1 selects
            // 105.
            int id = time == 0 ? -100 : 100;
            this.GetComponent<Dropdown>().value = battleStarter.fieldNumber + id;
        }
        private string GetDivisionUnitList(int n) {
            Dictionary<string, int> effect = new Dictionary<string, int>();
            string textUnitList = "No." + this.fieldData[n].id + "<size=24>【" + this.fieldData[n].name + "】</size>　" + this.fieldData[n].image[0] + " / " + this.fieldData[n].image[1] + "\n";
            Debug.Log("fieldData[" + n + "].effect.Count=" + this.fieldData[n].effect.Count);
            for (int e = 0; e < this.fieldData[n].effect.Count; e++) {
                if (this.fieldData[n].effect[e] == 0) { continue; }
                // Each nonzero effect is labelled by the DataSetDef.STR_TRIBE entry at the same
                // position; Dictionary.Add throws if two labels are equal.
                effect.Add(DataSetDef.STR_TRIBE[e], this.fieldData[n].effect[e]);
            }

            int count = 0, line = 1;
            foreach (KeyValuePair<string, int> kvp in effect) {
                if (kvp.Value > 0) { textUnitList += string.Format("[{0}:<color=#C1D0FFFF>{1}</color>] ", kvp.Key, kvp.Value); }
                if (kvp.Value < 0) { textUnitList += string.Format("[{0}:<color=#FFC1C1FF>{1}</color>] ", kvp.Key, kvp.Value); }
                // A line break follows every tenth listed entry, after entries 10, 20 and so on.
                if (++count == (10 * line)) { textUnitList += "\n"; line++; }
            }
            return textUnitList;
        }

        public void CallBackClick() {
            PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute(this.gameObject, pointerEventData, ExecuteEvents.pointerClickHandler);
            // An earlier scroll run is stopped by name, so only the newest one moves the list.
            if (!this.coroutine.IsNull()) {
                this.StopCoroutine("ChangePosition");
                this.coroutine = null;
            }
            this.coroutine = this.StartCoroutine("ChangePosition");
        }

        public IEnumerator ChangePosition() {
            for (; ; ) {
                GameObject content;
                if ((content = GameObject.Find("Content")) != null) {
                    content.transform.localPosition = new Vector3(content.transform.localPosition.x, this.posion * this.ysize, content.transform.localPosition.z);
                    Debug.Log(content.gameObject.name + ".localPosition=" + content.transform.localPosition);
                    break;
                }
                yield return 0;
            }
            Debug.Log("コルーチン終了");
        }

    }
}
