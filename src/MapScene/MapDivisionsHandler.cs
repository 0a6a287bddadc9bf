/*
 * Shows up to three divisions of a map base in one panel, each as six unit slots, with a bottom
 * bar below them. SetData turns the base's corps ids into divisions kept in _data. DataUpdate
 * expands each of them into six DivUnitData for a DivisionsHandler. OnShow(List, int) does the
 * same from a given list and also sets the selection markers, the bottom mode and the win counter.
 * The percentage button cycles a shared index in FunctionSet.Instance.recovery, and refreshing its
 * label also redraws the divisions. The strategy button cycles a player division's target in save
 * data.
 */
using System.Collections.Generic;
using System.Linq;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using FunctionSets;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace MapScene
{
    public class MapDivisionsHandler : CoreMonoBehaviour
    {
        public enum MenuMode
        {
            player,
            enemy
        }

        [SerializeField]
        private MenuMode _menuMode = MenuMode.player;

        #region Object
        [SerializeField, SetComponent("paneldiv")]
        private GameObject _panel;
        [SerializeField, SetComponent("paneldiv/divmapblock{0}",3)]
        private DivisionsHandler[] _divs;
        [SerializeField, SetComponent("paneldiv/select{0}",3)]
        private GameObject[] _sel;
        #endregion

        #region ButtomObject
        [SerializeField,SetComponent("paneldiv/buttom/mode{0}",2)]
        private GameObject[] _buttomMode;
        [SerializeField, SetComponent("paneldiv/buttom/par")]
        private ButtonExpander _buttomPar;
        [SerializeField, SetComponent("paneldiv/buttom/mode1")]
        private ValueControl _buttomCount;
        [SerializeField, SetComponent("paneldivs/buttom/mode{0}/apply",2)]
        private ButtonExpander[] _buttomModeApply;
        /// <summary>
        /// Index of the bottom mode object to show; OnShow activates only the one whose index
        /// equals this value.
        /// </summary>
        public int ButtomMode;
        #endregion

        void Awake()
        {
            _panel.SetActive(false);
        }

        // Start is called before the first frame update
        void Start()
        {
            
        }

        // Update is called once per frame
        void Update()
        {
        }
        
        /// <summary>
        /// Divisions currently shown; this is null until SetData or OnShow(List, int) sets it, and
        /// DataUpdate does nothing while it is null.
        /// </summary>
        private List<DivisionData> _data;

        /// <summary>
        /// Reads the first three ids of bd, so the list must hold at least three entries. Ids that
        /// find no division are skipped and the rest shift up: if only the second is found, it
        /// lands at index 0.
        /// </summary>
        public List<DivisionData> GetBaseDivs(List<string> bd)
        {
            List<DivisionData> dv = new List<DivisionData>();
            for(int i = 0;i < 3;i++)
            {
                DivisionData d = UserDataSet.Save.divisions.FindDivision(bd[i]);
                if(d != null)
                {
                    dv.Add(d);
                }
            }
            return dv;
        }

        public List<DivUnitData> GetBaseDivUnit(DivisionData d)
        {
            List<DivUnitData> du = new List<DivUnitData>();
            // Always returns six entries, one per position, even for empty slots.
            for(int i = 0;i < 6;i++)
            {
                DivUnitData base_div_uni = new DivUnitData();
                base_div_uni.division = d;
                // A slot value of -1 marks an empty position and leaves unit unset. Otherwise a
                // division id containing "p" reads from the player units and any other id reads
                // from the enemy units.
                if(d.divs[i] != -1)
                {
                    if(d.id.Contains("p"))
                    {
                        base_div_uni.unit = UserDataSet.Save.unitData.GetPlayer(d.divs[i]);
                    }else
                    {
                        base_div_uni.unit = UserDataSet.Save.unitData.GetEnemy(d.divs[i]);
                    }
                }
                base_div_uni.num = d.index;
                base_div_uni.pos = i;
                // Only the position equal to the division's leader index is flagged as leader.
                base_div_uni.leader = d.leader == i;
                base_div_uni.token = "divunit";
                du.Add(base_div_uni);
            }
            return du;
        }

        public void SetData(MapData obj)
        {
            MapData mp = obj;
            _data = GetBaseDivs(mp.corps);
            DataUpdate();
        }

        public void DataUpdate()
        {
            if(_data != null)
            {
                // Handlers past the number of divisions are deactivated rather than cleared.
                for(int i = 0;i < 3;i++)
                {
                    if(i < _data.Count)
                    {
                        _divs[i].SetData(GetBaseDivUnit(_data[i]));
                        _divs[i].gameObject.SetActive(true);
                    }else
                    {
                        _divs[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        public void OnShow(List<DivisionData> dd,int nx)
        {
            _panel.SetActive(true);
            _data = dd;
            // Unlike DataUpdate, this keeps unused handlers active but clears them, and each
            // selection marker follows its division's enable flag.
            for(int i = 0;i < 3;i++)
            {
                if(i < dd.Count)
                {
                    _divs[i].SetData(GetBaseDivUnit(_data[i]));
                    if(_sel[i] != null)
                    {
                        _sel[i].SetActive(_data[i].enable);
                    }
                }else
                {
                    _divs[i].ClearData();
                    if(_sel[i] != null)
                    {
                        _sel[i].SetActive(false);
                    }
                }
            }

            for(int i = 0;i < _buttomMode.Length;i++)
            {
                if(_buttomMode[i] != null)
                {
                    _buttomMode[i].SetActive(i == ButtomMode);
                }
            }

            // In mode 1 the counter shows the wins so far against the required count taken from
            // the head data.
            if(_buttomCount != null && ButtomMode == 1)
            {
                _buttomCount.value1 = UserDataSet.Save.mapData.winCount;
                _buttomCount.max1 = UserDataSet.Save.mapData.headData.winData;
            }

            // Refreshes the percentage label; when the percentage button is assigned, this also
            // redraws the divisions through DataUpdate.
            SwitchParUpdate();
        }

        public void OnShow()
        {
            _panel.SetActive(true);
        }

        public void OnHide()
        {
            _panel.SetActive(false);
        }

        /// <summary>
        /// Advances the shared recovery index and wraps to 0 at the end of parVal, so with three
        /// values it runs 0, 1, 2, 0. parStr must have an entry for each index.
        /// </summary>
        public void SetSwitchPar(ButtonEventData e)
        {
           RecoveryFunction rf = FunctionSet.Instance.recovery;
           rf.parIndex ++;
           rf.parIndex = rf.parIndex >= rf.parVal.Length ? 0 : rf.parIndex;
           
           SwitchParUpdate(); 
        }

        public void SwitchParUpdate()
        {
            // Without the button, neither the label nor the divisions are refreshed here.
            if(_buttomPar != null)
            {
                RecoveryFunction rf = FunctionSet.Instance.recovery;
                _buttomPar.MLabelTarget.text = rf.parStr[rf.parIndex];
                DataUpdate();
            }
        }

        /// <summary>
        /// The button index picks the player division, and its target cycles 0, 1, 2, 0. The change
        /// is written to save data before the redraw.
        /// </summary>
        public void OnSetStrategy(ButtonEventData e)
        {
            int tg = UserDataSet.Save.divisions.player[e.buttonIndex].target;
            tg++;
            tg %= 3;
            UserDataSet.Save.divisions.player[e.buttonIndex].target = tg;
            DataUpdate();
        }

        /// <summary>
        /// Turns both apply buttons on or off together; the array must hold two entries.
        /// </summary>
        public void SetButtomMode(bool b)
        {
            _buttomModeApply[0].SetInteractable(b,true,true);
            _buttomModeApply[0].SetActiveCheck(b);
            _buttomModeApply[1].SetInteractable(b,true,true);
            _buttomModeApply[1].SetActiveCheck(b);
        }
    }
}
