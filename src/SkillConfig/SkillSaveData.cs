/*
 * Packs a SkillBase's fields into one semicolon-separated string, the only serialized member, and
 * unpacks that string back onto a SkillBase. Building from a SkillBase also appends the string to
 * UserDataSet.skillsStrDic under the attacker unit's index. ENUM_Locate gives each field's
 * position in the string.
 */
using UnityEngine;
using System;
using System.Runtime.Serialization;
using SkillConfig;
using DataSet;

namespace SkillConfig {
//ユニットスキルのセーブ用データ設定

[DataContract]
public class SkillSaveData : DataSetBase
{
	/// <summary>
	/// Field positions after splitting on SEPARATOR_STR, e.g. "5;id;Active0;Skill;…" puts the
	/// attacker index at 0.
	/// </summary>
	public enum ENUM_Locate
	{
		fromIndex = 0,
		id		= 1,
		type	= 2,
		mode	= 3,
		timing	= 4,
		name	= 5,
		power	= 6,
		value	= 7,
		target	= 8,
		count	= 9,
		dominion = 10,
		index	= 11,
		execActive = 12,
	};
	
    //string.Formatだと、要素を増やすと置き換えも変えなきゃいけないからシンプルに文字つなげてるです
    //区切り文字は設定しないといけないぽ
    [DataMember]
	string _sb_Str;
	/// <summary>
	/// Field values must not contain this character, or every later position shifts on split.
	/// </summary>
	char SEPARATOR_STR = ';';

    [IgnoreDataMember]
    public  string sb_Str { get{return _sb_Str;} set{_sb_Str = value;} }
    

	public SkillSaveData()
	{
		 _sb_Str = DataSetDef.NULL;
	}

	public SkillSaveData(SkillBase o)
	{
		SetDataObject(o);
	}

    //ダミー受け
    public SkillSaveData(SkillSaveData dat)
    {
        Set(dat);
    }

    public void Set(SkillSaveData dat)
    {
        _sb_Str = dat.sb_Str;
    }

	public void SkillBaseToSBStr(SkillBase sb)
	{
		string pstr;
		// A missing attacker still writes an empty first field, so positions stay aligned.
		if(sb.from == null){
			Debug.Log("<b>[sb.from == null]</b> sb.id="+sb.id+" /index="+sb.index+" /dominion="+sb.dominion);
			pstr = SEPARATOR_STR.ToString();
		}else
			pstr = sb.from.index.ToString() + SEPARATOR_STR;
			
		pstr = pstr + sb.id + SEPARATOR_STR;
		pstr = pstr + sb.type.ToString() + SEPARATOR_STR;
		pstr = pstr + sb.mode.ToString() + SEPARATOR_STR;
		pstr = pstr + sb.timing.ToString() + SEPARATOR_STR;
		// Positions 0 and 5 are written but not read back by SBStrToSkillBase.
		pstr = pstr + SEPARATOR_STR;	// name欄（空）
		pstr = pstr + sb.power.ToString() + SEPARATOR_STR;
		pstr = pstr + sb.value.ToString() + SEPARATOR_STR;
		pstr = pstr + sb.target + SEPARATOR_STR;
		pstr = pstr + sb.count.ToString() + SEPARATOR_STR;
		pstr = pstr + sb.dominion.ToString() + SEPARATOR_STR;
		pstr = pstr + sb.index.ToString() + SEPARATOR_STR;
		pstr = pstr + sb.execActive.ToString();
		sb_Str = pstr;
	}
	
	public void SBStrToSkillBase(SkillBase sb)
	{
		// Enum.Parse ignores case here and also reads comma-joined flag names written by ToString
		// for uncombined timing values.
		string[] str_array = sb_Str.Split(SEPARATOR_STR);
		sb.id = str_array[1];
		sb.type = (SkillBase.SkillType)Enum.Parse(typeof(SkillBase.SkillType), str_array[2], true);
		sb.mode = (SkillBase.SkillMode)Enum.Parse(typeof(SkillBase.SkillMode), str_array[3], true);
		sb.timing = (SkillBase.SkillTiming)Enum.Parse(typeof(SkillBase.SkillTiming), str_array[4], true);
		sb.power = int.Parse(str_array[6]);
		sb.value = int.Parse(str_array[7]);
		sb.target = str_array[8];
		sb.count = int.Parse(str_array[9]);
		sb.dominion = int.Parse(str_array[10]);
		sb.index = int.Parse(str_array[11]);
		sb.execActive = bool.Parse(str_array[12]);
	}

	public void AddSkillsStrDic(int idx, string str)
	{
		// Nothing is added when the key is absent, including NONINDEX for a missing attacker.
		if(UserDataSet.skillsStrDic.ContainsKey(idx))
		{
			UserDataSet.skillsStrDic[idx].Add(str);
		}
	}

	//カード・ｽｷﾙデータの更新
	public void SetDataObject(SkillBase o)
	{
		SkillBaseToSBStr(o);
    	AddSkillsStrDic(o.from != null ? o.from.index : DataSetDef.NONINDEX,  sb_Str);
	}

	public string ExchangeStr(ENUM_Locate startLocate, ENUM_Locate changeLocate, string changeStr)
	{
		// The result is both returned and stored in sb_Str.
		return sb_Str = sb_Str.NTInsertCountIndexOf(SEPARATOR_STR, (int)startLocate, (int)changeLocate, changeStr);
	}

}
}
