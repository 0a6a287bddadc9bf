/*
 * Gives skill code named int values taken from DataSetDef enums, so SkillExecL2, L3 and L4 compare
 * plain ints.
 */
namespace SkillConfig {
public abstract partial class SkillBase
{
	/// <summary>
	/// 属性活性（SkillExecL3）の対象加護　DataSetDef.ENUM_DIVINE と同じ値
	/// </summary>
	public static class CHR_ADD
	{
		/// <summary>
		/// Each constant is the enum member's underlying value, so it follows any renumbering of
		/// ENUM_DIVINE.
		/// </summary>
		public const int 火 = (int)DataSetDef.ENUM_DIVINE.火;
		public const int 水 = (int)DataSetDef.ENUM_DIVINE.水;
		public const int 風 = (int)DataSetDef.ENUM_DIVINE.風;
		public const int 土 = (int)DataSetDef.ENUM_DIVINE.土;
		public const int 光 = (int)DataSetDef.ENUM_DIVINE.光;
		public const int 闇 = (int)DataSetDef.ENUM_DIVINE.闇;
	}

	/// <summary>
	/// 布陣（SkillExecL2）で強化するステータス　DataSetDef.ENUM_STATUS と同じ並び
	/// </summary>
	public static class L2ADD_FORMATION
	{
		public const int 攻撃布陣 = (int)DataSetDef.ENUM_STATUS.攻撃;
		public const int 防御布陣 = (int)DataSetDef.ENUM_STATUS.防御;
		public const int 速度布陣 = (int)DataSetDef.ENUM_STATUS.速度;
		public const int 知力布陣 = (int)DataSetDef.ENUM_STATUS.知力;
	}

	/// <summary>
	/// 転化（SkillExecL4）で上乗せするステータス　DataSetDef.ENUM_STATUS と同じ並び
	/// </summary>
	public static class L4UP_STATUS
	{
		/// <summary>
		/// These share their values with L2ADD_FORMATION; for example, 攻勢転化 equals 攻撃布陣.
		/// </summary>
		public const int 攻勢転化 = (int)DataSetDef.ENUM_STATUS.攻撃;
		public const int 守勢転化 = (int)DataSetDef.ENUM_STATUS.防御;
		public const int 速勢転化 = (int)DataSetDef.ENUM_STATUS.速度;
		public const int 知勢転化 = (int)DataSetDef.ENUM_STATUS.知力;
	}
}
}
