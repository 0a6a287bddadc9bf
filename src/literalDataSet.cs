/*
 * Holds fixed game data and a serializable set of user control state. The first class has an
 * obsolete difficulty enum and per-screen lists of help image names. The second groups flags, a
 * debug level, a map of default scene names, log settings and a dialog queue. Its constructor
 * assigns all five fields, so a newly built instance has none left null.
 */
using System;
using System.Collections.Generic;

//命名の約束事は以下を参照
//http://msdn.microsoft.com/ja-jp/library/xzf533w0.aspx
public class literalDataSet
{
    /// <summary>
    /// Marked obsolete, so any code that still uses this enum gets a compiler warning.
    /// </summary>
    [System.Obsolete]
    public enum DifficultyType
    {
        /// <summary>
        /// Values start at 1, so default(DifficultyType), which is 0, matches no named member.
        /// </summary>
        Easy = 1,
        Normal = 2,
        Hard = 3,
        VeryHard = 4,
        Crazy =5
    };

    /// <summary>
    /// Each element packs one screen's help image names into a single comma-separated string;
    /// splitting the shop entry on ',' yields three names.
    /// </summary>
    public static readonly string[] HelpImages =
    {
        //戦闘前
        "help_keyBoard_adv,help_keyPad_adv",
        //戦闘中
        "help_08,help_08a,help_08b,help_08c,help_08d,help_08e,help_keyBoard_btl",
        //ダンジョン
        "help_07,help_keyBoard_dungeon,help_keyPad_dungeon",
        //メニュー
        "help_keyBoard_menu,help_keyPad_menu",
        //ミッション
        "help_keyBoard_mission,help_keyPad_mission",
        //ショップ
        "help_05,help_keyBoard_shop,help_keyPad_shop",
        //おしゃべり
        "help_04,help_04a,help_keyBoard_call,help_keyPad_call",
        //みんな編成
        "help_02,help_keyBoard_goddess,help_keyPad_goddess",
        //女神の詰所
        "help_01,help_01a,help_01b,help_01c,help_keyBoard_barracks,help_keyPad_barracks",
        //ドロップ
        "help_03,help_03a,help_03b,help_keyBoard_egg,help_keyPad_egg",
        //スキル
        "help_06,help_keyBoard_study,help_keyPad_study",
        //データ復元
        "help_keyBoard_data,help_keyPad_data"
    };
}   // class literalDataSet


// <summary>
// ゲーム操作を規定等に関するデータ群
// 尚初期設定位置変更禁止
// </summary>
[System.Runtime.Serialization.DataContract]
public class UserControlDataSet
{
    //ゲーム流れ上のフラグ
    [System.Runtime.Serialization.DataMember]public DataFlagSet Flg;
    //デバッグレベル
    //初期値　0
    [System.Runtime.Serialization.DataMember]public int debugLevel;

    //デフォルト画面設定
    //キーに対してデフォルトのシーン名が登録されている
    [System.Runtime.Serialization.DataMember]public Dictionary<string, string> defaultScreenSet;

    //ログファイル設定
    [System.Runtime.Serialization.DataMember]public ActiveLogControl activeLogControl;

    //会話コンテキスト管理
    [System.Runtime.Serialization.DataMember]public InformationCutinQueueDataQueue DialogQueue;

    //////////////////////////////////////////////////////////////////////////////////////////////
    // UserControlDataSet::UserControlDataSet
    //////////////////////////////////////////////////////////////////////////////////////////////
    public UserControlDataSet()
    {
        debugLevel = 0;
        Flg = new DataFlagSet();
        // Starts empty, so indexing by a key that was never registered throws
        // KeyNotFoundException.
        defaultScreenSet = new Dictionary<string, string>();
        activeLogControl = new ActiveLogControl();
        DialogQueue = new InformationCutinQueueDataQueue();
    }
}
