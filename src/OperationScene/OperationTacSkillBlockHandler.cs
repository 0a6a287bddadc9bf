/*
 * Lists the five tactic slots of the unit held in _data, with its face and unique text, and puts a
 * check on the slot whose tactic id equals the stored selection _ids. SetData only sets that
 * selection and redraws; the unit itself comes from _data. Slot clicks go back to the parent
 * OperationTacSkillControl, either to show a skill's comment or to choose that skill.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DataSet;
using CoreSystem;
using CoreSystem.Expander;

namespace OperationScene
{
    public class OperationTacSkillBlockHandler : CoreMonoBehaviour,IStatusHandler
    {
        [SerializeField,SetComponent("panel")] GameObject _panel;
        [SerializeField,SetComponent("panel/unit/face")] Image _image;
        [SerializeField,SetComponent("panel/unique")] TextMeshProUGUI _unique;
        [SerializeField,SetAsset("JobImageObjects")] JobImageObject _jobs;
        [SerializeField,SetComponent("panel/skill{0}/",5)] ButtonExpander[] _tactics;
        [SerializeField,SetComponent("./TacticsSelectCanvas")] OperationTacSkillControl _parent;
        [SerializeField,SetComponent("this")] ExpanderData _data;
        /// <summary>
        /// Id of the currently selected tactic, compared against every slot's id when drawing.
        /// </summary>
        string _ids;
        void Awake()
        {
        }

        // Start is called before the first frame update
        void Start()
        {
        }

        void Update()
        {
        }
        public void UpdateData()
        {
            // A string argument to the params parameter is wrapped in a one-element array, so
            // SetData keeps the current selection and simply redraws.
            SetData(_ids);
        }
        public void SetData(params object[] obj)
        {
            // Only a null array resets the selection to the empty string.
            if(obj == null)
            {
                _ids = string.Empty;
            }
            else
            {
                _ids = (string)obj[0];
            }
            ISetData();
        }
        public void ClearData()
        {
            _ids  = string.Empty;
        }
        public void ISetData()
        {
            // Without an ExpanderData nothing is drawn at all.
            if(_data != null)
            {
                if(_data.IsNull)
                {
                    _image.enabled = false;
                    _unique.text = string.Empty;
                    for(int i = 0;i < 5;i++)
                    {
                        _tactics[i].MLabelTarget.text = string.Empty;
                        _tactics[i].IconTarget.enabled = false;
                        _tactics[i].SetActiveCheck(false);
                        _tactics[i].interactable = false;
                    }
                }
                else
                {
                    UnitData unit = _data.Get<UnitData>();
                    _image.sprite = AssetLoad.Load<Sprite>("unitresource@bfs{0}:uw{0}".Params(unit.unitDatas.image1[0]));
                    _image.enabled = true;
                    _unique.text = unit.unique;
                    for(int i = 0;i < 5;i++)
                    {
                        var id = unit.unitDatas.tactics[i].id;
                        // Each slot is blanked and disabled before the check, so a slot that fails
                        // the check below stays empty and cannot be clicked.
                        _tactics[i].MLabelTarget.text = string.Empty;
                        _tactics[i].IconTarget.enabled = false;
                        _tactics[i].interactable = false;


                        var skill = UserDataSet.tacticsDataSet.Find((a)=>{return a.id == id;});
                        // A slot becomes usable only if its id is non-empty, the id is found in
                        // tacticsDataSet, and the unit's LEVEL is at least the skill's level; a
                        // level-5 unit therefore cannot use a level-7 skill. The label shows
                        // USELEVEL rather than level.
                        if((string.IsNullOrEmpty(id) == false) && (skill != null) && (unit.LEVEL >= skill.level))
                        {
                            _tactics[i].MLabelTarget.text = "Lv{0} {1}".Params(skill.USELEVEL,skill.name);
                            _tactics[i].IconTarget.sprite = _jobs.sprites[skill.icon];
                            _tactics[i].IconTarget.enabled = true;
                            _tactics[i].interactable = true;
                        }
                        // The check mark depends only on the id matching the selection, whether or
                        // not the slot is usable.
                        _tactics[i].SetActiveCheck(id == _ids);


                    }
                }
            }
        }
        public void OnComment(ButtonEventData e)
        {
            UnitData unit = _data.Get<UnitData>();
            var id = unit.unitDatas.tactics[e.buttonIndex].id;
            var skill = UserDataSet.tacticsDataSet.Find((a)=>{return a.id == id;});
            if(skill != null)
            {
                // Semicolons in the stored comment become line breaks in the parent's comment
                // text.
                _parent.comment.text = skill.comment.Replace(";","\n");
            }
        }
        public void OnSetSkill(ButtonEventData e)
        {
            UnitData unit = _data.Get<UnitData>();
            // Forwards the unit and the clicked slot index; the parent applies the choice.
            _parent.OnSetSkill(unit,e.buttonIndex);
        }
    }
}
