/*
 * Drives the operation screen as a modal and handles its buttons: tactic selection, division
 * targets, unit and division recovery, investment, and cycling the recovery setting. Each checked
 * action first asks FunctionSet for an error message. If the message is non-empty, it queues that
 * message in a dialog instead of acting. Every action that changes state then refreshes the
 * division list, the resource panel and the bottom menu, so all three show the new values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;

namespace OperationScene
{
    public class OperationControl : ControlBase,IModalStartDelay
    {
        [SerializeField,SetComponent("DivisionCanvas")] DivisionsListHandler _DivisionCanvas;
        [SerializeField,SetComponent("UnitInfoCanvas")] UnitInfoHandler _UnitInfoCanvas;
        [SerializeField,SetComponent("BottomCanvas")] BottomMenuHandler _BottomCanvas;
        [SerializeField,SetComponent("TacticsSelectCanvas")] OperationTacSkillControl _TacticsSelectCanvas;
        [SerializeField,SetComponent("OperationCanvas")] OperationBaseHandler _OperationBaseHandler;
        [SerializeField,SetComponent("OperationCanvas/button/health")] ButtonExpander _health;
        [SerializeField] AudioClip _recoveryAudio = null;
        [SerializeField] AudioClip _investmentAudio = null;
        void Awake()
        {
        }

        // Start is called before the first frame update
        void Start()
        {

            // Prepares the child canvases, with the division list in heal-cost mode, before
            // activating this object as the current modal.
            Debug.Log(("OperationControl.Start").Red());
            _BottomCanvas.UpdateData();
            _UnitInfoCanvas.ClearData();
            _DivisionCanvas.SetData(0);
            _DivisionCanvas.SetMenuMode(DivisionsListHandler.MenuMode.healcost);
            CoreModalControl.Instance.ActiveModal(this.gameObject);
        }

        // Update is called once per frame
        void Update()
        {
        }


        public override IEnumerator OnOpen()
        {
            // The first opening runs the full setup and in-motion; later calls while the screen is
            // already shown only refresh and unlock input.
            if(IsShow == false)                                 // 未表示中
            {
                IsShow = true;
                _OperationBaseHandler.UpdateData();
                _DivisionCanvas.UpdateData();
                // Sets the recovery-setting label and, when the health button exists, refreshes
                // the same two views again.
                SwitchParUpdate();
                if(_FrontView != null)
                    yield return _FrontView.OpenMotion();            // イン演出
                // This first-time unlock is kept separate from the plain OnUnlockInput used in the
                // already-shown branch.
                OnUnlockInputFirst();                               // ロック解除(最初だけ)
                InformationCutinControl.Instance.SetDialogId(InformationCutinControl.DialogType.ChangeMenuEnd);
            }
            else                                                // 表示中
            {
                _OperationBaseHandler.UpdateData();
                _DivisionCanvas.UpdateData();
                OnUnlockInput();                                // ロック解除
            }
            yield break;
        }
        public override IEnumerator OnClose()
        {
            IsShow = false;
            // Input is locked before the out-motion so no clicks reach the screen while it
            // animates away.
            OnlockInput();
            if(_FrontView != null)    
                yield return _FrontView.CloseMotion(0.2f, 0f);           // アウト演出
            yield break;
        }



        public override void OnKeyUpdate()
        {
        }
        public override void OnRightClick()
        {
            // A right click is forwarded as a click on the bottom menu's command button.
            CoreModalControl.ExecuteEventClick("BottomCanvas/menu/Command");
        }
        public void OnSetSkill(ButtonEventData e)
        {
            // The button index selects the player division whose tactic is edited; the tactics
            // canvas is then activated as a modal over this screen.
            _TacticsSelectCanvas.SetData(UserDataSet.Save.divisions.player[e.buttonIndex]);
            CoreModalControl.Instance.ActiveModal(_TacticsSelectCanvas.gameObject);
        }
        public void OnSetStrategy(ButtonEventData e)
        {
            FunctionSet.Instance.division.SetDivisionTarget(e.buttonIndex);
            _DivisionCanvas.UpdateData();
        }
        public void OnAllDivisionTarget(ButtonEventData e)
        {
            FunctionSet.Instance.division.AllDivisionTarget(e.buttonIndex);
            _DivisionCanvas.UpdateData();
        }
        public void OnUnitRecovery(UnitData unit)
        {
            // An empty message from ErrorCheck lets the recovery go ahead. Otherwise the message
            // is queued in a check dialog and nothing is recovered. Each recovery handler passes
            // its own code to ErrorCheck.
            var dialog = FunctionSet.Instance.recovery.ErrorCheck(2,unit);
            if(dialog.IsEmpty())
            {
                UnitRecovery(unit);
            }
            else
            {
                DialogControl.QueueDialog(string.Empty,dialog,null,DialogControl.Mode.Check);
            }
        }
        /// <summary>
        /// Public and performs no checks of its own, so direct callers skip the ErrorCheck done in
        /// OnUnitRecovery.
        /// </summary>
        public void UnitRecovery(UnitData unit)
        {
            Debug.Log("UnitRecovery");
            FunctionSet.Instance.recovery.UnitRecovery(unit);
            PlaySound(_recoveryAudio);
            _DivisionCanvas.UpdateData();
            _OperationBaseHandler.UpdateData();
            _BottomCanvas.UpdateData();
        }
        public void OnDivisionRecovery(DivisionData division)
        {
            var dialog = FunctionSet.Instance.recovery.ErrorCheck(3,null,division);
            if(dialog.IsEmpty())
            {
                DivisionRecovery(division);
            }
            else
            {
                DialogControl.QueueDialog(string.Empty,dialog,null,DialogControl.Mode.Check);
            }
        }
        /// <summary>
        /// Like UnitRecovery, this skips the check and relies on OnDivisionRecovery having called
        /// ErrorCheck.
        /// </summary>
        public void DivisionRecovery(DivisionData division)
        {
            Debug.Log("DivisionRecovery");
            FunctionSet.Instance.recovery.DivisionRecovery(division);
            PlaySound(_recoveryAudio);
            _DivisionCanvas.UpdateData();
            _OperationBaseHandler.UpdateData();
            _BottomCanvas.UpdateData();
        }
        public void OnAllUnitRecovery(ButtonEventData e)
        {
            var dialog = FunctionSet.Instance.recovery.ErrorCheck(0);
            if(dialog.IsEmpty())
            {
                AllUnitRecovery();
            }
            else
            {
                DialogControl.QueueDialog(string.Empty,dialog,null,DialogControl.Mode.Check);
            }
        }
        public void OnAllDivisionRecovery(ButtonEventData e)
        {
            var dialog = FunctionSet.Instance.recovery.ErrorCheck(1);
            if(dialog.IsEmpty())
            {
                AllDivisionRecovery();
            }
            else
            {
                DialogControl.QueueDialog(string.Empty,dialog,null,DialogControl.Mode.Check);
            }
        }
        public void AllUnitRecovery()
        {
            Debug.Log("AllUnitRecovery");
            PlaySound(_recoveryAudio);
            FunctionSet.Instance.recovery.AllUnitRecovery();
            _DivisionCanvas.UpdateData();
            _OperationBaseHandler.UpdateData();
            _BottomCanvas.UpdateData();
        }
        public void AllDivisionRecovery()
        {
            Debug.Log("AllDivisionRecovery");
            PlaySound(_recoveryAudio);
            FunctionSet.Instance.recovery.AllDivisionRecovery();
            _DivisionCanvas.UpdateData();
            _OperationBaseHandler.UpdateData();
            _BottomCanvas.UpdateData();
        }
        public void OnInvestment(ButtonEventData e)
        {
            // The button index is the investment index, passed to both ErrorCheck and Investment.
            var index = e.buttonIndex;
            var dialog = FunctionSet.Instance.domestic.ErrorCheck(index);
            if(dialog.IsEmpty())
            {
                Investment(index);
            }
            else
            {
                DialogControl.QueueDialog(string.Empty,dialog,null,DialogControl.Mode.Check);
            }
        }
        public void Investment(int n)
        {
            PlaySound(_investmentAudio);
            FunctionSet.Instance.domestic.Investment(n);
            _DivisionCanvas.UpdateData();
            _OperationBaseHandler.UpdateData();
            _BottomCanvas.UpdateData();
        }
        public void SetSwitchPar(ButtonEventData e)
        {
            var rec = FunctionSet.Instance.recovery;
            // Advances and wraps the setting index; with three entries in parVal it goes 0, 1, 2,
            // 0.
            rec.parIndex++;
            rec.parIndex = rec.parIndex >= rec.parVal.Length ? 0 : rec.parIndex;
            SwitchParUpdate();
        }
        public void SwitchParUpdate()
        {
            // Without the health button nothing happens here, including the view refresh.
            if(_health != null)
            {
                var rec = FunctionSet.Instance.recovery;
                // parStr is read with an index bounded by parVal's length, so it needs at least as
                // many entries as parVal.
                _health.MLabelTarget.text = rec.parStr[rec.parIndex];
                _OperationBaseHandler.UpdateData();
                _DivisionCanvas.UpdateData();
            }
        }
    }
}
