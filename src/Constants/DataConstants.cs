/*
 * Holds fixed game data as constants and static lookup tables: route ids, flag key strings,
 * per-stage medal values, scenario swap and follow-on maps, one-letter unit codes, and per-chapter
 * and per-stage unit id lists. Nothing is computed here. The tables are built once by static
 * initializers and read by other code, so changing a string value changes which flag or scenario
 * id it matches. The tables cross-reference one another. Every id in HEROINE_DATA_DEUS appears
 * exactly once as a BONUS_DEUS value, and BONUS_DEUS adds only m1057, under stage x08. Edits to
 * one table usually need matching edits to the others.
 */
using UnityEngine;
using System.Collections.Generic;

using NCalc;

namespace Constants
{
	public class DataConstants
	{
		/// <summary>
		/// The two route ids use the same digits in opposite order and are held as strings, not
		/// numbers.
		/// </summary>
		public const string	ROUTE_45									= "45";
		public const string	ROUTE_54									= "54";

		/// <summary>
		/// The trailing semicolon is part of the value, so any comparison or concatenation with
		/// this constant includes that character.
		/// </summary>
		public const               string SAVE_TAG_CONTROL = "saveTagControl;";


		public const int jointLevelPlus     = 7;
        /// <summary>
        /// Each constant's string value is what gets matched, not its name; for example
        /// OPEN_INDIV_SCENARIO holds "openIndeviScenario".
        /// </summary>
        public static class FlgKey
        {
            /// <summary>
            /// The SYS_ keys pair one to one with the unprefixed clear keys below; each value is
            /// the same word with "sys" prepended and its first letter capitalized.
            /// </summary>
            public const               string          SYS_CLEAR_LAW                               = "sysClearLaw";
            public const               string          SYS_CLEAR_CHAOS                             = "sysClearChaos";
            public const               string          SYS_CLEAR_TRUE                              = "sysClearTrue";
            public const               string          SYS_CLEAR_MAX_DIFF                          = "sysClearMaxDiff";
            public const               string          SYS_CLEAR_MAX_BERSERK                       = "sysClearMaxBerserk";

            /// <summary>
            /// SetBgmClass.SetMenuBgms reads _Flg with this same literal written out directly, so
            /// changing the value here would not change that lookup.
            /// </summary>
            public const               string          LAST_MAIN_SCENARIO                          = "lastMainScenario";
            public const               string          CLEAR_LAW                                   = "clearLaw";
            public const               string          CLEAR_CHAOS                                 = "clearChaos";
            public const               string          CLEAR_TRUE                                  = "clearTrue";
            public const               string          CLEAR_MAX_DIFF                              = "clearMaxDiff";
            public const               string          CLEAR_MAX_BERSERK                           = "clearMaxBerserk";
            public const               string          OPEN_INDIV_SCENARIO                         = "openIndeviScenario";
            public const               string          SELECT_ROUTE                                = "selectRoute";
            public const               string          UNIT_UNCHANGING                             = "unitUnchanging";

            public const               string          FREE_BATTLE_LEVEL_PLUS                      = "fb_LvPlus";

            public const               string          PLUS_ENEMY_LEVEL                            = "plusEnemyLevel";

            public const               string          NEW_ARMY_MODE                               = "newArmyMode";

            public const               string          DISP_HOWTO                                  = "DispHowto";
        }

