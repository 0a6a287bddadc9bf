/*
 * Draws one save slot button from a save entry: slot label, title, save date, play time,
 * screenshot, stage, turn, day and week icons, clear count and difficulty. SetData is the entry
 * point that fills it. An empty slot falls back to the placeholder state from DataDrawInit, with
 * the details panel, date and time hidden. The decoded screenshot texture is kept in a field so
 * the next call can destroy it before replacing it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using CoreSystem.Expander;
using Path = System.IO.Path;
using Newtonsoft.Json;
using CoreSystem_ = CoreSystem;

public class SaveloadButtonHandler: StatusHandlerBase {
  [SerializeField,SetComponent("TextIndex")]
  CoreSystem.Expander.ValueControl _TextIndex;
  [SerializeField,SetComponent("TextTitle")]
  CoreSystem.Expander.ValueControl _TextTitle;
  [SerializeField,SetComponent("TextDate")]
  CoreSystem.Expander.ValueControl _TextDate;
  [SerializeField,SetComponent("TextTime")]
  CoreSystem.Expander.ValueControl _TextTime;
  [SerializeField,SetComponent("NewImage")]
  Image _NewImage;
  [SerializeField,SetComponent("RawImage")]
  RawImage _SnapImage;
  [SerializeField,SetComponent("DeleteButton")]
  GameObject _DeleteButton;
  [SerializeField,SetComponent("panel/Stage")]
  CoreSystem.Expander.ValueControl _Stage;
  [SerializeField,SetComponent("panel/Turn")]
  CoreSystem.Expander.ValueControl _Turn;
  [SerializeField,SetComponent("panel/Turn/day")]
  Image _Day;
  [SerializeField,SetComponent("panel/Turn/week")]
  Image _week;
  /// <summary>
  /// Sprite tables indexed by the saved day and week values.
  /// </summary>
  [SerializeField]
  DayWeekImageObject _dayweeks;
  [SerializeField,SetComponent("panel/Clear")]
  CoreSystem.Expander.ValueControl _Clear;
  [SerializeField,SetComponent("panel/Def")]
  CoreSystem.Expander.ValueControl _Def;
  [SerializeField,SetComponent("panel")]
  GameObject _panel;
  int m_number;
  /// <summary>
  /// Texture decoded from the last screenshot bytes, kept so it can be destroyed before a new one
  /// replaces it.
  /// </summary>
  Texture2D m_snapTexture;
  void Awake() {
  }
  public void Hide() {
	}
  public void DataDrawInit(int n) {
    // Slot 0 is labelled as quick save on two lines; other slots show their number, for example
    // "No. 23".
    _TextIndex.text = (n==0)? "Quick\nSave": string.Format("No. {0}", n);
    _TextTitle.color = Color.gray;
    _TextTitle.text = "セーブデータがありません";
    _NewImage.enabled = false;
    _SnapImage.color = Color.black;
    _SnapImage.texture = null;
  }
	/// <summary>
	/// Expects obj[0] as the int slot number, obj[1] as a GameDatas.SaveLoadAttach or null for an
	/// empty slot, obj[2] as the new flag and obj[3] as the SaveLoadControl.ModeType. A missing
	/// entry or a value of another type makes the casts throw.
	/// </summary>
	public override void SetData(params object[] obj) {
		m_number = (int)obj[0];
		GameDatas.SaveLoadAttach h_datas = (GameDatas.SaveLoadAttach)obj[1];
		bool isNew = (bool)obj[2];
		SaveLoadControl.ModeType h_mode = (SaveLoadControl.ModeType)obj[3];
		bool h_deleteButtonActive = false;
		if(h_datas == null) {
			DataDrawInit(m_number);
			switch(h_mode) {
			case SaveLoadControl.ModeType.Load:
				/*-- ロード --*/
				break;
			case SaveLoadControl.ModeType.Save:
				/*-- セーブ --*/
				break;
			}
			_panel.SetActive(false);
			_TextDate.gameObject.SetActive(false);
			_TextTime.gameObject.SetActive(false);
		}
		else {
			UserSavedataAttach datas = (UserSavedataAttach)h_datas.datas;
			DataFlagSetBf values = datas.values;
			_TextIndex.text = (m_number==0)? "Quick\nSave": string.Format("No. {0}", m_number);
			_TextDate.text = string.Format("{0}", datas.saveTime);
			_TextDate.gameObject.SetActive(true);
			TimeSpan ts = new TimeSpan(datas.playTime);
			// Hours include whole days, so 1 day and 3 hours shows as 27:mm:ss.
			_TextTime.text = string.Format("{0}:{1:00}:{2:00}", (ts.Days*24+ts.Hours), ts.Minutes, ts.Seconds);
			_TextTime.gameObject.SetActive(true);
			_TextTitle.color = Color.white;
			_TextTitle.text = string.Format("{0}", datas.name);
			_NewImage.enabled = isNew;
			if(h_datas.image != null && h_datas.image.Length > 0) {
				// Textures created at runtime are not reclaimed by garbage collection, so the
				// previous one is destroyed before a new one takes its place.
				if(m_snapTexture != null) {
					UnityEngine.Object.Destroy(m_snapTexture);
				}
				// The 0 by 0 size is only a starting point; LoadImage resizes the texture to the
				// decoded image.
				Texture2D h_texture = new Texture2D(0,0, TextureFormat.RGB24, false);	// TextureFormat.ARGB32, TextureFormat.RGB24
				m_snapTexture = h_texture;
	  			h_texture.LoadImage(h_datas.image);
	  			h_texture.Apply();
				_SnapImage.texture = h_texture;
				_SnapImage.color = Color.white;
			}
			else {
				_SnapImage.texture = null;
				_SnapImage.color = Color.black;
			}
			// The progress value packs stage and mission: the stage is progress/10 and the mission
			// index is progress%10, so 47 gives stage 4, mission 7.
			int progress = (int)Mathf.Floor((float)values.GetValue<int>("progress", 0) / 10);
			int missionIndex = values.GetValue<int>("progress", 0) % 10;
			_Stage.value1 = progress;
			_Stage.min1 = missionIndex;
			_Turn.value1 = values.GetValue<int>("turn", 0);
			// The saved day and week values are used directly as array indexes, so a value outside
			// the sprite arrays throws.
			_Day.sprite = _dayweeks.day[values.GetValue<int>("day", 0)];
			_week.sprite = _dayweeks.week[values.GetValue<int>("week", 0)];
			_Clear.value1 = values.GetValue<int>("clear", 0);
				_Def.text = values.GetValue<string>("difficulty", string.Empty);
			// A positive difficulty2 appends a star and its number; for example, 3 appends ★3 to
			// the difficulty text.
			if(values.GetValue<int>("difficulty2", 0) > 0) {
				_Def.text += string.Format("★{0}", values.GetValue<int>("difficulty2", 0));
			}
			h_deleteButtonActive = true;
			_panel.SetActive(true);
		}
		// This prefab may have no delete button; when present, it is shown only for a filled slot.
		if(_DeleteButton != null) {
			_DeleteButton.SetActive(h_deleteButtonActive);
		}
	}
  
}
