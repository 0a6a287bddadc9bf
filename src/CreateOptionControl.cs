/*
 * Modal screen that registers itself with CoreModalControl on Start and locks or unlocks input as
 * it opens and closes. Its two button handlers open the option panel.
 */
using System.Collections;
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;

public class CreateOptionControl : ControlBase, IModalStartDelay {
    void Awake() {
    }
    
    // 初期化
    //------------------------------------------------------------
    void Start() {
        CoreModalControl.Instance.ActiveModal(gameObject);
    }
    
    // 更新
    //------------------------------------------------------------
    void Update() {
    }
    //------------------------------------------------------------
    // キー更新
    public override void OnKeyUpdate () {

	}
    
    // オープン
    public override IEnumerator OnOpen () {
        // The first open marks the screen shown and uses the first-time unlock. Later opens only
        // unlock input.
        if (IsShow) OnUnlockInput();
        else { IsShow = true; OnUnlockInputFirst(); }
        yield break;
    }
    
    // クローズ
    public override IEnumerator OnClose () {
        IsShow = false;
        OnlockInput();
        yield break;
    }

    public void Test1(ButtonEventData e) {
        OptionControl.OnShow();
    }

    public void Test2(ButtonEventData e) {
        // Same as Test1 but passes true to OnShow.
        OptionControl.OnShow(true);
    }
}
