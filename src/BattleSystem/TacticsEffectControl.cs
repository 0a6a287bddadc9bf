/*
 * Manages the tactic and skill effect icons for both sides. GetIcons maps a one-letter effect name
 * to a sprite, CreateTacticsEffectIcon clones the prefab under the side's parent and records it,
 * and DeleteAll destroys every recorded icon. SetPosition moves the whole list to match the
 * current status display mode.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    /// <summary>
    /// 戦術/スキル効果アイコンの一覧（陣営ごと）を管理する
    /// </summary>
    public class TacticsEffectControl : MonoBehaviour
    {
        public BattleView view;
        /// <summary>効果アイコンのプレハブ（TacticsEffectIconControl 付き）</summary>
        public GameObject iconPrefab;
        /// <summary>効果アイコンの親（自軍/敵軍）</summary>
        public List<GameObject> iconParents = new List<GameObject>();
        /// <summary>効果名（１文字）とアイコン画像の対応</summary>
        public List<string> iconNames = new List<string>();
        public List<Sprite> iconSprites = new List<Sprite>();
        /// <summary>ステータス表示モード（0=ユニット、1=師団）ごとの表示位置</summary>
        public List<Vector2> positions = new List<Vector2>();

        private List<GameObject> icons = new List<GameObject>();

        /// <summary>
        /// 効果名に対応するアイコン画像を返す
        /// </summary>
        public Sprite GetIcons(string name)
        {
            int i = iconNames.IndexOf(name);
            // iconNames and iconSprites are matched by index. A missing name, or a sprite list
            // shorter than the name list, yields null.
            return (i > -1 && i < iconSprites.Count) ? iconSprites[i] : null;
        }

        /// <summary>
        /// 効果アイコンを追加する
        /// </summary>
        public void CreateTacticsEffectIcon(int side, Sprite icon, string text)
        {
            // side indexes iconParents directly, so a value outside its range throws.
            GameObject obj = Instantiate(iconPrefab, iconParents[side].transform);
            TacticsEffectIconControl ctrl = obj.GetComponent<TacticsEffectIconControl>();
            ctrl.CreateIcon(icon);
            ctrl.CreateText(text);
            obj.SetActive(true);
            icons.Add(obj);
        }

        /// <summary>
        /// 効果アイコンを全て消す
        /// </summary>
        public void DeleteAll()
        {
            foreach (GameObject obj in icons)
            {
                // The check skips icons that Unity has already destroyed elsewhere.
                if (obj) Destroy(obj);
            }
            icons.Clear();
        }

        /// <summary>
        /// ステータス表示モードに合わせて表示位置を変える
        /// </summary>
        public void SetPosition()
        {
            // An out-of-range mode leaves the position unchanged.
            if (view.statusMode > -1 && view.statusMode < positions.Count)
            {
                GetComponent<RectTransform>().anchoredPosition = positions[view.statusMode];
            }
        }
    }
}