		/// <summary>
		/// Maps each stage id from E15-01 to E15-41 to four integers. In every entry the third
		/// value equals the larger of the first two, for example E15-14 {1, 2, 2} and E15-26 {45,
		/// 30, 45}. The first eleven stages are all zero, and only the last three have a non-zero
		/// fourth value (1, 3, 4).
		/// </summary>
		public static readonly Dictionary<string, int[]>	MEDAL_CONDITIONS	= new Dictionary<string, int[]>( ) {
			{ "E15-01", new int[] { 0, 0, 0, 0 } },
			{ "E15-02", new int[] { 0, 0, 0, 0 } },
			{ "E15-03", new int[] { 0, 0, 0, 0 } },
			{ "E15-04", new int[] { 0, 0, 0, 0 } },
			{ "E15-05", new int[] { 0, 0, 0, 0 } },
			{ "E15-06", new int[] { 0, 0, 0, 0 } },
			{ "E15-07", new int[] { 0, 0, 0, 0 } },
			{ "E15-08", new int[] { 0, 0, 0, 0 } },
			{ "E15-09", new int[] { 0, 0, 0, 0 } },
			{ "E15-10", new int[] { 0, 0, 0, 0 } },
			{ "E15-11", new int[] { 0, 0, 0, 0 } },
			{ "E15-12", new int[] { 2, 1, 2, 0 } },
			{ "E15-13", new int[] { 5, 3, 5, 0 } },
			{ "E15-14", new int[] { 1, 2, 2, 0 } },
			{ "E15-15", new int[] { 3, 5, 5, 0 } },
			{ "E15-16", new int[] { 6, 6, 6, 0 } },
			{ "E15-17", new int[] { 12, 9, 12, 0 } },
			{ "E15-18", new int[] { 9, 12, 12, 0 } },
			{ "E15-19", new int[] { 18, 12, 18, 0 } },
			{ "E15-20", new int[] { 20, 20, 20, 0 } },
			{ "E15-21", new int[] { 12, 18, 18, 0 } },
			{ "E15-22", new int[] { 24, 24, 24, 0 } },
			{ "E15-23", new int[] { 36, 24, 36, 0 } },
			{ "E15-24", new int[] { 24, 36, 36, 0 } },
			{ "E15-25", new int[] { 30, 45, 45, 0 } },
			{ "E15-26", new int[] { 45, 30, 45, 0 } },
			{ "E15-27", new int[] { 55, 37, 55, 0 } },
			{ "E15-28", new int[] { 37, 55, 55, 0 } },
			{ "E15-29", new int[] { 50, 50, 50, 0 } },
			{ "E15-30", new int[] { 60, 60, 60, 0 } },
			{ "E15-31", new int[] { 75, 55, 75, 0 } },
			{ "E15-32", new int[] { 55, 75, 75, 0 } },
			{ "E15-33", new int[] { 80, 80, 80, 0 } },
			{ "E15-34", new int[] { 85, 85, 85, 0 } },
			{ "E15-35", new int[] { 90, 110, 110, 0 } },
			{ "E15-36", new int[] { 110, 90, 110, 0 } },
			{ "E15-37", new int[] { 115, 115, 115, 0 } },
			{ "E15-38", new int[] { 120, 120, 120, 0 } },
			{ "E15-39", new int[] { 130, 130, 130, 1 } },
			{ "E15-40", new int[] { 140, 140, 140, 3 } },
			{ "E15-41", new int[] { 150, 150, 150, 4 } }
		};

		/// <summary>
		/// Six values in strictly ascending order, starting at 0.
		/// </summary>
		public static readonly int[]	SPAWN_BORDER	= new int[] { 0, 1, 5, 15, 20, 25 };
		/// <summary>
		/// Swaps each of five s4xx scenario ids with its s5xx counterpart in both directions, so a
		/// second lookup returns the starting id, for example s405 to s503a and back to s405. Both
		/// entries of a pair must be edited together or the round trip breaks.
		/// </summary>
		public static readonly Dictionary<string, string> SCENARIO_CHANGE_4_5
			= new Dictionary<string, string>()
		{
			{ "s402", "s502" },
			{ "s405", "s503a" },
			{ "s406a", "s504a" },
			{ "s407b", "s505a" },
			{ "s410", "s506a" },

			{ "s502", "s402" },
			{ "s503a", "s405" },
			{ "s504a", "s406a" },
			{ "s505a", "s407b" },
			{ "s506a", "s410" },
		};

