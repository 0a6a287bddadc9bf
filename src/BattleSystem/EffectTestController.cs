/*
 * Test panel for previewing particle effects in a battle scene. Init lists the particle prefabs
 * found on disk in the effect dropdown and keeps their file names in particles, in the same order
 * as the options. Selecting an entry stores its position in current[0] and, with autoStart on,
 * calls OnPlayEffect. OnPlayEffect reads the range and display toggles, publishes the effect name
 * and empty sounds in public fields, then sets flags on BattleView and BattleControl.
 * CallBackClick and ChangePosition open the dropdown and scroll its list.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace BattleSystem {
    public class EffectTestController : MonoBehaviour {

        public BattleView view;
        public BattleControl ctrl;
        public TagTestController tagTest;
        public Dropdown effectSelecter;

        public List<Toggle> rangeTarget;
        public List<Toggle> displayType;
        public Text effectText;
        public Toggle autoStart;
        [HideInInspector]
        public int[] current;
        /// <summary>
        /// 1 is the value when no range toggle is on; GetRangeValue resets to it on each play.
        /// </summary>
        [HideInInspector]
        public int range = 1;
        [HideInInspector]
        public int display;
        [HideInInspector]
        public bool protection;
        [HideInInspector]
        public string[] particleFiles;
        [HideInInspector]
        public string[] soundFiles;
        private List<string> particles = new List<string> { };
        private List<string> sound = new List<string> { };
        [HideInInspector]
        public int posion;
        private float ysize = 20f;
        private Coroutine coroutine;

        void Start() {
            // current must exist before OnValueChanged writes current[0]. When RootManager.isStart
            // is set, the panel deactivates itself.
            this.current = new int[2];
            if (CoreSystem.RootManager.RootManager.isStart) {
                this.gameObject.SetActive(false);
            }
        }

        public System.Collections.IEnumerator Init() {
            float time = Time.realtimeSinceStartup;
            // The folder is read straight from disk under Application.dataPath, and GetFiles
            // throws if it is missing; only *.prefab files are listed.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(UnityEngine.Application.dataPath + "/StreamingBundles/Particle/");
            System.IO.FileInfo[] info = di.GetFiles("*.prefab");
            Debug.Log("info.Length=" + info.Length);
            this.effectSelecter.GetComponent<Dropdown>().options.Clear();
            int index = 0;
            foreach (System.IO.FileInfo fi in info) {
                // Option text is a running three-digit number plus the file name, e.g.
                // 003.Hit.prefab, so option position k matches particles[k].
                Dropdown.OptionData od = new Dropdown.OptionData(index++.ToString("000") + "." + fi.Name);
                this.effectSelecter.GetComponent<Dropdown>().options.Add(od);
                particles.Add(fi.Name);
            }
            this.effectSelecter.GetComponent<Dropdown>().RefreshShownValue();
            time = Time.realtimeSinceStartup - time;
            Debug.Log("Load Particle check time : " + time.ToString("0.00000"));
            Debug.Log("戦闘中フラグ：" + this.ctrl.isBattling);
            // All the work happens before the first yield, so the coroutine finishes in one step.
            yield break;
        }
        public void OnPlayEffect() {
            this.GetRangeValue();
            this.GetDisplayType();
            Debug.Log("エフェクト再生(Range=" + this.range + "/protection=" + this.protection + "):" + particles[this.current[0]].Split('.')[0]);
            // Split('.')[0] keeps the part before the first dot, so Fire.prefab gives Fire. The
            // same name fills both entries, and both sounds are empty.
            this.particleFiles = new string[] { particles[this.current[0]].Split('.')[0] , particles[this.current[0]].Split('.')[0] };
            this.soundFiles = new string[] { string.Empty, string.Empty };
            // These two writes on BattleView and BattleControl come only after the public fields
            // above are filled.
            this.view.isClick = false;
            this.ctrl.procWaitSwitch = 4;
        }

        private void GetDisplayType() {
            this.display = 0;
            if (this.displayType[0].isOn) { this.display = 1; }
            // If both toggles are on, the second wins and display is 2; if neither is on, display
            // is 0.
            if (this.displayType[1].isOn) { this.display = 2; }
        }

        private void GetRangeValue() {
            this.range = 1;
            this.protection = false;
            // Toggles are checked in order and the last one that is on wins: toggles 1 and 3 on
            // give range 6. The fifth toggle also sets protection, with range 2.
            if (this.rangeTarget[0].isOn) { this.range = 2; }
            if (this.rangeTarget[1].isOn) { this.range = 3; }
            if (this.rangeTarget[2].isOn) { this.range = 4; }
            if (this.rangeTarget[3].isOn) { this.range = 6; }
            if (this.rangeTarget[4].isOn) { this.range = 2; this.protection = true; }

        }

        public void CallBackClick() {
            PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute(this.effectSelecter.gameObject, pointerEventData, ExecuteEvents.pointerClickHandler);
            // 座標リセット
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
                    // 現在位置から必要分Yスライド
                    content.transform.localPosition = new Vector3(content.transform.localPosition.x, this.posion * this.ysize, content.transform.localPosition.z);
                    Debug.Log(content.gameObject.name + ".localPosition=" + content.transform.localPosition);
                    break;
                }
                yield return 0;
            }
            Debug.Log("コルーチン終了");
        }
        public void OnValueChanged(int result) {
            // Caps the scroll row near the end: 20 options with value 18 give posion 14.
            this.posion = this.effectSelecter.value > this.effectSelecter.options.Count - 7 ? this.effectSelecter.options.Count - 6 : this.effectSelecter.value;
            this.current[0] = result;
            this.effectText.text = "エフェクト選択" + "　（" + this.current[0].ToString("000") + "." + particles[this.current[0]] + "）";
            if (this.autoStart.isOn) { this.OnPlayEffect(); }
        }
        private void Update() {
            if (Input.GetKeyUp(KeyCode.Delete)) {
            }
        }
    }
}
