/*
 * Shows one division's row: status and target labels, the assigned tactic's name and icon, and the
 * face of the unit that uses the tactic. SetData stores the division and redraws; UpdateData
 * redraws from the stored division. ClearData only forgets the division, so the row keeps its old
 * look until the next redraw draws it empty.
 */
using UnityEngine;
using UnityEngine.UI;
using DataSet;
using CoreSystem;
using CoreSystem.Expander;


namespace OperationScene
{
    public class OperationControlBlockHandler : CoreMonoBehaviour,IStatusHandler
    {
        [SerializeField,SetComponent("face/Icon")]
        Image _image;
        [SerializeField,SetComponent("status")]
        ButtonExpander _statusselect;
        [SerializeField,SetComponent("target")]
        ButtonExpander _targetselect;
        [SerializeField,SetComponent("skill")]
        ButtonExpander _skillselect;
        [SerializeField,SetAsset("DivineImageObjects")]
        DivineImageObject _divines;
        /// <summary>
        /// Null means no division; ISetData then disables all three buttons and blanks them.
        /// </summary>
        DivisionData _data;
    
        void Start()
        {
        }

        // Update is called once per frame
        void Update()
        {
        }
        public void UpdateData()
        {
            ISetData();
        }
        public void SetData(params object[] obj)
        {
            _data = (DivisionData)obj[0];
            ISetData();
        }
        public void ClearData()
        {
            _data = null;
        }
        void ISetData()
        {
            if(_data == null)
            {
                _statusselect.interactable = false;
                _statusselect.MLabelTarget.text = string.Empty;

                _targetselect.interactable = false;
                _targetselect.MLabelTarget.text = string.Empty;

                _skillselect.interactable = false;

                _image.enabled = false;

                _skillselect.IconTarget.enabled = false;
                _skillselect.MLabelTarget.text = string.Empty;

            }
            else
            {
                _statusselect.interactable = true;
                // Each button's index is set to the division's index, so the events these buttons
                // raise carry which division was clicked.
                _statusselect.buttonIndex = _data.index;
                // The state and target values index the string tables directly, so they must lie
                // within those tables.
                _statusselect.MLabelTarget.text = DataSetDef.STR_DIVISIONDATA_STATE[_data.state];
                _targetselect.interactable = true;
                _targetselect.buttonIndex = _data.index;
                _targetselect.MLabelTarget.text = DataSetDef.STR_DIVISIONDATA_TARGET[_data.target];
                
                _skillselect.interactable = true;
                _skillselect.buttonIndex = _data.index;
                // A missing tactic or a negative user means no unit is assigned, and the face and
                // skill label are cleared.
                if(_data.tactics != null && _data.tactics.user >= 0 )
                {
                    // user is a position in this division's divs, and the entry found there is
                    // passed to GetPlayer to get the unit whose first image gives the face.
                    UnitData unit = UserDataSet.Save.unitData.GetPlayer(_data.divs[_data.tactics.user]);
                    _image.sprite = AssetLoad.Load<Sprite>("unitresource@bfs{0}:ic{0}".Params(unit.unitDatas.image1[0]));
                    _image.enabled = true;
                    // The raw tactic id is shown first with the icon hidden. If the id is found in
                    // tacticsDataSet, the label becomes "Lv{level} {name}" and the icon appears;
                    // otherwise the raw id stays with no icon.
                    _skillselect.MLabelTarget.text = _data.tactics.id;
                    _skillselect.IconTarget.enabled = false;
                    var skill = UserDataSet.tacticsDataSet.Find((a)=>{return a.id == _data.tactics.id;});
                    if(skill != null)
                    {
                        _skillselect.MLabelTarget.text = "Lv{0} {1}".Params(skill.level,skill.name);
                        _skillselect.IconTarget.sprite = _divines.sprites[skill.icon]; 
                        _skillselect.IconTarget.enabled = true;
                    }
                }
                else
                {
                    _image.enabled = false;
                    _skillselect.MLabelTarget.text = string.Empty;
                    _skillselect.IconTarget.enabled = false;

                }
            }
        }
    }
}
