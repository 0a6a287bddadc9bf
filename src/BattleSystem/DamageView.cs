/*
 * Shows one damage number as a floating panel. Init places the panel through PanelViewBase and
 * picks its timing. SetDamage stores the absolute value. Play shows the text and starts a
 * coroutine that moves the panel, waits on view.isClickSkip and then calls Delete, which destroys
 * the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BattleSystem;
/// <summary>
/// このクラスは戦闘一時画面のダメージ表記を行います
/// </summary>
namespace BattleSystem
{
    public class DamageView : PanelViewBase
    {
        public TextMeshProUGUI text;

        private bool isMove = false;

        private float xWait = 0.0f;

        private Coroutine viewPanel;

        /// <summary>
        /// SetDamage(-35) or SetDamage(35) both display 35.
        /// </summary>
        private int _damage = 0;
        // 常に絶対値が返るようにする
        private int damage
        {
            get
            {
                return _damage;
            }
            set
            {
                // 絶対値の記録の為、−があれば＋にして保存
                _damage = value < 0 ? -value : value;
            }
        }

        public void SetDamage(string mode, int v)
        {
            damage = v;
        }

        public void Init(int unit, Camera cam, GameObject obj, Transform target, Vector2 offset, BattleView bv, UnitMotionControl umc)
        {
            Init(unit, bv, umc);
            SetCamera(cam, obj);
            OnConvert(target, offset);
            // Click mode stores -1, and other modes store the view's xWait.
            xWait = view.isClick ? -1 : 1f * view.xWait;
        }

        // 表示関連////////////////////////////////////

        // ダメージを表示します
        private void ShowDamage()
        {
            OnView();
            base.GetComponent<TextMeshProUGUI>().text = damage.ToString();
            this.gameObject.SetActive(true);
            StartCoroutine(ShowDamagePlate());
        }

        private IEnumerator ShowDamagePlate()
        {
            isMove = true;
            // A short real-time pause before the panel is placed again and moved.
            yield return new WaitForSecondsRealtime(0.15f);
            OnView();
            int dx = 0;
            if (this.GetComponent<RectTransform>().localPosition.x < 0f)
            {
                dx = -dx;
            }
            float X = this.GetComponent<RectTransform>().position.x + dx;
            this.gameObject.SetActive(true);
            MoveDamagePanel(X);
            // The wait is tied to a predicate on the view's click-skip flag; Delete runs only
            // after it finishes.
            yield return new WaitForSecondsSkipFunc(-1, () => { return !view.isClickSkip; });

            Delete();
            yield break;
        }

        private IEnumerator HideDamage()
        {
            // 表示関連 ############################
            Debug.Log("ダメージオブジェクト消去開始(" + gameObject.name + ")");
            Debug.Log("削除完了(" + gameObject.name + ")");

            // Unity destroys the object at the end of the frame, so OnClose and the isMove reset
            // below still run.
            Destroy(this.gameObject);

            OnClose();
            isMove = false;
            yield break;
        }

        public void Play()
        {
            ShowDamage();
        }

        public void Delete()
        {
            Debug.Log("damage:消去スタートコルーチン");
            StartCoroutine(HideDamage());
        }
    }
}
