/*
 * Holds the header of one map for one difficulty: which base data file to load, the game mode, the
 * victory rule, the starting base, the enemy divisions, the scene and music names and the camera
 * bounds. Override lays a header for one difficulty over a base one and copies only the values
 * that are set in it. The scene and bgm getters keep two and four slots through SetList.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DataSet
{
	/// <summary>
	/// マップのヘッダー（LDMapBaseHeadDataSet の1行、難易度ごと）
	/// </summary>
	[DataContract]
	public class MapBaseHeadDataSet
	{
		[DataMember] private string			_file;			// 拠点データ（LDMapBaseDataSet）のファイル名
		[DataMember] private int			_difficulty;	// 適用する難易度
		[DataMember] private int			_mode;			// 0:通常 / 1:イベント戦（ターン進行なし）
		[DataMember] private int			_winCondition;	// 勝利条件 0:敵本拠地の制圧 / 1:勝利数
		[DataMember] private int			_winData;		// 勝利条件の値（勝利数）
		[DataMember] private int			_start;			// 開始拠点ID
		[DataMember] private List<string>	_enemys;		// 配置する敵師団ID
		[DataMember] private List<string>	_scene;			// 地形シーン（昼 / 夜）
		[DataMember] private List<string>	_bgm;			// BGM（昼 / 夜 / 敵ターン昼 / 敵ターン夜）
		[DataMember] private float			_posX0;			// カメラ移動範囲
		[DataMember] private float			_posX1;
		[DataMember] private float			_posY0;
		[DataMember] private float			_posY1;
		[DataMember] private float			_hight;			// カメラの高さ上限

		public MapBaseHeadDataSet()
		{
			_file			= DataSetDef.NULL;
			_difficulty		= 0;
			_mode			= 0;
			_winCondition	= 0;
			_winData		= 0;
			_start			= DataSetDef.NONINDEX;
			_enemys			= new List<string>();
			// Sets up two scene slots and four BGM slots, and Override walks them by index, so
			// slot order matters.
			_scene			= DataSetDef.SetInitialize<string>(2, DataSetDef.NULL);
			_bgm			= DataSetDef.SetInitialize<string>(4, DataSetDef.NULL);
			_posX0 = _posX1 = _posY0 = _posY1 = _hight = 0f;
		}

		[IgnoreDataMember] public string		file			{ get { return _file ?? (_file = DataSetDef.NULL); } set { _file = value; } }
		[IgnoreDataMember] public int			difficulty		{ get { return _difficulty; } set { _difficulty = value; } }
		[IgnoreDataMember] public int			mode			{ get { return _mode; } set { _mode = value; } }
		[IgnoreDataMember] public int			winCondition	{ get { return _winCondition; } set { _winCondition = value; } }
		[IgnoreDataMember] public int			winData			{ get { return _winData; } set { _winData = value; } }
		[IgnoreDataMember] public int			start			{ get { return _start; } set { _start = value; } }
		[IgnoreDataMember] public List<string>	enemys			{ get { return _enemys ?? (_enemys = new List<string>()); } set { _enemys = value; } }
		[IgnoreDataMember] public List<string>	scene			{ get { return _scene = DataSetDef.SetList<string>(_scene, 2, DataSetDef.NULL); } set { _scene = value; } }
		[IgnoreDataMember] public List<string>	bgm				{ get { return _bgm = DataSetDef.SetList<string>(_bgm, 4, DataSetDef.NULL); } set { _bgm = value; } }
		[IgnoreDataMember] public float			posX0			{ get { return _posX0; } set { _posX0 = value; } }
		[IgnoreDataMember] public float			posX1			{ get { return _posX1; } set { _posX1 = value; } }
		[IgnoreDataMember] public float			posY0			{ get { return _posY0; } set { _posY0 = value; } }
		[IgnoreDataMember] public float			posY1			{ get { return _posY1; } set { _posY1 = value; } }
		[IgnoreDataMember] public float			hight			{ get { return _hight; } set { _hight = value; } }

		/// <summary>
		/// 適用する難易度のヘッダーで上書き（空文字・空リストは上書きしない）
		/// </summary>
		public void Override(MapBaseHeadDataSet d)
		{
			// d must not be null. The camera bounds and height are not copied, so they keep the
			// values of the row being overridden.
			if (!string.IsNullOrEmpty(d._file)) _file = d._file;
			// These four are copied unconditionally, so an override row with mode 0 or winData 0
			// resets them.
			_difficulty		= d._difficulty;
			_mode			= d._mode;
			_winCondition	= d._winCondition;
			_winData		= d._winData;
			if (d._start > DataSetDef.NONINDEX) _start = d._start;
			// The enemy list is replaced as a whole by a new copy, never merged, and only when the
			// override has entries.
			if (d._enemys != null && d._enemys.Count > 0) _enemys = new List<string>(d._enemys);
			// Reads this side through the scene getter so that its own list is normalized first,
			// and stops at the shorter list; base {a, b} with override {"", x} becomes {a, x}.
			for (int i = 0; i < scene.Count && d._scene != null && i < d._scene.Count; i++)
			{
				if (!string.IsNullOrEmpty(d._scene[i])) _scene[i] = d._scene[i];
			}
			// bgm follows the same rule slot by slot: an empty or null entry keeps the base name.
			for (int i = 0; i < bgm.Count && d._bgm != null && i < d._bgm.Count; i++)
			{
				if (!string.IsNullOrEmpty(d._bgm[i])) _bgm[i] = d._bgm[i];
			}
		}
	}
}
