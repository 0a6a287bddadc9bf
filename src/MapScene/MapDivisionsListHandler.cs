/*
 * Lists divisions for a map base in two areas: up to three base divisions in _divs, and a paged
 * list of candidate divisions, six per page, in _pdivs. The candidates come either from GetDivs,
 * which filters the player or enemy save list by _menuMode, or from a list passed to OnShow or
 * UpdateShow. UpdateShow works out the page count and the page before storing both lists.
 * UpdateData draws them and gives each candidate button its absolute list index, so a press can be
 * mapped back to _dlist. A delayed OnShow runs through a coroutine in _proc that OnHide stops, and
 * the page buttons wrap around.
 */
using System.Collections;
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
    public class MapDivisionsListHandler : CoreMonoBehaviour
    {
        public enum MenuMode
        {
            player,
            enemy
        }

        [SerializeField]
        private MenuMode _menuMode = MenuMode.player;

        #region Object
        [SerializeField, SetComponent("paneldivs")]
        private GameObject _panel;
        [SerializeField, SetComponent("paneldivs/divs{0}",3)]
        private UnitGroupHandler[] _divs;
        [SerializeField, SetComponent("paneldivs/pdivs{0}",6)]
        private UnitGroupHandler[] _pdivs;
        [SerializeField, SetComponent("paneldivs/bdivs{0}",3)]
        private ButtonExpander[] _bdivs;
        [SerializeField, SetComponent("paneldivs/dpdivs{0}",6)]
        private ButtonExpander[] _dpdivs;
        [SerializeField, SetComponent("paneldivs/Count")]
        private ValueControl _count;
        [SerializeField, SetComponent("paneldivs/pages")]
        private ValueControl _pages;
        /// <summary>
        /// Zero-based current page, shown to the user as one higher.
        /// </summary>
        private int _page = 0;
        /// <summary>
        /// Number of pages, set only by UpdateShow; the paging buttons do nothing while it is 1 or
        /// less.
        /// </summary>
        private int _pagemax = 0;
        #endregion
        [SerializeField]
        private MapSceneControl _mapSceneControl;
        #region ButtomObject
        [SerializeField,SetComponent("paneldivs/buttom/mode{0}",2)]
        private GameObject[] _buttomMode;
        [SerializeField, SetComponent("paneldivs/buttom/mode1")]
        private ValueControl _buttomCount;
        [SerializeField, SetComponent("paneldivs/buttom/mode{0}/apply",2)]
        private ButtonExpander[] _buttomModeApply;
        public int ButtomMode;
        #endregion

        Coroutine _proc;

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
        /// Base divisions; at most three of them are drawn.
        /// </summary>
        private List<DivisionData> _plist;
        /// <summary>
        /// Candidate divisions, drawn six per page starting at _page * 6.
        /// </summary>
        private List<DivisionData> _dlist;
        /// <summary>
        /// In player mode this keeps divisions that are leaders and not positioned. Enemy mode also
        /// requires reinforcements of 0 or more and sorts by it in ascending order, so values 3, 0,
        /// 1 come out as 0, 1, 3. A mode that matches neither branch returns an empty list.
        /// </summary>
        public List<DivisionData> GetDivs()
        {
            List<DivisionData> irl = new List<DivisionData>();
            if(_menuMode == MenuMode.player)
            {
                List<DivisionData> pd = UserDataSet.Save.divisions.player;
                
                for(int i = 0;i < pd.Count;i++)
                {
                    if(pd[i].IsLeader && !pd[i].IsPosition)
                    {
                        irl.Add(pd[i]);
                    }
                }
            }else
            if(_menuMode == MenuMode.enemy)
            {
                List<DivisionData> pd = UserDataSet.Save.divisions.enemy;
                
                for(int i = 0;i < pd.Count;i++)
                {
                    if(pd[i].IsLeader && !pd[i].IsPosition && pd[i].reinforcements >= 0)
                    {
                        irl.Add(pd[i]);
                    }
                }
                irl.Sort((a,b) => a.reinforcements - b.reinforcements);
            }
            
            Debug.Log("ret.Count = "+ irl.Count);
            return irl;
        }

        /// <summary>
        /// Reads the first three ids, so bd needs at least three entries; ids with no division are
        /// skipped and later ones move up.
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

        /// <summary>
        /// Matches each number against the division's index field in the list chosen by _menuMode,
        /// in the order of bd. The first match is kept and misses are skipped.
        /// </summary>
        public List<DivisionData> GetBaseDivs2(List<int> bd)
        {
            List<DivisionData> dv = new List<DivisionData>();
            List<DivisionData> ud;
            if(_menuMode == MenuMode.player)
            {
                ud = UserDataSet.Save.divisions.player;
            }else
            {
                ud = UserDataSet.Save.divisions.enemy;
            }
            for(int i = 0;i < bd.Count;i++)
            {
                DivisionData d = ud.Find(a => a.index == bd[i]);
                if(d != null)
                {
                    dv.Add(d);
                }
            }
            return dv;
        }

        /// <summary>
        /// Leaves _page and _pagemax as they are, since only UpdateShow works them out.
        /// </summary>
        public void SetData(MapData mp)
        {
            _plist = GetBaseDivs(mp.corps);
            _dlist = GetDivs();
            UpdateData();
        }

        public void SetData(List<DivisionData> dd,List<DivisionData> dv)
        {
            _plist = dd;
            _dlist = dv;
            UpdateData();
        }

        /// <summary>
        /// Refreshes all nine handlers with the data they already hold, without reassigning lists
        /// or changing visibility.
        /// </summary>
        public void DataUpdate()
        {
            for(int i = 0;i < 3;i++)
            {
                _divs[i].UpdateData();
            }
            for(int i = 0;i < 6;i++)
            {
                _pdivs[i].UpdateData();
            }
        }

        public void UpdateData()
        {
            for(int i = 0;i < 3;i++)
            {
                if(i < _plist.Count)
                {
                    _divs[i].SetData(_plist[i]);
                    if(_bdivs[i] != null)
                    {
                        _bdivs[i].gameObject.SetActive(true);
                    }
                }else
                {
                    _divs[i].ClearData();
                    if(_bdivs[i] != null)
                    {
                        _bdivs[i].gameObject.SetActive(false);
                    }
                }
            }

            for(int i = 0;i < 6;i++)
            {
                // Absolute index into _dlist, which the button carries; page 1 slot 2 gives 8.
                int id = _page * 6 + i;
                if(id < _dlist.Count)
                {
                    _pdivs[i].SetData(_dlist[id]);
                    if(_dpdivs[i] != null)
                    {
                        _dpdivs[i].buttonIndex = id;
                        _dpdivs[i].gameObject.SetActive(true);
                    }
                }else
                {
                    _pdivs[i].ClearData();
                    if(_dpdivs[i] != null)
                    {
                        // -1 marks a hidden button that has no candidate.
                        _dpdivs[i].buttonIndex = -1;
                        _dpdivs[i].gameObject.SetActive(false);
                    }
                }
            }
            // Displays the page one-based, so _page 0 shows as 1.
            _pages.value1 = _page + 1;
            _pages.max1 = _pagemax;

            // In mode 1 this shows the wins so far against the required count taken from the head
            // data.
            if(_buttomCount != null && ButtomMode == 1)
            {
                _buttomCount.value1 = UserDataSet.Save.mapData.winCount;
                _buttomCount.max1 = UserDataSet.Save.mapData.headData.winData;
            }
        }

        public void OnShow(MapData m)
        {
            // A null base is ignored and the panel stays as it was.
            if(m != null)
            {
                Debug.Log("mapdata = "+m.id);
                _panel.SetActive(true);
                SetData(m);
            }
        }

        /// <summary>
        /// dv becomes the base list and pdv the candidate list, and the page always restarts at 0.
        /// </summary>
        public void OnShow(List<DivisionData> dv, List<DivisionData> pdv, float delay = 0f)
        {
            if(delay > 0)
            {
                // A pending delayed show is replaced by the new one.
                if(_proc != null)
                StopCoroutine(_proc);

                _proc = StartCoroutine(_OnShowProc(dv,pdv,delay));
            }else
            {
                UpdateShow(dv,pdv,true);
                for(int i = 0;i < _buttomMode.Length;i++)
                {
                    if(_buttomMode[i] != null)
                    {
                        _buttomMode[i].SetActive(i == ButtomMode);
                    }
                }
                _panel.SetActive(true);
            }
        }

        public IEnumerator _OnShowProc(List<DivisionData> dv, List<DivisionData> pdv, float delay = 0f)
        {
            // The wait runs in real time, so Time.timeScale does not affect the delay.
            if(delay > 0)
            yield return new WaitForSecondsRealtime(delay);

            UpdateShow(dv,pdv,true);
            for(int i = 0;i < _buttomMode.Length;i++)
            {
                if(_buttomMode[i] != null)
                {
                    _buttomMode[i].SetActive(i == ButtomMode);
                }
            }
            _panel.SetActive(true);

            yield break;
        }

        public void UpdateShow(List<DivisionData> dv, List<DivisionData> pdv, bool reset = false)
        {
            _count.value1 = pdv.Count;
            // Ceil((count - 0.5) / 6) gives the page count: 6 candidates give 1 page, 7 give 2 and
            // 12 give 2. With no candidates the result is 0, and the clamp keeps it from going
            // negative.
            _pagemax = (int)Mathf.Ceil((float)(pdv.Count - 0.5f)/6);
            _pagemax = _pagemax < 0 ? 0 : _pagemax;
            
            if(reset)
            {
                _page = 0;
            }else
            {
                // Without reset the current page is kept, unless the list shrank past it, in which
                // case it goes back to 0.
                _page = _page >= _pagemax ? 0 : _page;
            }

            SetData(dv, pdv);
        }

        /// <summary>
        /// Stopping the coroutine keeps a delayed show from reopening the panel after it was
        /// hidden.
        /// </summary>
        public void OnHide()
        {
            if(_proc != null)
            {
                StopCoroutine(_proc);
            }
            _proc = null;
            _panel.SetActive(false);
        }

        //ページ数移動
        public void OnPageAdd(ButtonEventData e)
        {
            // Needs at least two pages; past the last page it wraps to 0, so with 3 pages, page 2
            // goes to 0.
            if(_pagemax > 1)
            {
                _page ++;
                _page = _page > _pagemax - 1 ? 0 : _page;
                UpdateData();
            }
        }

        public void OnPageSub(ButtonEventData e)
        {
            if(_pagemax > 1)
            {
                Debug.Log(StringExtensions.Params("OnPageSub = {0}:{1}", _page, _pagemax));
                _page --;
                // Before the first page it wraps to the last, so with 3 pages, page 0 goes to 2.
                _page = _page < 0 ? _pagemax - 1 : _page;
                UpdateData();
            }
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
