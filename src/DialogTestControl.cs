/*
 * A test screen that activates itself as a modal in Start and offers three buttons: a YesNo
 * dialog, a Check dialog and the quit dialog, with the first two logging the bool each returns.
 * OnOpen tells a first opening from a later reopen by the IsShow flag, which OnClose clears again.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;
using UnityEngine.UI;

public class DialogTestControl : ControlBase, IModalStartDelay
{
    void Awake()
    {
    }

	// Use this for initialization
	void Start ()
	{
        CoreModalControl.Instance.ActiveModal(gameObject);
    }

    // Update is called once per frame
    void Update ()
    {
	}

    public override void OnKeyUpdate()
    {
    }

    /// <summary>
    /// コントロールが開くときの動作
    /// </summary>
    public override IEnumerator OnOpen()
    {
        // IsShow already true means the screen is being reopened, for example after a dialog
        // closes, so it only unlocks input; the first opening also sets the flag.
        if (IsShow == true)
        {
            OnUnlockInput();
        }else
        {
            IsShow = true;
            OnUnlockInputFirst();
        }
        yield break;
    }

    /// <summary>
    /// コントロールが閉じる時の動作
    /// </summary>
    public override IEnumerator OnClose()
    {
        IsShow = false;
        // Input stays locked while this screen is closed.
        OnlockInput();
        yield break;
    }


 
    public void Test1(ButtonEventData e)
    {     
        // Logs the mode name together with the button result.
        DialogControl.QueueDialog("Mode.YesNo", "test",b => { Debug.Log("Mode.YesNo".Field(b)); }, DialogControl.Mode.YesNo);
    }

    public void Test2(ButtonEventData e)
    {
        DialogControl.QueueDialog("Mode.Check", "test", b => { Debug.Log("Mode.Check".Field(b)); }, DialogControl.Mode.Check);
    }

    public void Test3(ButtonEventData e)
    {
        DialogControl.QuitDialog();
    }




}
