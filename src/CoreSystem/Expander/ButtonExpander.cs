/*
 * Adds display helpers to a uGUI Button: it dims the label and icon to a disable color and later
 * restores their original colors, shows or hides a check object, and swaps the button image's
 * sprite through overrideSprite. The original colors are captured once, on the first dimming or
 * restoring call, and reused after that. The SetInteractable variants change the Button's
 * interactable flag and can also route to the label and icon helpers.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    /// <summary>
    /// Buttonオブジェクトの制御を行う
    /// ラベル・アイコン・チェックの表示切替とクリックイベント
    /// </summary>
    [AddComponentMenu("Core/Expander/Button/ButtonExpander")]
    [RequireComponent(typeof(Button))]
    [DisallowMultipleComponent]
    public class ButtonExpander : ExpanderBase<Button>
    {
        /// <summary>
        /// アイコン
        /// </summary>
        [SerializeField]
        [SetComponent("Icon")]
        protected Image m_IconTarget;

        /// <summary>
        /// チェックマーク
        /// </summary>
        [SerializeField]
        protected GameObject m_CheckTarget;

        /// <summary>
        /// 選択中の差し替え画像
        /// </summary>
        [SerializeField]
        protected Sprite m_SwapSprite;

        /// <summary>
        /// 無効表示の差し替え画像
        /// </summary>
        [SerializeField]
        protected Sprite m_SwapSpriteDisable;

        /// <summary>
        /// 無効時の文字・アイコン色
        /// </summary>
        [SerializeField]
        protected Color m_DisableColor = Color.gray;

        /// <summary>
        /// Holds the check state when no check object is assigned; whenever one exists, IsCheck
        /// reads that object's activeSelf instead.
        /// </summary>
        private bool _isCheck;
        /// <summary>
        /// Set by the first StoreColors call; the two saved colors are never refreshed afterwards,
        /// so a color given to the label or icon later is replaced by the saved one on restore.
        /// </summary>
        private bool _colorStored;
        private Color _labelColor = Color.white;
        private Color _iconColor = Color.white;

        public Image IconTarget { get { return m_IconTarget; } }

        /// <summary>
        /// チェックが付いているか
        /// </summary>
        public bool IsCheck { get { return m_CheckTarget != null ? m_CheckTarget.activeSelf : _isCheck; } }

        /// <summary>
        /// 元の色を覚える
        /// </summary>
        private void StoreColors()
        {
            // Both colors are captured together on the first call from either SetLabel or
            // SetActiveIcon. Without this guard, a second SetLabel(false) would save the already
            // gray label color, and the original could not be restored.
            if (_colorStored) return;
            _colorStored = true;
            if (m_LabelTarget != null) _labelColor = m_LabelTarget.color;
            if (m_IconTarget != null) _iconColor = m_IconTarget.color;
        }

        /// <summary>
        /// ボタンの有効（option[0]:ラベルも、option[1]:アイコンも）
        /// </summary>
        public void SetInteractable(bool b, params bool[] option)
        {
            interactable = b;
            // Options are positional: SetInteractable(false) only changes the Button,
            // SetInteractable(false, true) also grays the label, and SetInteractable(false, false,
            // true) grays only the icon.
            if (option.Length > 0 && option[0]) SetLabel(b);
            if (option.Length > 1 && option[1]) SetActiveIcon(b);
        }

        /// <summary>
        /// ボタンとラベル、アイコンの有効
        /// </summary>
        public void SetInteractableAll(bool b)
        {
            SetInteractable(b, true, true);
        }

        /// <summary>
        /// ボタンとラベルの有効
        /// </summary>
        public void SetInteractableText(bool b)
        {
            SetInteractable(b, true);
        }

        /// <summary>
        /// ボタンとアイコン、ラベルの有効
        /// </summary>
        public void SetInteractableIconText(bool b)
        {
            SetInteractable(b, true, true);
        }

        /// <summary>
        /// ラベルの有効表示
        /// </summary>
        public void SetLabel(bool b)
        {
            if (m_LabelTarget == null) return;
            StoreColors();
            // Example: a red label turns m_DisableColor on false and red again on true, using the
            // color saved before the first change.
            m_LabelTarget.color = b ? _labelColor : m_DisableColor;
        }

        /// <summary>
        /// チェックの表示
        /// </summary>
        public void SetActiveCheck(bool b)
        {
            _isCheck = b;
            if (m_CheckTarget != null) m_CheckTarget.SetActive(b);
        }

        /// <summary>
        /// チェックとラベルの表示
        /// </summary>
        public void SetActiveCheckText(bool b)
        {
            SetActiveCheck(b);
            SetActiveText(b);
        }

        /// <summary>
        /// アイコンの有効表示
        /// </summary>
        public void SetActiveIcon(bool b)
        {
            if (m_IconTarget == null) return;
            StoreColors();
            m_IconTarget.color = b ? _iconColor : m_DisableColor;
        }

        /// <summary>
        /// ラベルの有効表示
        /// </summary>
        public void SetActiveText(bool b)
        {
            SetLabel(b);
        }

        /// <summary>
        /// 選択中の画像に差し替える
        /// </summary>
        public void SetSwapSprite(bool b)
        {
            if (ButtonTarget == null || ButtonTarget.image == null) return;
            // overrideSprite takes priority over the Image's own sprite, and assigning null shows
            // that sprite again.
            ButtonTarget.image.overrideSprite = b ? m_SwapSprite : null;
        }

        /// <summary>
        /// 無効表示の画像に差し替える（押せるまま）
        /// </summary>
        public void SetSwapSpriteDisble(bool b)
        {
            if (ButtonTarget == null || ButtonTarget.image == null) return;
            // Writes the same overrideSprite as SetSwapSprite, so the later call wins, and passing
            // false also clears a selected-state swap.
            ButtonTarget.image.overrideSprite = b ? m_SwapSpriteDisable : null;
        }
    }
}