		/// <summary>
		/// Codes must stay unique across the class, including the variant codes below.
		/// </summary>
		public static class UnitData {
			public const string ZAHAK		= "v";
			public const string TIA			= "a";
			public const string LEVIA		= "b";
			public const string ASTA		= "c";
			public const string MUMUL		= "d";
			public const string PIASA		= "e";
			public const string YAMATA		= "f";
			public const string VOUIVRE		= "g";
			public const string FAFNEL		= "h";
			public const string EDEN		= "i";
			public const string TYPHON		= "j";
			public const string VADJET		= "k";
			public const string MERCURIA	= "l";
			public const string AIN			= "m";
			public const string GASHELL		= "n";
			public const string VRITRAH		= "o";
			public const string IRUDANAF	= "p";
			public const string AIR			= "q";
            public const string MIZUCHI     = "r";
            public const string MERETSEGER  = "s";
            public const string ELLE        = "u";

			/// <summary>
			/// The variant codes append a digit to the base letter, as v1 and v2 do for v.
			/// </summary>
			public const string ZAHAK_AWAKE		= "v1";
			public const string ZAHAK_DEMON		= "v2";
			public const string TIA_AWAKE		= "a1";
			public const string TIA_EVIL		= "a2";
			/// <summary>
			/// This is the only variant with a letter of its own rather than a suffixed base
			/// letter; t is not used by any base code above.
			/// </summary>
			public const string VOUIVRE_MELUSINE= "t";
			public const string MUMUL_EVIL		= "d2";
		}

		/// <summary>
		/// Maps a scenario id to a following one. Both ids of each SCENARIO_CHANGE_4_5 pair map to
		/// the same target, as s402 and s502 both do to s551. Following values as keys stops after
		/// at most five steps, at s501 or s613hh, neither of which is a key. The longest chain is
		/// s411, s509, s603, s607, s609, s613hh.
		/// </summary>
		public static readonly Dictionary<string, string>	SCENARIO_CHANGE_UNIT_ADD_CHAP5	= new Dictionary<string, string>() {
			{ "s502", "s551" },			{ "s503a", "s556" },			{ "s504a", "s601" },		{ "s505a", "s501" },
			{ "s506a", "s603" },		{ "s411", "s509" },				{ "s402", "s551" },			{ "s405", "s556" },
			{ "s406a", "s601" },		{ "s407b", "s501" },			{ "s410", "s603" },			{ "s509", "s603" },
			{ "s551", "s604" },			{ "s556", "s604" },				{ "s601", "s607" },			{ "s603", "s607" },
			{ "s604", "s609" },			{ "s607", "s609" },				{ "s609", "s613hh" }
		};
		
		// 章ごとの追加出現ユニット
		public static readonly Dictionary<int, List<string>> HEROINE_DATA_DEUS	= new Dictionary<int, List<string>>() {
			{ 1, new List<string>{ "m1053", "m1054", "m1071" } },
			{ 2, new List<string>{ "m1061", "m1062", "m1063", "m1064", "m1070" } },
			{ 3, new List<string>{ "m1059", "m1055", "m1056" } },
			{ 4, new List<string>{ "m1067", "m1068", "m1069", "m1065", "m1066" } },
			{ 5, new List<string>{ "m1060", "m1052", "m1051" } },
		};
		
		// ステージとボーナス
		public static readonly Dictionary<string, string>	BONUS_DEUS				= new Dictionary<string, string>() {
			{ "x11", "m1060" },
			{ "x21", "m1051" },
			{ "x22", "m1052" },
			{ "x23", "m1056" },
			{ "x31", "m1053" },
			{ "x32", "m1054" },
			{ "x33", "m1071" },
			{ "x41", "m1065" },
			{ "x42", "m1061" },
			{ "x43", "m1066" },
			{ "x51", "m1063" },
			{ "x52", "m1064" },
			{ "x53", "m1070" },
			{ "x61", "m1067" },
			{ "x62", "m1068" },
			{ "x63", "m1069" },
			{ "x71", "m1059" },
			{ "x72", "m1055" },
			{ "x73", "m1062" },
			{ "x08", "m1057" }
		};

		/// <summary>
		/// The private constructor blocks instantiation; every member is const or static and is
		/// reached through the class name.
		/// </summary>
		private DataConstants(){
			// プライベートなコンストラクタ
		}			
	}
}
