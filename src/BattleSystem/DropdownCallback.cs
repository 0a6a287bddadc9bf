/*
 * Runs a preview dropdown. OnValueChanged passes the picked position to Play, stores it in index
 * for OnRepeat, shows its name on the repeat button and keeps a scroll row in posion. OnSort flips
 * sorter between 0 and 1, relabels the sort button and calls Init. CallBackClick opens the
 * dropdown, and ChangePosition scrolls the opened list to the stored row.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using CoreSystem;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace BattleSystem {
    public class DropdownCallback : MonoBehaviour {

        public GameObject particle;
        public List<GameObject> sprite;
        public GameObject repeat;
        public GameObject sort;
        public GameObject model;
        int index;
        int posion;
        int sorter;

        private class ParticleIndex {
            public ParticleIndex(int i, string n) {
                this.index = i; this.name = n;
            }
            public int index;
            public string name;
        }
        private float ysize = 20f;
        private List<GameObject> effectList;
        private GameObject MainCamera;
        private List<ParticleIndex> px;

        void Start() {
        }

        public void Init() {
        }

        public void OnValueChanged(int result) {
            Play(result);
            repeat.transform.Find("Text").GetComponent<Text>().text = effectList[result].name;
            index = result;
            // Caps the scroll row near the end: with 30 options, value 25 is above 9 and gives
            // posion 8, while value 5 stays 5.
            this.posion = this.GetComponent<Dropdown>().value > this.GetComponent<Dropdown>().options.Count - 21 ? this.GetComponent<Dropdown>().options.Count - 22 : this.GetComponent<Dropdown>().value;
        }

        public void CallBackClick() {
            PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute(this.gameObject, pointerEventData, ExecuteEvents.pointerClickHandler);
            // Each click starts a new scroll run; earlier runs are not stopped here.
            this.StartCoroutine("ChangePosition");
        }
        private IEnumerator ChangePosition() {
            for (; ; ) {
                GameObject rtf;
                // Waits frame by frame for an object named Content, then sets its y to posion *
                // ysize (posion 8 gives 160) and ends.
                if ((rtf = GameObject.Find("Content")) != null) {
                    rtf.transform.localPosition = new Vector3(rtf.transform.localPosition.x, this.posion * this.ysize, rtf.transform.localPosition.z);
                    yield break;
                }
                yield return 0;
            }
        }

        public void OnRepeat() {
            Play(index);
        }

        public void OnSort() {
            // sorter only holds 0 or 1 here, and the button text changes before Init is called.
            if (this.sorter == 0) {
                this.sorter = 1;
                this.sort.transform.Find("Text").GetComponent<Text>().text = "Sort(No.)";
            } else {
                this.sorter = 0;
                this.sort.transform.Find("Text").GetComponent<Text>().text = "Sort(Name)";
            }
            Init();
        }

        public void Play(int id) {
        }

        private void CameraMotion(float y, Vector3 r) {
            DG.Tweening.ShortcutExtensions.DOMoveY(this.MainCamera.transform, y, 0.5f).SetEase(Ease.OutCubic);
            DG.Tweening.ShortcutExtensions.DOLocalRotate(this.MainCamera.transform, r, 0.75f).SetEase(Ease.OutCubic);
        }

    }
}
