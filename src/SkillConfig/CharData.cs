namespace SkillConfig
{
	/// <summary>
	/// キャラクター区分
	/// </summary>
	public class CharData
	{
		/// <summary>
		/// 種族・属性（DataSetDef.ENUM_TRIBE / STR_TRIBE と同じ並び）
		/// </summary>
		public enum TRIBE
		{
			Man,			// 男
			Woman,			// 女
			Human,			// 人
			Devil,			// 魔
			Gods,			// 神
			Beast,			// 獣
			Trees,			// 樹
			Sea,			// 海
			Machine,		// 器
			Dragon,			// 竜
			Corpse,			// 死
			Insect,			// 蟲
			Fireballs,		// 炎
			Thunderballs,	// 雷
			Iceballs,		// 氷
			Poison,			// 毒
			Flight,			// 飛
			Cavally,		// 騎
			Night,			// 夜
			Magic,			// 超
		}
	}
}
