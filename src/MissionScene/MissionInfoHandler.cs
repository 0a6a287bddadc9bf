/*
 * Fills a mission detail panel from a MissionDataSet: banner image, optional portrait with its
 * comment backing, category icon, name, condition texts, four resource rewards, up to five special
 * rewards and a limit label. The special rewards depend on the difficulty in the current save.
 * Awake blanks every field through Clear. SetData either redraws every field or, for a null
 * mission, falls back to Clear, so the panel never keeps values from a previously shown mission.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DataSet;
using CoreSystem;
using CoreSystem.Expander;

namespace MissionScene
{
    public class MissionInfoHandler : CoreMonoBehaviour
    {
        [SerializeField,SetComponent("platetop/imageback/image")] Image _image         = null;
        [SerializeField,HideInInspector,SetComponent("platetop/nameback/name")] ValueControl _name = null;
        [SerializeField,SetComponent("platetop/back/comments")] ValueControl _comments = null;
        [SerializeField,SetComponent("platetop/commentsback")] Image _commentsback       = null;
        [SerializeField,SetComponent("platetop/face")] Image _face         = null; 
        /// <summary>
        /// SetData and Clear write slots 0 to 3 of this array and slots 0 to 4 of _special, so the
        /// scene must supply at least four and five entries respectively.
        /// </summary>
        [SerializeField,SetComponent("plate/reward{0}",4)] ValueControl[] _reward      = null;
        [SerializeField,SetComponent("plate/special{0}",5)] ValueControl[] _special     = null;
        [SerializeField,SetComponent("plate/challenge")] ValueControl _challenge   = null;
        [SerializeField,SetComponent("plate/winConditions")] ValueControl _winConditions = null;
        [SerializeField,SetComponent("plate/loseConditions")] ValueControl _loseConditions = null;
        [SerializeField,SetComponent("plate/spConditions")]ValueControl _spConditions   = null;
        [SerializeField,SetComponent("platetop/nameback/cate")] Image _cate;
        /// <summary>
        /// Indexed directly by m.category, so there must be one sprite for every category value a
        /// mission can carry.
        /// </summary>
        [SerializeField] Sprite[] _cates = null;
        [SerializeField,SetComponent("plate/limit")] ValueControl _limit = null;
        
        void Awake ()
        {
            Clear();
        }
        void Start()
        {
        }

        void Update()
        {
        }
        
        public void SetData(MissionDataSet m)
        {
            if(m != null)
            {
                {
                    // With no banner name the image is disabled rather than left showing the
                    // previous mission's sprite.
                    if(!m.image.IsEmpty())
                    {
                        var path = "missionimage@{0}".Params(m.image);
                        _image.sprite = AssetLoad.Load<Sprite>(path);
                        _image.enabled = true;
                    }
                    else
                    {
                        _image.enabled = false; 
                    }
                    // The portrait and its comment backing are always shown or hidden together.
                    if(!m.missionFace.IsEmpty())
                    {
                        var path = "chip_face_mam_L:{0}".Params(m.missionFace);
                        _face.sprite = AssetLoad.Resource<Sprite>(path);        
                        _face.enabled = true;       
                        _commentsback.enabled = true;
                    }
                    else
                    {
                        _face.enabled = false;
                        _commentsback.enabled = false;
                    }

                    _cate.sprite    = _cates[m.category];
                    _cate.enabled   = true;
                    _name.text = m.name;
                    _comments.text = m.comments;
                    _reward[0].value1 = m.reward.resource[0];
                    _reward[1].value1 = m.reward.resource[1];
                    _reward[2].value1 = m.reward.resource[2];
                    _reward[3].value1 = m.reward.resource[3];
                    _challenge.text = m.challenge;
                    _winConditions.text = m.winConditions;
                    _loseConditions.text = m.loseConditions;
                    _spConditions.text = m.spConditions;
                    // Every special slot is hidden first, so slots not refilled below stay hidden
                    // even when the previous mission had more special rewards.
                    for(int i = 0;i<5;i++)
                    {
                        _special[i].gameObject.SetActive(false);
                    }
                    // Only the special-reward string for the difficulty stored in the current save
                    // is used.
                    var special = m.reward.special[UserDataSet.Save.gameData.difficulty];
                    if(!special.IsEmpty())
                    {
                        // The string is read as alternating item-id and count entries separated by
                        // semicolons; l moves two entries per slot, so "a-1;3;b-2;5" fills slot 0
                        // with item a-1 and count 3 and slot 1 with b-2 and count 5. At most five
                        // pairs are read.
                        var list = special.Split(';');
                        for(int i = 0,l = 0;i < 5;++i,l += 2)
                        {
                            // A missing or empty id entry leaves that slot hidden, but the loop
                            // still moves on to the next pair.
                            if(l < list.Length && !list[l].IsEmpty())
                            {
                                // The text before the first hyphen of the item id picks the asset
                                // group and the full id names the sprite, so "a-1" yields group
                                // "a" with sprite "a-1".
                                var path = "itemresource@{0}:{1}".Params(list[l].Split('-')[0],list[l]);
                                _special[i].targetImage.sprite = AssetLoad.Load<Sprite>(path);
                                _special[i].value1 = int.Parse(list[l+1]);
                                _special[i].gameObject.SetActive(true);
                            }
                        }
                    }
                    _limit.text = GetLimitStr(m.limit,m.advanceLimit);
                }   
            }
            else
            {
                Clear();
            }
        }
        /// <summary>
        /// Disables images and blanks or zeroes values but leaves assigned sprites in place; they
        /// are hidden because their images are disabled.
        /// </summary>
        void Clear()
        {
            _image.enabled = false;
            _face.enabled = false;  
            _commentsback.enabled = false;
            _cate.enabled   = false;
            _name.text = string.Empty;
            _comments.text = string.Empty;
            _reward[0].value1 = 0;
            _reward[1].value1 = 0;
            _reward[2].value1 = 0;
            _reward[3].value1 = 0;
            _limit.text = string.Empty;
            _challenge.text = string.Empty;
            _winConditions.text = string.Empty;
            _loseConditions.text = string.Empty;
            _spConditions.text = string.Empty;
            for(int i = 0;i<5;i++)
            {
                _special[i].gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Picks the limit text: -1 returns the advance-limit text ad unchanged, 0 returns a fixed
        /// label, and any other value is formatted into a chapter label, so 3 yields "3章終了".
        /// </summary>
        public string GetLimitStr(int ix,string ad)
        {
            switch(ix)
            {
                case -1:
                    return ad;
                case 0:
                    return "期限無し";
            }
            return "{0}章終了".Params(ix);
        }
    }


}
