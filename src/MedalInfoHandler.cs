/*
 * Fills the item info panel from the ItemData bound through InfoHandlerBase. It sets the icon,
 * name, rarity, prices, counts, four status powers, two attached skills, the comment and a
 * crafting material compared with the player's stock. ViewClear resets the same fields. Skill
 * blocks show passive names and store passive ids on their InfoEventHandler, and OnSkillComment
 * looks up a passive's comment by id for the comment field.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CoreSystem;
using CoreSystem.Expander;
using UnityEngine.EventSystems;
using DataSet;

/// <summary>
/// 称号・メダル選択ウィンドウ
/// 機能群
/// </summary>
public class MedalInfoHandler : InfoHandlerBase
{

	/// <summary>
	/// 名称
	/// </summary>
	[SerializeField, SetComponent("panel/name")]
	private ValueControl _name;

	/// <summary>
	/// アイコン
	/// </summary>
	[SerializeField, SetComponent("panel/icon")]
	private Image _icon;


	/// <summary>
	/// Six binders found at panel/inf0 to inf5; inf0 and inf5 both show the rarity.
	/// </summary>
	[SerializeField, SetComponent("panel/inf{0}", 6)]
	private ValueControl[] _inf;

	[SerializeField, SetAsset("PaysImageObjects")]
	private PaysImageObject _paysImage;

	/// <summary>
	/// ステータスバインダー
	/// </summary>
	[SerializeField, SetComponent("panel/sta{0}", 4)]
	private ValueControl[] _sta;

	/// <summary>
	/// 特技ブロック
	/// </summary>
	[SerializeField, SetComponent("panel/skillItem{0}", 2)]
	private ValueControl[] _skillItem;

	/// <summary>
	/// 補足欄バインダー
	/// </summary>
	[SerializeField, SetComponent("panel/comment")]
	private ValueControl _comment;

	/// <summary>
	/// 素材
	/// </summary>
	[SerializeField, SetComponent("panel/material")]
	private ValueControl _material;

	/// <summary>
	/// 初期化
	/// </summary>
	private void Start()
	{

	}

	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{

	}

	public override void ViewData()
	{
		ItemData item = (ItemData)GetData<ItemData>();

		if (item != null)
		{

			// The asset key joins the id prefix and the full id; for example id "a-1" gives
			// "itemresource@a:a-1".
			string key = "itemresource@{0}:{1}".Params(item.id.Split('-')[0], item.id);

			AssetLoad.UpdateImage(_icon, key);
			_icon.enabled = true;
			_name.text = item.name;
			_inf[0].value1 = item.rare;
			_inf[5].value1 = item.rare;
			_inf[1].value1 = item.price;
			// The price and sale icons use pay variant 2 when the equip type id is 15 and variant
			// 3 otherwise.
			_inf[1].targetImage.sprite = item.equipType.id == 15 ? _paysImage.GetPay(1, 2) : _paysImage.GetPay(1, 3);
			// The sale price shows only when the sale flag is set, otherwise 0.
			_inf[2].value1 = item.sale ? item.saleprice : 0;
			_inf[2].targetImage.sprite = item.equipType.id == 15 ? _paysImage.GetPay(2, 2) : _paysImage.GetPay(2, 3);
			_inf[3].value1 = item.max;
			_inf[3].max1 = item.limit;
			_inf[4].value1 = item.equips;


			_sta[0].value1 = item.status[0].power;
			_sta[1].value1 = item.status[1].power;
			_sta[2].value1 = item.status[2].power;
			_sta[3].value1 = item.status[3].power;


			for (int i = 0; i < 2; i++)
			{
				SetSkillBlock(_skillItem, i, item.attach[i].id);
			}

			_comment.text = item.comment;

			// The material block is optional and is reset first so values from a previous item
			// never remain. It fills only when the item names a material the user owns: cost
			// against owned count, shown red when the cost exceeds the stock, for example cost 5
			// with 3 owned. An unowned material leaves the block at zeros.
			if (_material != null)
			{
				_material.value1 = 0;
				_material.value2 = 0;
				_material.targetImage.enabled = false;
				_material.TextTarget.color = Color.white;
				if (!item.material.IsEmpty())
				{
					var comp = UserDataSet.Save.itemData.Find(a => a.id == item.material);
					if (comp != null)
					{
						_material.value1 = item.cost;
						_material.value2 = comp.max;
						_material.TextTarget.color = item.cost > comp.max ? Color.red : Color.white;
						_material.targetImage.enabled = true;
						_material.targetImage.sprite = AssetLoad.Load<Sprite>("itemresource@{0}:{1}".Params(comp.id.Split('-')[0], comp.id));
					}
				}
			}
		}

	}

	public override void ViewClear()
	{
		_icon.enabled = false;
		_name.text = string.Empty;
		_inf[0].value1 = 0;
		_inf[5].value1 = 0;
		_inf[1].value1 = 0;
		_inf[2].value1 = 0;
		_inf[3].value1 = 0;
		_inf[3].max1 = 0;
		_inf[4].value1 = 0;
		_sta[0].value1 = 0;
		_sta[1].value1 = 0;
		_sta[2].value1 = 0;
		_sta[3].value1 = 0;

		for (int i = 0; i < 2; i++)
		{
			_skillItem[i].text = string.Empty;
			_skillItem[i].GetComponent<InfoEventHandler>().SetID(string.Empty);
		}

		_comment.text = string.Empty;

		if (_material != null)
		{
			_material.value1 = 0;
			_material.value2 = 0;
			_material.targetImage.enabled = false;
			_material.TextTarget.color = Color.white;
		}
	}

	/// <summary>
	/// Shows the raw id and clears the hover id first. If a passive with that id exists, its name
	/// and id replace them, so an unknown id stays visible as text with no hover comment.
	/// </summary>
	public void SetSkillBlock(ValueControl v, string id)
	{
		//データベースから探す
		v.text = id;
		v.GetComponent<InfoEventHandler>().SetID(string.Empty);

		PassiveDataSet pd = UserDataSet.passiveDataSet.Find(a => a.id == id);
		if (pd != null)
		{
			v.text = pd.name;
			v.GetComponent<InfoEventHandler>().SetID(pd.id);
		}
	}

	public void SetSkillBlock(ValueControl[] v, int ix, string id)
	{
		SetSkillBlock(v[ix], id);
	}

	/// <summary>
	/// Shows the comment of the passive with this id, or an empty text when none matches.
	/// </summary>
	public void OnSkillComment(string id)
	{
		string comment = string.Empty;

		PassiveDataSet ac = UserDataSet.passiveDataSet.Find(a => a.id == id);

		if (ac != null)
		{
			comment = ac.comment;
		}

		_comment.text = comment;
	}
}
