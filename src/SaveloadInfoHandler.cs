/*
 * Shows the detail panel for one save slot: label, date, play time, title, memo, screenshot, stage
 * and mission, turn with day and week icons, clear count, difficulty, four resources, three more
 * counters and a mission name. SetData fills it from a GameDatas.SaveLoadAttach, while a null
 * entry shows placeholder text and hides the details panel. SaveLoadView calls it with a slot and
 * its entry, or with 0 and null to clear it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using Path = System.IO.Path;
using Newtonsoft.Json;
using CoreSystem_ = CoreSystem;

public class SaveloadInfoHandler: StatusHandlerBase {
	[SerializeField,SetComponent("TextIndex")]
	CoreSystem.Expander.ValueControl _TextIndex;
	[SerializeField,SetComponent("TextDate")]
	CoreSystem.Expander.ValueControl _TextDate;
	[SerializeField,SetComponent("TextTime")]
	CoreSystem.Expander.ValueControl _TextTime;
	[SerializeField,SetComponent("TextTitle")]
	CoreSystem.Expander.ValueControl _TextTitle;
	[SerializeField,SetComponent("panel/TextMemo")]
	CoreSystem.Expander.ValueControl _TextMemo;
	[SerializeField,SetComponent("panel/SnapImage")]
	RawImage _SnapImage;
	[SerializeField,SetComponent("panel/Stage")]
	CoreSystem.Expander.ValueControl _Stage;
	[SerializeField,SetComponent("panel/Turn")]
	CoreSystem.Expander.ValueControl _Turn;
	[SerializeField,SetComponent("panel/Turn/day")]
	Image _Day;
	[SerializeField,SetComponent("panel/Turn/week")]
	Image _week;
	[SerializeField]
	DayWeekImageObject _dayweeks;
	[SerializeField,SetComponent("panel/Clear")]
	CoreSystem.Expander.ValueControl _Clear;
	[SerializeField,SetComponent("panel/Def")]
	CoreSystem.Expander.ValueControl _Def;
	/// <summary>
	/// Four resource counters, filled in order from the keys resource0 to resource3.
	/// </summary>
	[SerializeField, SetComponent("panel/resource{0}", 4)]
	CoreSystem.Expander.ValueControl[] _resource;
	[SerializeField,SetComponent("panel/law")]
	CoreSystem.Expander.ValueControl _law;
	[SerializeField,SetComponent("panel/chaos")]
	CoreSystem.Expander.ValueControl _chaos;
	[SerializeField,SetComponent("panel/ruin")]
	CoreSystem.Expander.ValueControl _ruin;
	[SerializeField,SetComponent("panel/missionText")]
	CoreSystem.Expander.ValueControl _missionText;
	[SerializeField,SetComponent("panel")]
	GameObject _panel;
	int _number;
	/// <summary>
	/// Texture decoded from the screenshot bytes of the shown save; it is destroyed before being
	/// replaced.
	/// </summary>
	Texture2D _snapTexture;

	public void Hide() {
	}

	/// <summary>
	/// Reads obj[0] as the int slot number, obj[1] as the save entry or null, and obj[2] as a bool;
	/// the casts throw on values of other types.
	/// </summary>
	public override void SetData(params object[] obj) {
		_number = (int)obj[0];
		GameDatas.SaveLoadAttach h_datas = (GameDatas.SaveLoadAttach)obj[1];
		bool isNew = (bool)obj[2];

		// Unlike the slot button, the quick-save label here stays on one line.
		_TextIndex.text = (_number==0)? "Quick Save": string.Format("No. {0}", _number);
		// For an empty slot, only the date, time, memo, title, image and stage are reset before
		// the details panel is hidden and the method returns.
		if( h_datas == null ) {
			_TextDate.text = "----/--/-- --:--:--";
			_TextTime.text = "-:--:--";
			_TextMemo.text = string.Empty;
			_TextTitle.text = "セーブデータがありません";
			_SnapImage.color = Color.black;
			_SnapImage.texture = null;
			_Stage.value1 = 0;
			_Stage.min1 = 0;
			_panel.SetActive(false);
			return;
		}

		UserSavedataAttach datas = (UserSavedataAttach)h_datas.datas;
		DataFlagSetBf values = datas.values;
		_TextDate.text = string.Format(
			"{0}"
		,	datas.saveTime
		);

		// Hours include whole days, so 1 day, 3 hours and 4 minutes shows as 27:04:00.
		TimeSpan ts = new TimeSpan(datas.playTime);
		_TextTime.text = string.Format(
			"{0}:{1:00}:{2:00}"
		,	(ts.Days*24+ts.Hours), ts.Minutes, ts.Seconds
		);
		_TextTitle.text = string.Format("{0}", datas.name);

		_Stage.value1 = values.GetValue<int>("missionClear", 0) + 1;
		_Turn.value1 = values.GetValue<int>("turn", 0);
		// The day and week values are array indexes, so a value outside the sprite arrays throws.
		_Day.sprite = _dayweeks.day[values.GetValue<int>("day", 0)];
		_week.sprite = _dayweeks.week[values.GetValue<int>("week", 0)];
		_Clear.value1 = values.GetValue<int>("clear", 0);
		_Def.text = values.GetValue<string>("difficulty", string.Empty);
		if(values.GetValue<int>("difficulty2", 0) > 0) {
			_Def.text += string.Format("★{0}", values.GetValue<int>("difficulty2", 0));
		}
		_resource[0].value1 = values.GetValue<int>("resource0", 0);
		_resource[1].value1 = values.GetValue<int>("resource1", 0);
		_resource[2].value1 = values.GetValue<int>("resource2", 0);
		_resource[3].value1 = values.GetValue<int>("resource3", 0);
		_law.value1 = values.GetValue<int>("law", 0);
		_chaos.value1 = values.GetValue<int>("chaos", 0);
		// The ruin counter reads the "ambition" key.
		_ruin.value1 = values.GetValue<int>("ambition", 0);
		_missionText.text = values.GetValue<string>("name", string.Empty);

		_TextMemo.text = values.GetValue<string>("comment", string.Empty);
		// The progress value packs stage and mission index; for example, 47 gives stage 4 and
		// mission index 7.
		int progress = (int)Mathf.Floor((float)values.GetValue<int>("progress", 0) / 10);
		int missionIndex = values.GetValue<int>("progress", 0) % 10;
		_Stage.value1 = progress;
		_Stage.min1 = missionIndex;
		if(h_datas.image != null && h_datas.image.Length > 0) {
			// Textures created at runtime are not reclaimed by garbage collection, so the previous
			// one is destroyed before it is replaced.
			if(_snapTexture != null) {
				UnityEngine.Object.Destroy(_snapTexture);
			}
			// The 0 by 0 size is only a starting point; LoadImage resizes the texture to the
			// decoded image.
			Texture2D h_texture = new Texture2D(0,0, TextureFormat.RGB24, false);	// TextureFormat.ARGB32, TextureFormat.RGB24
			_snapTexture = h_texture;
  			h_texture.LoadImage(h_datas.image);
  			h_texture.Apply();
			_SnapImage.texture = h_texture;
			_SnapImage.color = Color.white;
		}
		else {
			_SnapImage.texture = null;
			_SnapImage.color = Color.black;
		}

		_panel.SetActive(true);
	}
}
