/*
 * Drives the adventure screen's button bar. Start reads advMode and RecollectionMode from
 * GameDataSaveSet.Instance.advDataControlUser once. In locked, simple or recollection play it
 * disables the jump, save, load, quick-save and quick-load buttons. SetModes then switches the
 * control and system CanvasGroups between interactive and blocked states for each ModeType. The
 * Set*Check methods keep the checked look of the skip, auto and jump buttons in step with the
 * state passed in.
 */
namespace CoreSystem.AdvSystem
{
    using CoreSystem.Expander;
    using UnityEngine;

    public class CanvasUIHandler : CoreMonoBehaviour
    {
        [SetComponent("ControlButton/SkipButton")]
        public ButtonExpander SkipButton;
        [SetComponent("ControlButton/AutoButton")]
        public ButtonExpander AutoButton;
        [SetComponent("ControlButton/JumpButton")]
        public ButtonExpander JumpButton;
        [SerializeField, SetComponent("ControlButton")]
        private CanvasGroup m_ControlButtons;
        public ModeType mode;
        [SerializeField, SetComponent("SystemButton")]
        private CanvasGroup m_SystemButtons;
        [SerializeField, SetComponent("SystemButton/SaveButton")]
        private ButtonExpander m_SaveButton;
        /// <summary>
        /// Bound to the same ControlButton/JumpButton path as JumpButton; Start uses this reference
        /// to set that button's interactable state.
        /// </summary>
        [SerializeField, SetComponent("ControlButton/JumpButton")]
        private ButtonExpander _ControlButton;
        [SerializeField, SetComponent("SystemButton/LoadButton")]
        private ButtonExpander m_LoadButton;
        [SerializeField, SetComponent("SystemButton/QSaveButton")]
        private ButtonExpander m_QSaveButton;
        [SerializeField, SetComponent("SystemButton/QLoadButton")]
        private ButtonExpander m_QLoadButton;

        private void Awake()
        {
        }

        /// <summary>
        /// Runs once, so later changes to advMode or RecollectionMode are not reflected here.
        /// </summary>
        private void Start()
        {
            Debug.Log("AdventureDataControl.advMode= " + GameDataSaveSet.Instance.advDataControlUser.advMode);
            bool bActive = true;
            // Only normal keeps the buttons enabled; locked and simple disable them.
            // RecollectionMode then forces them disabled whatever the mode.
            switch (GameDataSaveSet.Instance.advDataControlUser.advMode)
            {
                case AdvMode.normal:
                    bActive = true;
                    break;

                case AdvMode.locked:
                case AdvMode.simple:
                    bActive = false;
                    break;
            }
            if (GameDataSaveSet.Instance.advDataControlUser.RecollectionMode)
            {
                bActive = false;
            }
            // Each save and load button takes both its label state and its interactable state from
            // the same flag.
            this._ControlButton.SetInteractable(bActive, new bool[0]);
            this.m_SaveButton.SetLabel(bActive);
            this.m_SaveButton.SetInteractable(bActive, new bool[0]);
            this.m_LoadButton.SetLabel(bActive);
            this.m_LoadButton.SetInteractable(bActive, new bool[0]);
            this.m_QSaveButton.SetLabel(bActive);
            this.m_QSaveButton.SetInteractable(bActive, new bool[0]);
            this.m_QLoadButton.SetLabel(bActive);
            this.m_QLoadButton.SetInteractable(bActive, new bool[0]);
        }

        public void selectReset()
        {
        }

        /// <summary>
        /// Acts only when the state changes. While auto is checked, the button's ButtonTarget is
        /// disabled, and it is enabled again when auto is unchecked.
        /// </summary>
        public void SetAutoCheck(bool b)
        {
            if (this.AutoButton.IsCheck != b)
            {
                this.AutoButton.SetActiveCheck(b);
                this.AutoButton.ButtonTarget.enabled = !b;
            }
        }

        public void SetJumpCheck(bool b)
        {
            if (this.JumpButton.IsCheck != b)
            {
                this.JumpButton.SetActiveCheck(b);
            }
        }

        /// <summary>
        /// With blocksRaycasts false, a CanvasGroup's graphics receive no pointer raycasts even
        /// when interactable is true. So in Skip and Auto the control buttons stay interactable but
        /// take no clicks. Only Wait opens both groups fully, Select opens only the system buttons,
        /// and None and Text block both.
        /// </summary>
        public void SetModes(ModeType m)
        {
            this.mode = m;
            switch (this.mode)
            {
                case ModeType.None:
                    this.m_ControlButtons.interactable = false;
                    this.m_ControlButtons.blocksRaycasts = false;
                    this.m_SystemButtons.interactable = false;
                    this.m_SystemButtons.blocksRaycasts = false;
                    break;

                case ModeType.Text:
                    this.m_ControlButtons.interactable = false;
                    this.m_ControlButtons.blocksRaycasts = false;
                    this.m_SystemButtons.interactable = false;
                    this.m_SystemButtons.blocksRaycasts = false;
                    break;

                case ModeType.Skip:
                    this.m_ControlButtons.interactable = true;
                    this.m_ControlButtons.blocksRaycasts = false;
                    this.m_SystemButtons.interactable = false;
                    this.m_SystemButtons.blocksRaycasts = false;
                    break;

                case ModeType.Auto:
                    this.m_ControlButtons.interactable = true;
                    this.m_ControlButtons.blocksRaycasts = false;
                    this.m_SystemButtons.interactable = false;
                    this.m_SystemButtons.blocksRaycasts = false;
                    break;

                case ModeType.Select:
                    this.m_ControlButtons.interactable = false;
                    this.m_ControlButtons.blocksRaycasts = false;
                    this.m_SystemButtons.interactable = true;
                    this.m_SystemButtons.blocksRaycasts = true;
                    break;

                case ModeType.Wait:
                    this.m_ControlButtons.interactable = true;
                    this.m_ControlButtons.blocksRaycasts = true;
                    this.m_SystemButtons.interactable = true;
                    this.m_SystemButtons.blocksRaycasts = true;
                    break;
            }
        }

        public void SetSkipCheck(bool b)
        {
            if (this.SkipButton.IsCheck != b)
            {
                this.SkipButton.SetActiveCheck(b);
            }
        }

        private void Update()
        {
        }

        public enum ModeType
        {
            Text,
            Skip,
            Auto,
            Select,
            Wait,
            None
        }
    }
}
