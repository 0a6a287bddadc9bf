/*
 * Fills an item detail panel from the ItemData that GetData returns, and blanks it again. ViewData
 * loads the icon, copies rarity, prices, max and limit, equips, four status powers, two skill
 * names and the comment into the controls bound by SetComponent. ViewClear sets the same controls
 * back to empty or zero. SetSkillBlock turns a passive id into its display name and a clickable
 * id.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace EmployScene
{
    public class EmployMotherHandler : InfoHandlerBase
    {
        [SerializeField][SetComponent("panel/name")]
        ValueControl _name;
        [SerializeField][SetComponent("panel/icon")]
        Image _icon;
        [SerializeField][SetComponent("panel/inf{0}",6)]
        CoreSystem.Expander.ValueControl[] _inf;
        [SerializeField][SetComponent("panel/sta{0}",4)]
        CoreSystem.Expander.ValueControl[] _sta;
        [SerializeField][SetComponent("panel/skillItem{0}",14)]
        CoreSystem.Expander.ValueControl[] _skillItem;
        [SerializeField][SetComponent("panel/comment")]
        ValueControl _comment;

        private void Start()
        {
        }

        private void Update()
        {
        }

        /// <summary>
        /// Nothing changes when GetData returns null. The data must hold at least four status
        /// entries and two attach entries, or indexing throws.
        /// </summary>
        public override void ViewData()
        {
            var d = GetData<ItemData>();

            if (d != null)
            {
                // The image key puts the id text before the first '-' ahead of the full id: id
                // "12-3" gives "itemresource@12:12-3". An id without '-' repeats the whole id.
                var s1 = StringExtensions.Params("itemresource@{0}:{1}", d.id.Split('-')[0], d.id);
                AssetLoad.UpdateImage(_icon, s1);

                _name.text = d.name;
                _inf[0].value1 = d.rare;
                // Rarity is written to both _inf[0] and _inf[5].
                _inf[5].value1 = d.rare;
                _inf[1].value1 = d.price;
                _inf[2].value1 = d.saleprice;
                _inf[3].value1 = d.max;
                _inf[3].max1 = d.limit;
                _inf[4].value1 = d.equips;
                _sta[0].value1 = d.status[0].power;
                _sta[1].value1 = d.status[1].power;
                _sta[2].value1 = d.status[2].power;
                _sta[3].value1 = d.status[3].power;

                // Only the first two of the fourteen skill slots are written.
                for (int i = 0; i < 2; i++)
                {
                    SetSkillBlock(_skillItem, i, d.attach[i].id);
                }

                _comment.text = d.comment;
            }
        }

        /// <summary>
        /// Zeroes the same controls ViewData fills. The first two skill items need an
        /// InfoEventHandler component.
        /// </summary>
        public override void ViewClear()
        {
            _icon.sprite = null;

            _name.text = string.Empty;
            _inf[0].value1 = 0.0;
            _inf[5].value1 = 0.0;
            _inf[1].value1 = 0.0;
            _inf[2].value1 = 0.0;
            _inf[3].value1 = 0.0;
            _inf[3].max1 = 0.0;
            _inf[4].value1 = 0.0;
            _sta[0].value1 = 0.0;
            _sta[1].value1 = 0.0;
            _sta[2].value1 = 0.0;
            _sta[3].value1 = 0.0;

            for (int i = 0; i < 2; i++)
            {
                _skillItem[i].text = string.Empty;
                _skillItem[i].GetComponent<InfoEventHandler>().SetID(string.Empty);
            }

            _comment.text = string.Empty;
        }

        /// <summary>
        /// Shows the raw id with a blank event id first. When a passive with that id exists, its
        /// name replaces the text and the id goes to the handler. An unknown id leaves the raw id
        /// as text and no clickable id.
        /// </summary>
        public void SetSkillBlock(CoreSystem.Expander.ValueControl v, string id)
        {
            v.text = id;
            v.GetComponent<InfoEventHandler>().SetID(string.Empty);

            // スキルデータの検索
            PassiveDataSet ps = UserDataSet.passiveDataSet.Find((a) => { return a.id == id; });
            if (ps != null)
            {
                v.text = ps.name;
                v.GetComponent<InfoEventHandler>().SetID(id);
            }
        }

        /// <summary>
        /// Indexes the array and passes the slot to the single-control overload.
        /// </summary>
        public void SetSkillBlock(CoreSystem.Expander.ValueControl[] v, int ix, string id)
        {
            SetSkillBlock(v[ix], id);
        }
    }
}
