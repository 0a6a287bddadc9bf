/*
 * Runs a modal panel that edits one division's tactical skill settings: permanency, timing, the
 * skill's user and id, plus the assist unit, the leader and the unique name. SetData must be
 * called first, because OnOpen copies the division's tactics into a working TacticalData and
 * caches the assist and leader indices. Button handlers change only these working copies and call
 * DrawUpdate to redraw all six unit slots. OnApply writes the copies back into the DivisionData,
 * runs SetLeaderIntegrity and closes; OnCancel closes without writing. Hover handlers fill the
 * comment text with explanations or skill details.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static CoreSystem.JsonSerializeHandler;
using Color = UnityEngine.Color;
using Vector2 = UnityEngine.Vector2;

namespace OperationScene
{
    public class OperationTacSkillControl : ControlBase, IModalStartDelay
    {
        [SerializeField] [SetComponent("panel")] private RectTransform _panel;
        [SerializeField] [SetComponent("panel/Menu/Comment")] private TextMeshProUGUI _comment;
        [SerializeField] [SetComponent("panel/Menu/Permanency{0}", 2)] private ButtonExpander[] _Permanency;

        [SerializeField] [SetComponent("panel/Menu/Timing{0}", 3)]
        private ButtonExpander[] _Timing;

        [SerializeField] [SetComponent("panel/SkillSelecter/UnitList{0}", 6)]
        private OperationTacSkillBlockHandler[] _UnitList;

        [SerializeField] [SetComponent("panel/SkillSelecter/UnitList{0}", 6)]
        private ExpanderData[] _UnitData;

        [SerializeField] [SetComponent("panel/Menu/UnitIcon/face{0}", 6)]
        private ButtonExpander[] _Assists;

        [SerializeField] [SetComponent("panel/Menu/UnitIcon/assist")]
        private Image _assistImage;

        [SerializeField] [SetComponent("panel/Menu/LeaderIcon/face{0}", 6)]
        private ButtonExpander[] _Leaders;

        [SerializeField] [SetComponent("panel/Menu/LeaderIcon/mark")]
        private Image _LeaderImage;

        [SerializeField] [SetComponent("panel/Menu/InputField")]
        private InputField _inputField;

        [SerializeField] [SetComponent("panel/Menu/Leader/reg{0}", 2)]
        private Image[] _regs;

        [SerializeField] [SetAsset("RegImageObjects")]
        private RegImageObject _regImage;

        /// <summary>
        /// _data is the edited division and is written to only in OnApply; _tdata is the working
        /// copy that the panel's buttons change.
        /// </summary>
        private DivisionData _data;
        private TacticalData _tdata;
        /// <summary>
        /// _leader and _assist are slot indices 0 to 5 into the division's divs; _assist uses -1
        /// for no assist unit.
        /// </summary>
        private int _leader;
        private int _assist = -1;

        public TextMeshProUGUI comment => _comment;

        private void Awake()
        {
            // Starts hidden and centred; OnOpen shows the panel.
            _panel.gameObject.SetActive(false);
            _panel.anchoredPosition = Vector2.zero;

            // Labels the three timing buttons from the first three entries of
            // STR_TACTICALDATA_TIMING.
            for (var i = 0; i < 3; i++) _Timing[i].MLabelTarget.text = DataSetDef.STR_TACTICALDATA_TIMING[i];
        }

        private void Start()
        {
            Debug.Log((StringExtensions.Red("OperationTacSkillControl.Start()")));
        }

        // Update is called once per frame
        private void Update()
        {
        }


        public void SetData(DivisionData d)
        {
            _data = d;
        }


        public override IEnumerator OnOpen()
        {
            // Reopening while already shown only unlocks input, so edits in progress are not
            // reset.
            if (IsShow)
            {
                OnUnlockInput();
                yield break;
            }

            _tdata = new TacticalData();
            // Without existing tactics the working copy keeps the defaults of a new TacticalData.
            if (_data.tactics != null)
            {
                _tdata.permanency = _data.tactics.permanency;
                _tdata.timing = _data.tactics.timing;
                _tdata.user = _data.tactics.user;
                _tdata.id = _data.tactics.id;
            }

            // Only the first assistUnitPosition entry is edited by this panel.
            _assist = _data.assistUnitPosition[0];
            _leader = _data.leader;

            if (_inputField != null)
            {
                _inputField.text = _data.unique;
                // The name field is locked and its caret greyed when the division has IsPosition
                // set.
                _inputField.caretColor = _data.IsPosition ? Color.gray : Color.white;
                _inputField.interactable = !_data.IsPosition;
            }

            _comment.text = string.Empty;
            DrawUpdate();
            IsShow = true;
            _panel.gameObject.SetActive(true);
            // Input is unlocked only after the panel is drawn and made visible.
            OnUnlockInputFirst();
        }

        public override IEnumerator OnClose()
        {
            // Clears IsShow and locks input before hiding, so the next OnOpen rebuilds the working
            // copies.
            IsShow = false;
            OnlockInput();
            _panel.gameObject.SetActive(false);
            yield break;
        }

        public override void OnKeyUpdate()
        {
        }

        /// <summary>
        /// Redraws markers, toggles and the six unit slots from the working copies; it has to be
        /// called after each change to them.
        /// </summary>
        public void DrawUpdate()
        {
            if (_assist != -1)
            {
                // The assist marker is moved onto the chosen face button's position, so _assist
                // must be -1 or a valid slot.
                _assistImage.rectTransform.localPosition = _Assists[_assist].GetComponent<RectTransform>().localPosition;
                _assistImage.gameObject.SetActive(true);
            }
            else
            {
                _assistImage.gameObject.SetActive(false);
            }

            if (_LeaderImage != null)
                _LeaderImage.rectTransform.localPosition =
                    _Leaders[_leader].GetComponent<RectTransform>().localPosition;

            // Permanency button 0 is checked when permanency is false and button 1 when it is
            // true.
            _Permanency[0].SetActiveCheck(!_tdata.permanency);
            _Permanency[1].SetActiveCheck(_tdata.permanency);
            for (var i = 0; i < 3; i++) _Timing[i].SetActiveCheck(_tdata.timing == i);

            for (var i = 0; i < 6; i++)
            {
                // Finds the player unit whose index matches the division's slot entry; an empty
                // slot yields null.
                var unit = UserDataSet.Save.unitData.player.Find(a => (a.index) == _data.divs[i]);

                // Both face buttons are hidden first and shown again only when the slot holds a
                // unit.
                if (_Leaders[i] != null) _Leaders[i].gameObject.SetActive(false);

                _Assists[i].gameObject.SetActive(false);
                if (unit != null)
                {
                    // Only the slot recorded as the skill user shows the selected skill id; other
                    // filled slots get "none", empty slots get null.
                    if (_tdata.user == i)
                    {
                        _UnitData[i].Set(unit);
                        _UnitList[i].SetData(_tdata.id);
                    }
                    else
                    {
                        _UnitData[i].Set(unit);
                        _UnitList[i].SetData("none");
                    }

                    // The icon resource name is formatted from the unit's first image1 value and
                    // shared by the assist and leader faces.
                    var file = "unitresource@bfs{0}:ic{0}".Params(unit.image1[0]);
                    AssetLoad.UpdateImage(_Assists[i].IconTarget, file);
                    // The assist face is greyed when the unit's first assist skill id is empty,
                    // which is also the case OnAssiste ignores.
                    _Assists[i].IconTarget.color = unit.assist[0].id.IsEmpty() ? Color.gray : Color.white;
                    _Assists[i].gameObject.SetActive(true);
                    if (_Leaders[i] != null)
                    {
                        AssetLoad.UpdateImage(_Leaders[i].IconTarget, file);
                        // Leader faces are disabled and greyed when the division has IsPosition
                        // set.
                        _Leaders[i].SetInteractable(!_data.IsPosition);
                        _Leaders[i].IconTarget.color = _data.IsPosition ? Color.gray : Color.white;
                        _Leaders[i].gameObject.SetActive(true);
                    }
                }
                else
                {
                    _UnitData[i].Clear();
                    _UnitList[i].SetData(null);
                }

                // The leader slot must hold a unit here, since unit is read without a null check.
                if (_leader == i)
                {
                    // Policy and alignment values index the RegImageObject sprite arrays and are
                    // stored as text IDs that OnReg0Comment and OnReg1Comment parse back.
                    _regs[0].sprite = _regImage.policy[unit.unitDatas.policy];
                    _regs[0].GetComponent<InfoEventHandler>().SetID(unit.unitDatas.policy.ToString());
                    _regs[1].sprite = _regImage.alignment[unit.unitDatas.alignment];
                    _regs[1].GetComponent<InfoEventHandler>().SetID(unit.unitDatas.alignment.ToString());
                }
            }
        }


        /// <summary>
        /// Commits the working copies: tactics fields, first assist position and leader, then
        /// SetLeaderIntegrity, then the name text, then closes the modal.
        /// </summary>
        public void OnApply(ButtonEventData e)
        {
            _data.tactics.permanency = _tdata.permanency;
            _data.tactics.timing = _tdata.timing;
            _data.tactics.user = _tdata.user;
            _data.tactics.id = _tdata.id;

            Debug.Log((StringExtensions.Field("OnApply._data.tactics.timing", _data.tactics.timing)));

            _data.assistUnitPosition[0] = _assist;
            _data.leader = _leader;


            // SetLeaderIntegrity runs after the leader and tactics are written, so it sees the new
            // values.
            FunctionSet.Instance.division.SetLeaderIntegrity(_data);
            if (_inputField != null) _data.unique = _inputField.text;

            CoreModalControl.Instance.RestorModal(gameObject, false);
        }

        public void OnCancel(ButtonEventData e)
        {
            CoreModalControl.Instance.RestorModal(gameObject, false);
        }

        /// <summary>
        /// Hover text for permanency: button 1 explains that the skill setting is kept after
        /// activation, button 0 that it is reset and must be set again.
        /// </summary>
        public void OnPermanencyEnter(ButtonEventData e)
        {
            switch (e.buttonIndex)
            {
                case 1:
                    _comment.text = "戦術スキルの使用頻度を設定します。\n\n" +
                                    "戦術スキル発動後も選択されたスキル設定は維持されます。条件が整い次第、再使用します。";
                    break;
                case 0:
                    _comment.text = "戦術スキルの使用頻度を設定します。\n\n" +
                                    "戦術スキル発動後、設定されたスキルはリセットされます。\n" +
                                    "再使用する場合は再度設定してください。";
                    break;
            }
        }

        public void OnTimingEnter(ButtonEventData e)
        {
            switch (e.buttonIndex)
            {
                // The default case covers timing button 0 and any index other than 1 or 2.
                default:
                    _comment.text = "戦術スキルの使用時期を設定します。\n\n" +
                                    "フォース値が溜まり次第、戦術スキルを発動します。";
                    break;
                case 1:
                    _comment.text = "戦術スキルの使用時期を設定します。\n\n" +
                                    "ラウンド開始後のみ、戦術スキルを発動します。";
                    break;
                case 2:
                    _comment.text = "戦術スキルの使用時期を設定します。\n\n" +
                                    "継続効果発動前のみ、戦術スキルを発動します。";
                    break;
            }
        }

        public void OnPermanency(ButtonEventData e)
        {
            // Only button 1 sets permanency; any other index clears it.
            _tdata.permanency = e.buttonIndex == 1;
            DrawUpdate();
        }

        public void OnTiming(ButtonEventData e)
        {
            _tdata.timing = e.buttonIndex;
            DrawUpdate();
        }

        /// <summary>
        /// Toggles the selected tactical skill: picking the currently selected id clears both user
        /// and id, anything else selects the unit's skill n.
        /// </summary>
        public void OnSetSkill(UnitData u, int n)
        {
            // The match is on id alone, so choosing an equal id from another unit also clears the
            // selection.
            if (_tdata.id == u.unitDatas.tactics[n].id)
            {
                _tdata.user = DataSetDef.NON_DIVISIONDATASET_POSITION;
                _tdata.id = DataSetDef.NULL;
            }
            else
            {
                // The user is stored as the unit's slot position in the division, found through
                // GetDivsIndex.
                _tdata.user = _data.GetDivsIndex(u.index);
                _tdata.id = u.unitDatas.tactics[n].id;
            }

            DrawUpdate();
        }


        /// <summary>
        /// Selecting the current assist slot again clears it to -1; units with an empty first
        /// assist id are ignored.
        /// </summary>
        public void OnAssiste(ButtonEventData e)
        {
            var n = e.buttonIndex;
            if (!_UnitData[n].IsNull)
            {
                var sk = _UnitData[n].Get<UnitData>().assist[0].id;
                if (!sk.IsEmpty())
                {
                    if (_assist != n)
                    {
                        _assist = n;
                        OnAssistComment(_assist);
                    }
                    else
                    {
                        _assist = -1;
                    }

                    DrawUpdate();
                }
            }
        }

        public void OnAssistComment(ButtonEventData e)
        {
            OnAssistComment(e.buttonIndex);
        }

        /// <summary>
        /// Shows the assist skill's name and power followed by its passive comment with semicolons
        /// removed, or only the raw id when no passive matches.
        /// </summary>
        public void OnAssistComment(int n)
        {
            if (!_UnitData[n].IsNull)
            {
                var id = _UnitData[n].Get<UnitData>().assist[0].id;
                var unit = _UnitData[n].Get<UnitData>();
                var pas = UserDataSet.passiveDataSet.Find(a => a.id == id);
                if (pas != null)
                {
                    comment.text = GetSkillString(unit.assist[0]);
                    comment.text += "\n\n" + pas.comment.Replace(";", string.Empty);
                }
                else
                {
                    comment.text = "{0}\n".Params(id);
                }
            }
        } 

        /// <summary>
        /// Only filled slots can become leader, which keeps the unit lookup for the leader slot in
        /// DrawUpdate valid for UI choices.
        /// </summary>
        public void OnLeaderSet(ButtonEventData e)
        {
            var n = e.buttonIndex;
            if (!_UnitData[n].IsNull)
            {
                _leader = n;
                DrawUpdate();
            }
        }

        public void OnLeaderComment(ButtonEventData e)
        {
            LeaderComment(e.buttonIndex);
        }


        /// <summary>
        /// Builds three colour-tagged sections: the first movement skill, the two leader skills and
        /// the first administration skill.
        /// </summary>
        public void LeaderComment(int n)
        {
            if (!_UnitData[n].IsNull)
            {
                var unit = _UnitData[n].Get<UnitData>();
                comment.text = string.Empty;
                comment.text += "<color=#00A0FFFF>";
                comment.text += 
                    "移動タイプ\n";
                comment.text +=
                    "　" + GetSkillString(unit.unitDatas.movement[0]) + "\n";
                comment.text += "</color>";
                comment.text += "\n";
                comment.text += "<color=#00FFABFF>";
                comment.text +=
                    "リーダースキル\n";
                for (var i = 0; i < 2; i++) 
                    comment.text += 
                        "　" + GetSkillString(unit.unitDatas.leader[i]) + "\n";
                comment.text += "</color>";
                comment.text += "\n";
                comment.text += "<color=#FFFFFFFF>";
                comment.text +=
                    "内政スキル\n";
                comment.text +=
                    "　" + GetSkillString(unit.unitDatas.administration[0]) + "\n";
                comment.text += "</color>";
            }
        }

        /// <summary>
        /// The id is the numeric string set in DrawUpdate and indexes ExtraConstants.policyComm;
        /// int.Parse throws on non-numeric text.
        /// </summary>
        public void OnReg0Comment(string id)
        {
            var n = int.Parse(id);
            comment.text = ExtraConstants.policyComm[n];
        }

        public void OnReg1Comment(string id)
        {
            var n = int.Parse(id);
            comment.text = ExtraConstants.alignmentComm[n];
        }


        /// <summary>
        /// Falls back to the raw id when LDPassiveDataSet has no match; otherwise shows the name,
        /// plus the power when it is below 1000.
        /// </summary>
        public string GetSkillString(SkillData sk)
        {
            var str = sk.id;

            var sk1 = LDPassiveDataSet.Instance.Find(a => a.id == sk.id);
            if (sk1 != null)
            {
                // For example, power 30 gives "name 30", while power 1000 or more shows the name
                // alone.
                if (sk.power < 1000)
                    str = "{0} {1}".Params(sk1.name, sk.power);
                else
                    str = "{0}".Params(sk1.name);
            }

            return str;
        }
    }
}
