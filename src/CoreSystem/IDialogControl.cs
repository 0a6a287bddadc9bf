using CoreSystem.Expander;

namespace CoreSystem
{
    /// <summary>
    /// コア:ダイアログ(DialogControl)
    /// </summary>
    public interface IDialogControl
    {
        bool CheckDialog();

        void Show();

        /// <summary>
        /// Hide takes a flag, unlike Show.
        /// </summary>
        void Hide(bool b);

        /// <summary>
        /// Apply and cancel receive the ButtonEventData of the button that triggered them.
        /// </summary>
        void OnApply(ButtonEventData e);

        void OnCancel(ButtonEventData e);

        void OnQuitDialogDone();
    }

    /// <summary>
    /// コア:ヘルプ(HelpControl)
    /// </summary>
    public interface IHelpControl
    {
        /// <summary>
        /// Each help navigation callback receives the ButtonEventData of the pressed button.
        /// </summary>
        void OnCloseDone(ButtonEventData b);

        void OnNextDone(ButtonEventData b);

        void OnRevDone(ButtonEventData b);
    }
}
