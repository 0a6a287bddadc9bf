/*
 * Opens the effect dropdown with a synthetic left click and then scrolls its open list to the row
 * in posion, which EffectTagSelect resets to 0 when the tag changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace BattleSystem {
    public class EffectSelect : MonoBehaviour {

        public EffectTestController ctrl;
        int index;
        [HideInInspector]
        public int posion;
        private float ysize = 20f;

        public void OnValueChanged(int result) {
        }
        public void CallBackClick() {
            PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
            pointerEventData.button = PointerEventData.InputButton.Left;
            ExecuteEvents.Execute(this.gameObject, pointerEventData, ExecuteEvents.pointerClickHandler);
            this.StartCoroutine("ChangePosition");
        }

        public IEnumerator ChangePosition() {
            var rtf = this.gameObject;
            for (; ; ) {
                Transform content;
                // Searches only below this dropdown for the Dropdown List/Viewport/Content path,
                // checking every frame until the open list exists, then sets its y to posion *
                // ysize and stops.
                if ((content = rtf.transform.Find("Dropdown List/Viewport/Content")) != null) {
                    // 現在位置から必要分Yスライド
                    content.localPosition = new Vector3(content.localPosition.x, this.posion * this.ysize, content.localPosition.z);
                    Debug.Log(content.gameObject.name + ".localPosition=" + content.localPosition);
                    yield break;
                }
                yield return 0;
            }
        }
    }
}
