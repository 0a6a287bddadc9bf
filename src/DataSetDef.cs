/*
 * Holds the game's fixed data definitions in one static partial class. Enums name categories and
 * states, and parallel string lists give each enum member its display text or skill ID. Static
 * readonly bounds (MIN_, MAX_, INIT_, NON_) and slot counts are grouped by data region. Many lists
 * share index order with an enum, so a member's integer value indexes its string. Several bounds
 * are computed from list counts during type initialization, which runs these initializers in
 * textual order. Generic helpers at the end build, pad, copy, clamp and combine lists and arrays
 * and draw random integers; only Trial and TAGAILMENTNAME can be reassigned, though the readonly
 * List fields still allow their contents to change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// データセットにて使用する固定データの定義
/// </summary>
public partial class DataSetDef
{
    /// <summary>
    /// 天候属性
    /// </summary>
    public enum ENUM_WEEK
    {
        /// <summary>
        /// Order matches STR_WEEK, so a member's value (火 = 0 to 闇 = 5) indexes that list;
        /// ENUM_DIVINE and ENUM_EFFECT_ATTRIBUTE repeat these six names in the same order.
        /// </summary>
        火, 水, 風, 土, 光, 闇
    }
    /// <summary>
    /// 昼夜属性
    /// </summary>
    public enum ENUM_TIME
    {
        /// <summary>
        /// Values 昼 = 0 and 夜 = 1 index STR_TIME, and MIN_TIME and MAX_TIME bound the same range.
        /// </summary>
        昼, 夜
    }
    /// <summary>
    /// メニュー分類
    /// </summary>
    public enum ENUM_MENU_INDEX
    {
        /// <summary>
        /// Members are numbered 0 to 3 in listed order; reordering or inserting a member renumbers
        /// those after it, which changes what any stored integer maps to.
        /// </summary>
        作戦, 編成, 装備, 産卵
    }
    /// <summary>
    /// ユニットの種族
    /// </summary>
    public enum ENUM_TYPE
    {
        /// <summary>
        /// Thirteen members numbered 0 to 12 in the order of STR_UNITDATASET_TYPE, so the member
        /// value indexes that list, for example 竜族 = 7 gives the eighth string.
        /// </summary>
        亜人, 魔獣, 精霊, 妖怪, 悪魔, 不死, 造魔, 竜族, 蟲族, 人間, 神族, 混沌, 英雄
    }
    /// <summary>
    /// ユニットの種類
    /// </summary>
    public enum ENUM_UNITDATASET_CATEGORY
    {
        /// <summary>
        /// Values 0 to 2 index STR_UNITDATASET_CATEGORY and match MIN_UNITDATA_CATEGORY and
        /// MAX_UNITDATA_CATEGORY.
        /// </summary>
        武将兵, 人間兵, 魔族兵
    }
    /// <summary>
    /// ユニットの階級
    /// </summary>
    public enum ENUM_UNITDATASET_RANK
    {
        /// <summary>
        /// Nine ranks, G = 0 up to Z = 8, in the same order as STR_UNITDATASET_RANK and the
        /// per-rank values in LIST_UNITDATASET_RANK and LIST_UNITDATASET_GROWTHLEVEL; for example C
        /// = 4 pairs with 16 in the first table and 120 in the second.
        /// </summary>
        G, F, E, D, C, B, A, S, Z
    }
    /// <summary>
    /// ユニットの職業
    /// </summary>
    public enum ENUM_JOB
    {
        /// <summary>
        /// Seven jobs numbered 0 to 6 in the order of STR_UNITDATASET_JOBNAME and of the one-letter
        /// codes in STR_UNITDATASET_JOB, so ヒーラー = 6 pairs with the code "H".
        /// </summary>
        ブレイダー, ランサー, シューター, キャスター, ガーダー, デストロイヤー, ヒーラー
    }
    /// <summary>
    /// ユニットの維持費
    /// </summary>
    public enum ENUM_PAY
    {
        /// <summary>
        /// 無し = -1 sits outside the list range while the other members start at 0, so MIN_PAY is -1
        /// and MAX_PAY is 3; code that indexes STR_PAY with a member value has to handle -1 first.
        /// </summary>
        無し = -1, 食料, 魔力, 資材, 資金
    }
    /// <summary>
    /// ユニットの神格
    /// </summary>
    public enum ENUM_DIVINE
    {
        /// <summary>
        /// 無し = -1 leaves 火 = 0 through 闇 = 5 aligned with STR_DIVINE, which is assigned the
        /// STR_WEEK reference itself, so both names refer to one list object and a change through
        /// either is seen by both.
        /// </summary>
        無し = -1, 火, 水, 風, 土, 光, 闇
    }
    /// <summary>
    /// 属性区分
    /// </summary>
    public enum ENUM_TRIBE
    {
        /// <summary>
        /// Twenty tags numbered 0 to 19 in the order of STR_TRIBE; ENUM_SPECIAL and
        /// ENUM_GEOGRAPHDATASET_EFFECT start with the same twenty names in the same order, and
        /// STR_TRIBE_ALL is a one-element list whose single string joins all twenty tags in this
        /// order.
        /// </summary>
        男, 女, 人, 魔, 神, 獣, 樹, 海, 器, 竜, 死, 蟲, 炎, 雷, 氷, 毒, 飛, 騎, 夜, 超
    }
    /// <summary>
    /// 属性区分
    /// </summary>
    public enum ENUM_SPECIAL
    {
        /// <summary>
        /// Same first twenty members as ENUM_TRIBE plus 全 = 20 at the end, matching the 21 entries
        /// of STR_SPECIAL.
        /// </summary>
        男, 女, 人, 魔, 神, 獣, 樹, 海, 器, 竜, 死, 蟲, 炎, 雷, 氷, 毒, 飛, 騎, 夜, 超, 全
    }
    /// <summary>
    /// ユニットの隊列優先度
    /// </summary>
    public enum ENUM_UNITDATASET_POLICY
    {
        /// <summary>
        /// 無し = -1, then four policies 0 to 3 in STR_UNITDATASET_POLICY order, matching MIN_ and
        /// MAX_UNITDATASET_POLICY. LIST_UNITDATASET_POLICY_BONUS (3, 5, 4, 1) has one value per
        /// policy position, and the 16-entry LIST_UNITDATASET_POLICY_ATTACK and
        /// LIST_UNITDATASET_POLICY_DEFENCE tables are laid out as four rows of four with 1000 as
        /// the common value, so row r, column c is entry r × 4 + c.
        /// </summary>
        無し = -1, 進撃, 防備, 計略, 乱戦
    }
    /// <summary>
    /// ユニットのアライメント
    /// </summary>
    public enum ENUM_UNITDATASET_ALIGNMENT
    {
        /// <summary>
        /// 無し = -1, then four alignments 0 to 3 in STR_UNITDATASET_ALIGNMENT order;
        /// MIN_UNITDATASET_ALIGNMENT is -1, and LIST_UNITDATASET_ALIGNMENT_DEFENCE uses the same
        /// four-rows-of-four layout as the policy tables.
        /// </summary>
        無し = -1, 秩序, 混沌, 破滅, 自由
    }
    /// <summary>
    /// キャラクターシートエフェクトの表示位置種別
    /// </summary>
    public enum ENUM_UNITDATASET_EFFECTTYPE
    {
        /// <summary>
        /// Values 0 to 2 match MIN_UNITDATASET_EFFECTTYPE and MAX_UNITDATASET_EFFECTTYPE.
        /// </summary>
        通常表示, ターゲット単体表示, ユニットエリア中央単体表示
    }
    /// <summary>
    /// ユニットの規格
    /// </summary>
    public enum ENUM_UNITDATASET_SIZE
    {
        /// <summary>
        /// Values 0 and 1 match MIN_UNITDATASET_SIZE and MAX_UNITDATASET_SIZE.
        /// </summary>
        通常サイズ, 大サイズ
    }
    /// <summary>
    /// ユニット即時入手</summary>
    public enum ENUM_HEROINE_TYPE
    {
        初期加入, 共通加入, ロウのみ, カオスのみ, ボーナス加入
    }
    /// <summary>
    /// ユニットの状態</summary>
    public enum ENUM_HEROINE_STATUS
    {
        善, 悪, 覚醒
    }
    /// <summary>
    /// ユニットの母体
    /// </summary>
    public enum ENUM_UNITDATASET_MOTHER
    {
        /// <summary>
        /// Only 一般雇用 = -1 is named; MIN_UNITDATASET_MOTHER is also -1 and MAX_UNITDATASET_MOTHER
        /// allows values up to 99 that have no member name.
        /// </summary>
        一般雇用 = -1
    }
    /// <summary>
    /// 勢力識別子
    /// </summary>
    public enum ENUM_DOMINION
    {
        /// <summary>
        /// Only marker values are named: -1 unaffiliated, 0 the player side (PLYER_DOMINION), 1 the
        /// first enemy value and 99 the last. MIN_DOMINION and MAX_DOMINION give the same -1 to 99
        /// range, so 2 to 98 are valid but unnamed.
        /// </summary>
        未所属中立 = -1
        , 自軍勢力 = 0
        , 敵軍勢力 = 1
        , 敵軍勢力最大 = 99
    }
    /// <summary>
    /// 師団ロール
    /// </summary>
    public enum ENUM_DIVISIONDATASET_ROLE
    {
        /// <summary>
        /// Values 0 to 2 in STR_DIVISIONDATASET_ROLE order, matching MIN_DIVISIONDATASET_ROLE and
        /// MAX_DIVISIONDATASET_ROLE.
        /// </summary>
        攻撃, 防衛, 支援
    }
    /// <summary>
    /// 師団ユニット使用抽選ルール
    /// </summary>
    public enum ENUM_DIVISIONDATASET_USESKILL
    {
        /// <summary>
        /// Named points on one signed scale from -100 to 100: the two negative members mark the
        /// 高コスト優先 end and its smallest step, the two positive members the リーダー優先 end and its
        /// smallest step, and 均等抽選 is 0, which is also INIT_DIVISIONDATASET_USESKILL. The ends
        /// equal MIN_ and MAX_DIVISIONDATASET_USESKILL.
        /// </summary>
        高コスト優先最大値 = -100
        , 高コスト優先最低値 = -1
        , 均等抽選 = 0
        , リーダー優先最低値 = 1
        , リーダー優先最大値 = 100
    }
    /// <summary>
    /// 師団ＡＩ解釈用値
    /// </summary>
    public enum ENUM_DIVISIONDATASET_AI
    {
        /// <summary>
        /// Signed scale whose ends match MIN_DIVISIONDATASET_AI (-6) and MAX_DIVISIONDATASET_AI
        /// (5), with 0 as INIT_DIVISIONDATASET_AI; the range is not symmetric, since -6 is a
        /// separate named value below 防御指向最大値 = -5.
        /// </summary>
        侵攻率加算なし = -6
        , 防御指向最大値 = -5
        , 行動変化無し = 0
        , 攻撃指向最大値 = 5
    }
    /// <summary>
    /// 援軍指揮官枠読込タイプ
    /// </summary>
    public enum ENUM_DIVISIONDATASET_USEASSIST
    {
        /// <summary>
        /// Values 0 and 1 match MIN_ and MAX_DIVISIONDATASET_USEASSIST;
        /// INIT_DIVISIONDATASET_USEASSIST is 1, so the default is リーダー.
        /// </summary>
        使用しない = 0
    , リーダー = 1
    }
    /// <summary>
    /// データセットの転送時における接続チーム
    /// </summary>
    public enum ENUM_DIVISIONDATACONTROL_SIDE
    {
        自軍, 敵軍
    }
    /// <summary>
    /// 戦闘加算状態
    /// </summary>
    public enum ENUM_DIVISIONDATA_STATUS
    {
        /// <summary>
        /// Six members, POW = 0 to MAXHP = 5, and DIVISIONDATA_STATUS holds the matching count 6;
        /// ENUM_BATTLESKILLWORK_DIVTACTICSSTATUS repeats the first five without MAXHP.
        /// </summary>
        POW, DEF, SPD, WIS, HP, MAXHP
    }
    /// <summary>
    /// 師団の戦術傾向
    /// </summary>
    public enum ENUM_DIVISIONDATA_STRATEGY
    {
        /// <summary>
        /// Values 0 to 2 in STR_DIVISIONDATA_STRATEGY order, matching MIN_ and
        /// MAX_DIVISIONDATA_STRATEGY.
        /// </summary>
        攻撃重視, 防御重視, 速度重視
    }
    /// <summary>
    /// 師団の現在状態
    /// </summary>
    public enum ENUM_DIVISIONDATA_STATE
    {
        /// <summary>
        /// Values 0 to 3 index STR_DIVISIONDATA_STATE, whose labels add a bracketed note to each
        /// state name; MIN_ and MAX_DIVISIONDATA_STATE give the same range.
        /// </summary>
        攻撃, 防衛, 要撃, 待機
    }
    /// <summary>
    /// 攻撃対象選択基準
    /// </summary>
    public enum ENUM_DIVISIONDATA_TARGET
    {
        /// <summary>
        /// Values 0 to 2 index both STR_DIVISIONDATA_TARGET and STR_DIVISIONDATA_TARGET_STR, and
        /// equal the low-byte values DEFHP低順, リーダー and コスト of FLAGS_TARGET.
        /// </summary>
        ＤＥＦＨＰ低順, リーダー優先, コスト高順
    }
    /// <summary>
    /// 攻撃対象選択フラグ
    /// </summary>
    [Flags]
    public enum FLAGS_TARGET
    {
        /// <summary>
        /// Packs three fields into one int: bits 0 to 7 hold the target rule (0, 1 or 2), bits 8 to
        /// 15 hold 0x80 plus a selection index 0 to 5, bits 16 to 23 hold 0x80 plus a division
        /// index 0 to 2. The 無 members are masks that clear one field when ANDed: リーダー | 選択二 | 師団一
        /// is 0x818201, and ANDing it with 選択無 gives 0x810001. Since DEFHP低順 is 0, HasFlag(DEFHP低順)
        /// is true for every value.
        /// </summary>
        DEFHP低順 = 0
        , リーダー = 1
        , コスト = 2
        , 選択零 = 0x8000
        , 選択一 = 0x8100
        , 選択二 = 0x8200
        , 選択三 = 0x8300
        , 選択四 = 0x8400
        , 選択五 = 0x8500
        , 選択無 = ~0xFF00
        , 師団零 = 0x800000
        , 師団一 = 0x810000
        , 師団二 = 0x820000
        , 師団無 = ~0xFF0000
    }
    /// <summary>
    /// 雇用状況
    /// </summary>
    public enum ENUM_STANDBY
    {
        /// <summary>
        /// 雇用前 = -1, then 雇用中 0 to 行動済 3, matching MIN_STANDBY and MAX_STANDBY.
        /// </summary>
        雇用前 = -1, 雇用中, 編成中, 配置中, 行動済
    }
    /// <summary>
    /// ユニットの解放状況</summary>
    public enum ENUM_RELEASE
    {
        /// <summary>
        /// 未解放 = -1, then 解放済 0 to 離脱中 2, matching MIN_RELEASE and MAX_RELEASE.
        /// </summary>
        未解放 = -1, 解放済, 雇用中, 離脱中
    }
    /// <summary>
    /// 戦術スキルの発動タイミング
    /// </summary>
    public enum ENUM_TACTICALDATA_TIMING
    {
        /// <summary>
        /// Values 0 to 2 index STR_TACTICALDATA_TIMING and match MIN_ and MAX_TACTICALDATA_TIMING.
        /// </summary>
        チャージ後即発動, ラウンド開始時のみ, ラウンド終了時のみ
    }
    /// <summary>
    /// 戦術スキルの発動タイミング
    /// </summary>
    public enum ENUM_TACTICSDATASET_TIMING
    {
        /// <summary>
        /// Values 0 to 2 index STR_TACTICSDATASET_TIMING and match MIN_ and
        /// MAX_TACTICSDATASET_TIMING.
        /// </summary>
        チャージ後, 開幕, ターンエンド
    }
    /// <summary>
    /// 戦術スキル解釈用分類
    /// </summary>
    public enum ENUM_TACTICSDATASET_DISPLAY
    {
        /// <summary>
        /// Values 0 and 1 index STR_TACTICSDATASET_DISPLAY.
        /// </summary>
        防御対象, 攻撃対象
    }
    /// <summary>
    /// 戦術特性</summary>
    public enum ENUM_EFFECT_TYPE
    {
        /// <summary>
        /// Thirteen effect kinds numbered 0 to 12 in STR_EFFECT_TYPE order, so for example 異常 = 7
        /// indexes the eighth string.
        /// </summary>
        攻撃
        , 回復
        , 蘇生
        , 各特攻付与
        , フォース吸収
        , フォース増加
        , フォース減少
        , 異常
        , 治療付与
        , 城壁
        , バリア
        , ステータス強化
        , ステータス弱体
    }
    /// <summary>
    /// 戦術効果</summary>
    public enum ENUM_EFFECT_TARGET
    {
        /// <summary>
        /// The four enemy targets take 0 to 3 and the four own-side targets 4 to 7 with the same
        /// shapes in the same order, so adding 4 turns an enemy member into its own-side
        /// counterpart, for example 敵軍一列 = 1 and 自軍一列 = 5.
        /// </summary>
        敵軍単体
        , 敵軍一列
        , 敵軍全体
        , 敵軍陣営
        , 自軍単体
        , 自軍一列
        , 自軍全体
        , 自軍陣営
    }
    /// <summary>
    /// 戦術属性</summary>
    public enum ENUM_EFFECT_ATTRIBUTE
    {
        /// <summary>
        /// The first six members repeat ENUM_WEEK's order and values; 無 = 6 is the seventh entry of
        /// STR_EFFECT_ATTRIBUTE and has no ENUM_WEEK counterpart.
        /// </summary>
        火, 水, 風, 土, 光, 闇, 無
    }
    /// <summary>
    /// アイテムの分類
    /// </summary>
    public enum ENUM_ITEMDATASET_FLAGS
    {
        /// <summary>
        /// Values 0 to 2 index STR_ITEMDATASET_FLAGS; MAX_ITEMDATASET_FLAGS is computed from that
        /// list's count as 2.
        /// </summary>
        装備用, 消耗品, 素材
    }
    /// <summary>
    /// アイテムの詳細種類</summary>
    public enum ENUM_EQUIPTYPE_ID
    {
        /// <summary>
        /// Sixteen types numbered 0 to 15 in STR_EQUIPTYPE_NAME order, and MAX_EQUIPTYPE_ID
        /// evaluates to 15.
        /// </summary>
        片手, 両手, 斧槍, 射撃, 杖, 鞭, 爪, 盾, 鎧, 獣装, 法衣, 装飾, 道具, 素材, 消耗, メダル
    }
    /// <summary>
    /// 内政施策の区分
    /// </summary>
    public enum ENUM_FORCEDATA_BUDGET
    {
        /// <summary>
        /// Six members in STR_FORCEDATA_BUDGET order; the first four repeat the resource order of
        /// ENUM_PAY and ENUM_BASEINFO_TYPE with the same values 0 to 3.
        /// </summary>
        食料, 魔力, 資材, 資金, 医学, 軍事
    }
    /// <summary>
    /// 戦績の区分
    /// </summary>
    public enum ENUM_FORCEDATA_RESULTNOW
    {
        /// <summary>
        /// Five members indexing STR_FORCEDATA_RESULTNOW, whose count sets FORCEDATA_RESULTNOW to
        /// 5.
        /// </summary>
        勝利数, 敗北数, 撃破数, 死亡数, スコア
    }
    /// <summary>
    /// ゲームの難易度
    /// </summary>
    public enum ENUM_DIFFICULTY
    {
        /// <summary>
        /// Six levels 0 to 5 in STR_DIFFICULTY order; INIT_DIFFICULTY = 2 selects Normal.
        /// </summary>
        VeryEasy, Easy, Normal, Hard, VeryHard, Nightmare
    }
    /// <summary>
    /// ゲームの難易度バージョン２
    /// </summary>
    public enum ENUM_DIFFICULTY2
    {
        /// <summary>
        /// Ten levels numbered 0 to 9; STR_DIFFICULTY2 labels each with a digit where these names
        /// use kanji numerals, and INIT_DIFFICULTY2 = 0 selects the first.
        /// </summary>
        バーサク零, バーサク壱, バーサク弐, バーサク参, バーサク肆, バーサク伍, バーサク陸, バーサク漆, バーサク捌, バーサク玖
    }
    /// <summary>
    /// ゲームモード
    /// </summary>
    public enum ENUM_GAMEMODE
    {
        /// <summary>
        /// Values 0 and 1 index STR_GAMEMODE, and MAX_GAMEMODE is computed as 1.
        /// </summary>
        通常モード, 専用モード
    }
    /// <summary>
    /// 引継選択
    /// </summary>
    public enum ENUM_TRANSFERS
    {
        /// <summary>
        /// Values 0 and 1 index STR_TRANSFERS, whose labels add a parenthesised note to each name.
        /// </summary>
        引継無し, 通常引継
    }
    /// <summary>
    /// 戦闘結果の種別
    /// </summary>
    public enum ENUM_RESULT
    {
        /// <summary>
        /// Runs from -3 to 3 rather than from 0, so the value is not a direct list index: the label
        /// for result r is STR_RESULT[r + 3], for example 完勝 = -1 gives index 2, "完勝&lt;全滅&gt;".
        /// skip勝利, 勝利 and 完勝 are negative, 戦闘中 is 0 and 完敗, 惜敗 and 撤退 are positive; MIN_RESULT and
        /// MAX_RESULT take the two end values.
        /// </summary>
        skip勝利 = -3, 勝利 = -2, 完勝 = -1, 戦闘中 = 0, 完敗 = 1, 惜敗 = 2, 撤退 = 3
    }
    /// <summary>
    /// ゲームの予約報酬種別
    /// </summary>
    public enum ENUM_FINALREWARDLIST
    {
        /// <summary>
        /// Six members in STR_FINALREWARDLIST order, the same count as GAMEDATA_FINALREWARDLIST.
        /// </summary>
        食料, 魔力, 資材, 資金, 戦果ダメージ累計, 被害ダメージ累計
    }
    /// <summary>
    /// ゲームの分岐ルート記録区分
    /// </summary>
    public enum ENUM_ROUTE
    {
        /// <summary>
        /// Values 0 to 6 match MIN_ROUTE and MAX_ROUTE.
        /// </summary>
        共通, ロウ, カオス, トゥルー, ゲームオーバー, 中途エンド, ニュートラル
    }
    /// <summary>
    /// スクリーンモード
    /// </summary>
    public enum ENUM_SCREENMODE
    {
        /// <summary>
        /// Ten screens numbered 0 to 9, matching MIN_SCREENMODE and MAX_SCREENMODE; since that
        /// bound is a literal 9, adding a screen also needs MAX_SCREENMODE raised by hand.
        /// </summary>
        ホーム, ミッション選択, 編成, 装備, 雇用, 内政, 報償, ＳＬＧ, 戦闘, 設定
    }
    /// <summary>
    /// ミッションの分類
    /// </summary>
    public enum ENUM_MISSIONDATASET_CATEGORY
    {
        /// <summary>
        /// Values 0 to 3 index STR_MISSIONDATASET_CATEGORY, whose count gives
        /// MAX_MISSIONDATASET_CATEGORY = 3.
        /// </summary>
        ダンジョン, バトルイベント, Ｈイベント, 会話イベント
    }
    /// <summary>
    /// ミッションの期限</summary>
    public enum ENUM_MISSIONDATASET_LIMIT
    {
        /// <summary>
        /// Names only -1 and 0; MIN_MISSIONDATASET_LIMIT takes -1 from this enum and
        /// MAX_MISSIONDATASET_LIMIT reuses MAX_MISSIONDATASET_CHAPTER (8), so 1 to 8 are valid but
        /// unnamed.
        /// </summary>
        特殊条件 = -1, 期限無し = 0
    }
    /// <summary>
    /// ミッションの評価
    /// </summary>
    public enum ENUM_MISSIONINFO_SCORE
    {
        /// <summary>
        /// G = 0 up to S = 7, in the order of the first eight entries of STR_MISSIONINFO_SCORE and
        /// of the eight thresholds in LIST_MISSIONINFO_SCORE; ENUM_MISSION_RANK runs the other way.
        /// </summary>
        G, F, E, D, C, B, A, S
    }
    /// <summary>
    /// ミッションのランク
    /// </summary>
    public enum ENUM_MISSION_RANK
    {
        /// <summary>
        /// Numbered from Ｓ評価 = 0 to Ｇ評価 = 7, the reverse of ENUM_MISSIONINFO_SCORE;
        /// STR_MISSION_RANK lists the letters in this order, several REM_ lists have the same
        /// eight-entry length, and FORCEDATA_RESULTINFO is computed as Ｇ評価 + 3, which is 10.
        /// </summary>
        Ｓ評価, Ａ評価, Ｂ評価, Ｃ評価, Ｄ評価, Ｅ評価, Ｆ評価, Ｇ評価
    }
    /// <summary>
    /// パッシブスキルの種別
    /// </summary>
    public enum ENUM_PASSIVEDATASET_TYPE
    {
        /// <summary>
        /// Types 0 to 6 are consecutive, then 一般 jumps to 10, which MAX_PASSIVEDATASET_TYPE also
        /// holds; values 7 to 9 are inside that range but unnamed.
        /// </summary>
        単体 = 0, 師団, 強化, 弱体, 開幕, 継続, 支援, 一般 = 10
    }
    /// <summary>
    /// H101の対象陣営
    /// </summary>
    public enum ENUM_TARGETH101
    {
        /// <summary>
        /// 無し = -1, then プレイヤー側 = 0 and 敵側 = 1, the same values as ENUM_BATTLE_SIDE.
        /// </summary>
        無し = -1, プレイヤー側
        , 敵側
    }
    /// <summary>
    /// 称号の付与位置
    /// </summary>
    public enum ENUM_TITLEDATASET_POS
    {
        /// <summary>
        /// Explicit 0, 1, 2 in STR_TITLEDATASET_POS order; MAX_TITLEDATASET_POS is computed from
        /// that list as 2.
        /// </summary>
        両方可 = 0, 接頭のみ = 1, 接尾のみ = 2
    }
    /// <summary>
    /// シナリオ用スクリプトを起動するタイミング
    /// </summary>
    public enum ENUM_SCRIPTEVENTDATASET_TYPE
    {
        /// <summary>
        /// Values 0 to 2 match MIN_ and MAX_SCRIPTEVENTDATASET_TYPE.
        /// </summary>
        戦闘開始時, 勝利時, 敗北時
    }
    /// <summary>
    /// シナリオ用スクリプトを起動する陣営
    /// </summary>
    public enum ENUM_SCRIPTEVENTDATASET_SIDE
    {
        /// <summary>
        /// Values 0 to 2 match MIN_ and MAX_SCRIPTEVENTDATASET_SIDE, with 指定無し as the last value,
        /// 2.
        /// </summary>
        自軍側, 敵軍側, 指定無し
    }
    /// <summary>
    /// 戦闘スキルの使用状態</summary>
    public enum ENUM_ENABLETACTICSSKILL
    {
        /// <summary>
        /// 未使用 = 0 and 使用中 = 1, the same range as MIN_ and MAX_BATTLESKILLWORK_ENABLETACTICSSKILL.
        /// </summary>
        未使用, 使用中
    }
    /// <summary>
    /// 戦闘シーンの進行段階
    /// </summary>
    public enum ENUM_TIMING_NOW
    {
        /// <summary>
        /// Thirteen battle stages numbered 0 to 12 in listed order; inserting a stage renumbers
        /// every later one, which changes the meaning of any integer already stored for a stage.
        /// </summary>
        初期設定
        , 開幕スキル効果発動
        , 戦闘前会話
        , コマンド入力
        , ラウンド開始スキル効果
        , 戦術スキル効果
        , ユニット戦闘
        , ラウンド終了スキル効果
        , 継続スキル効果
        , 報酬スキル効果
        , 勝敗報酬判定
        , 戦闘後会話
        , 戦闘結果表示
    }
    /// <summary>
    /// 戦闘シーンで使用するバトルスキル記録状態定義
    /// </summary>
    public enum ENUM_CHECKTARGET_DEF
    {
        /// <summary>
        /// 無し = -1, then five states 0 to 4 whose names index STR_CHECKTARGET_DEF in the same
        /// order.
        /// </summary>
        無し = -1, 標的後逸, 前進防御, 防御布陣, 麻痺攻撃, 魅了攻撃
    }
    /// <summary>
    /// 戦闘シーンで使用するバトルスキル記録状態定義２
    /// </summary>
    public enum ENUM_CHECKTARGET_DEF2
    {
        /// <summary>
        /// Same as ENUM_CHECKTARGET_DEF plus 防御布陣２ = 5; values 0 to 5 index the six skill IDs of
        /// STR_CHECKTARGET_DEF2, for example 麻痺攻撃 = 3 pairs with "H104".
        /// </summary>
        無し = -1, 標的後逸, 前進防御, 防御布陣, 麻痺攻撃, 魅了攻撃, 防御布陣２
    }
    /// <summary>
    /// 戦闘シーンで使用するバトルスキル記録状態定義
    /// </summary>
    public enum ENUM_CHECKATTACKSKILL
    {
        /// <summary>
        /// Nine attack kinds 0 to 8 that index both STR_CHECKATTACKSKILL and
        /// STR_CHECKATTACKSKILLID, for example 貫通攻撃 = 4 pairs with "I001".
        /// </summary>
        側面攻撃 = 0, 遠隔攻撃, 遠隔反撃, 次元斬撃, 貫通攻撃, 扇形攻撃, 十字攻撃, 全域攻撃, 軍団攻撃
    }
    /// <summary>
    /// 戦闘シーンで使用するバトルスキル記録状態定義
    /// </summary>
    public enum ENUM_CHECKATTACKSKILL2
    {
        /// <summary>
        /// Same nine members as ENUM_CHECKATTACKSKILL plus 通常攻撃 = 10, which skips 9 and lies
        /// outside both nine-entry lists, so it cannot index them.
        /// </summary>
        側面攻撃 = 0, 遠隔攻撃, 遠隔反撃, 次元斬撃, 貫通攻撃, 扇形攻撃, 十字攻撃, 全域攻撃, 軍団攻撃, 通常攻撃 = 10
    }
    /// <summary>
    /// 戦闘シーンで使用するバトルスキル記録状態定義
    /// </summary>
    public enum ENUM_CHECKDEFENCESKILL
    {
        /// <summary>
        /// Seven members 0 to 6 indexing STR_CHECKDEFENCESKILL and STR_CHECKDEFENCESKILLID, for
        /// example 扇形無効 = 3 pairs with "J004".
        /// </summary>
        側面無効 = 0, 遠隔無効, 貫通無効, 扇形無効, 十字無効, 全域無効, 範囲無効
    }
    /// <summary>
    /// ステータス識別子
    /// </summary>
    public enum ENUM_STATUS
    {
        /// <summary>
        /// Values 0 to 3 index STR_STATUS in the same order.
        /// </summary>
        攻撃, 防御, 速度, 知力
    }
    /// <summary>
    /// 戦闘に使用するバトルスキル変更定義値
    /// </summary>
    public class ChangeSkillType
    {
        /// <summary>
        /// Plain holder pairing a skill ID with a SkillConfig.SkillBase timing and type;
        /// CHANGE_SKILLTYPE builds its entries from it, and the same ID can appear in more than one
        /// entry.
        /// </summary>
        public string id;
        public SkillConfig.SkillBase.SkillTiming timing;
        public SkillConfig.SkillBase.SkillType type;
        /// <summary>
        /// Stores the three arguments unchanged, with no check on the ID string, so null or
        /// repeated IDs are accepted.
        /// </summary>
        public ChangeSkillType(string i, SkillConfig.SkillBase.SkillTiming tm, SkillConfig.SkillBase.SkillType tp)
        {
            id = i; timing = tm; type = tp;
        }
    }
    /// <summary>
    /// 拠点の区分
    /// </summary>
    public enum ENUM_BASEINFO_CATEGORY
    {
        /// <summary>
        /// Six categories 0 to 5 in STR_BASEINFO_CATEGORY order; DOMESTICDATA_CITY,
        /// DOMESTICDATA_MAPCOUNT and DOMESTICDATA_MAPOVERRIDECOUNT all take their value 6 from that
        /// list.
        /// </summary>
        農業, 魔術, 工業, 商業, 医療, 軍事
    }
    /// <summary>
    /// 拠点の生産資源
    /// </summary>
    public enum ENUM_BASEINFO_TYPE
    {
        /// <summary>
        /// 無し = -1, then the four resources 0 to 3 in STR_BASEINFO_TYPE order; MIN_BASEINFO_TYPE is
        /// -1 and MAX_BASEINFO_TYPE is computed as 3.
        /// </summary>
        無し = -1, 食料, 魔力, 資材, 資金
    }
    /// <summary>
    /// 戦闘シーンで使用するバトルスキルの属性値
    /// </summary>
    public enum ENUM_BATTLESKILLWORK_DIVTACTICSSTATUS
    {
        /// <summary>
        /// Five values, POW = 0 to HP = 4, the count held by BATTLESKILLWORK_DIVTACTICSSTATUS;
        /// unlike ENUM_DIVISIONDATA_STATUS it has no MAXHP.
        /// </summary>
        POW, DEF, SPD, WIS, HP
    }
    /// <summary>
    /// 戦闘シーンでのチーム情報参照用状態定義
    /// </summary>
    public enum ENUM_BATTLE_SIDE
    {
        /// <summary>
        /// 無し = -1 leaves プレイヤー側 = 0 and 敵側 = 1, the two indexes below BATTLECALC_BATTLESIDE = 2.
        /// </summary>
        無し = -1, プレイヤー側, 敵側
    }
    /// <summary>
    /// 戦闘シーンでのチーム情報参照用状態定義
    /// </summary>
    public enum ENUM_BATTLE_SIDE_ATTDEF
    {
        /// <summary>
        /// Same layout as ENUM_BATTLE_SIDE: 無し = -1, 攻撃側 = 0, 防御側 = 1, matching MIN_ and
        /// MAX_BATTLEDATACONTROL_ATTACKER.
        /// </summary>
        無し = -1, 攻撃側, 防御側
    }
    /// <summary>
    /// 演算の種類
    /// </summary>
    public enum ENUM_SETPOWVAL
    {
        /// <summary>
        /// Operation codes for SetList2List and both SetList2Val overloads: 代入 replaces the target
        /// and 加算 to 除算 combine it with the operand. Those helpers test for 代入 by casting to int
        /// and comparing with 0, so 代入 must keep the value 0.
        /// </summary>
        代入 = 0, 加算, 減算, 乗算, 除算, 積算
    }

    #region 基本共通設定
    /// <summary>
    /// The only writable int in this region; it holds 0 until some code assigns it.
    /// </summary>
    public static int Trial;	//メニューの読み込み情報としても使うため変数追加
    /// <summary>
    /// 数値判定基準値100
    /// </summary>
    public static readonly int RATE100 = 100;
    /// <summary>
    /// 数値判定基準値1000
    /// </summary>
    public static readonly int RATE1000 = 1000;
    /// <summary>
    /// 非表示インデックス値
    /// </summary>
    public static readonly int NONINDEX = -1;
    /// <summary>
    /// 最小インデックス値
    /// </summary>
    public static readonly int MININDEX = 0;
    /// <summary>
    /// 最大インデックス値
    /// </summary>
    public static readonly int MAXINDEX = 99999;
    /// <summary>
    /// 無期限表示用インデックス値
    /// </summary>
    public static readonly int ENDLESS = -1;
    /// <summary>
    /// 文字列基準値
    /// </summary>
    public static readonly string NULL = string.Empty;

    #endregion

    #region BaseMaster.json データ定義
    /// <summary>
    /// 天候属性</summary>
    public static readonly List<string> STR_WEEK = new List<string>() {
					"火", "水", "風", "土", "光", "闇"
  };
    /// <summary>
    /// 昼夜属性</summary>
    public static readonly List<string> STR_TIME = new List<string>() {
					"昼", "夜"
  };
    /// <summary>
    /// MAX_WEEK and MAX_TIME are computed from list counts (6 - 1 = 5 and 2 - 1 = 1) during type
    /// initialization, which runs these initializers in textual order, so STR_WEEK and STR_TIME
    /// must stay above them or the counts would be read from a null list.
    /// </summary>
    public static readonly int MIN_WEEK = 0;
    public static readonly int MAX_WEEK = DataSetDef.STR_WEEK.Count - 1;    //天候の数
    public static readonly int MIN_TIME = 0;
    public static readonly int MAX_TIME = DataSetDef.STR_TIME.Count - 1;    //昼夜の数
    /// <summary>
    /// Equal and opposite adjustments, +25 and -25.
    /// </summary>
    public static readonly int ENH_WEEK = 25;
    public static readonly int DEG_WEEK = -25;

    /// <summary>
    /// ユニットの種族</summary>
    public static readonly List<string> STR_UNITDATASET_TYPE = new List<string>() {
					"亜人", "魔獣", "精霊", "妖怪", "悪魔", "不死", "造魔", "竜族", "蟲族", "人間", "神族", "混沌", "英雄"
  };
    /// <summary>
    /// ユニットの種類</summary>
    public static readonly List<string> STR_UNITDATASET_CATEGORY = new List<string>() {
					"武将兵", "人間兵", "魔族兵"
  };
    /// <summary>
    /// ユニットの階級</summary>
    public static readonly List<string> STR_UNITDATASET_RANK = new List<string>() {
					"G", "F", "E", "D", "C", "B", "A", "S", "Z"
  };
    /// <summary>
    /// ユニットの階級毎の最大値</summary>
    public static readonly List<int> LIST_UNITDATASET_RANK = new List<int>() {
					  0, 2, 6, 10, 16, 24, 32, 40, 48
  };
    /// <summary>
    /// ユニットの階級</summary>
    public static readonly List<string> STR_UNITDATASET_GROWTHLEVEL = new List<string>() {
					"G", "F", "E", "D", "C", "B", "A", "S", "Z"
  };
    /// <summary>
    /// ユニットの階級毎の最大値</summary>
    public static readonly List<int> LIST_UNITDATASET_GROWTHLEVEL = new List<int>() {
					  80, 90, 100, 110, 120, 130, 140, 150, 160
  };
    /// <summary>
    /// ユニットの職業</summary>
    public static readonly List<string> STR_UNITDATASET_JOB = new List<string>() {
					"B", "L", "S", "C", "G", "D", "H"
  };
    /// <summary>
    /// ユニットの職業</summary>
    public static readonly List<string> STR_UNITDATASET_JOBNAME = new List<string>() {
					"ブレイダー", "ランサー", "シューター", "キャスター", "ガーダー", "デストロイヤー", "ヒーラー"
  };
    /// <summary>
    /// ユニットの維持費</summary>
    public static readonly List<string> STR_PAY = new List<string>() {
					"食料", "魔力", " 資源", "資金"
  };
    /// <summary>
    /// ユニットの神格は周囲の属性値を参照するため属性にも利用可能</summary>
    public static readonly List<string> STR_DIVINE = STR_WEEK;
    /// <summary>
    /// 属性区分</summary>
    public static readonly List<string> STR_TRIBE = new List<string>() {
					"男", "女", "人", "魔", "神", "獣", "樹", "海", "器", "竜", "死", "蟲", "炎", "雷", "氷", "毒", "飛", "騎", "夜", "超"
  };
    /// <summary>
    /// 属性区分</summary>
    public static readonly List<string> STR_TRIBE_ALL = new List<string>() {
					"男女人魔神獣樹海器竜死蟲炎雷氷毒飛騎夜超"
  };    //選択肢
    /// <summary>
    /// 属性区分</summary>
    public static readonly List<string> STR_SPECIAL = new List<string>() {
					"男", "女", "人", "魔", "神", "獣", "樹", "海", "器", "竜", "死", "蟲", "炎", "雷", "氷", "毒", "飛", "騎", "夜", "超", "全"
  };    //選択肢
    /// <summary>
    /// ユニットの隊列優先度</summary>
    public static readonly List<string> STR_UNITDATASET_POLICY = new List<string>() {
					"進撃", "防備", "計略", "乱戦"
  };
    /// <summary>
    /// ユニットの隊列優先度</summary>
    public static readonly List<int> LIST_UNITDATASET_POLICY_ATTACK = new List<int>() {
					 1250, 1000, 1000, 1000,
					 1000, 1250, 1000, 1000,
					 1000, 1000, 1250, 1000,
					 1125, 1125, 1125, 1125
  };
    /// <summary>
    /// ユニットの隊列優先度</summary>
    public static readonly List<int> LIST_UNITDATASET_POLICY_DEFENCE = new List<int>() {
					 1000, 1000, 1250, 1000,
					 1250, 1000, 1000, 1000,
					 1000, 1250, 1000, 1000,
					 1000, 1000, 1000, 1000
  };
    /// <summary>
    /// ユニットのアライメント</summary>
    public static readonly List<string> STR_UNITDATASET_ALIGNMENT = new List<string>() {
					"秩序", "混沌", "破滅", "自由"
  };
    /// <summary>
    /// ユニットの陣営</summary>
    public static readonly List<int> LIST_UNITDATASET_ALIGNMENT_DEFENCE = new List<int>() {
					 1000, 1250, 1000, 1000,
					 1250, 1000, 1000, 1000,
					 1000, 1000, 1000, 1250,
					 1000, 1000, 1250, 1000
  };
    /// <summary>
    /// ユニットのスキルボーナス</summary>
    public static readonly List<int> LIST_UNITDATASET_POLICY_BONUS = new List<int>() { 3, 5, 4, 1 };
    public static readonly int MIN_UNITDATASET_MOTHER = -1;
    public static readonly int MAX_UNITDATASET_MOTHER = 99;          //定義
    public static readonly int MIN_UNITDATASET_RANK = 0;
    public static readonly int MAX_UNITDATASET_RANK = 999;          //定義
    public static readonly int MIN_UNITDATASET_COST = 0;
    public static readonly int MAX_UNITDATASET_COST = 999;
    /// <summary>
    /// MAX_ values computed as Count - 1, such as MAX_JOB = 7 - 1 = 6, are last indexes and so
    /// inclusive bounds; the literal bounds around them stay fixed and need editing by hand when a
    /// list grows.
    /// </summary>
    public static readonly int MIN_JOB = 0;
    public static readonly int MAX_JOB = DataSetDef.STR_UNITDATASET_JOBNAME.Count - 1;
    /// <summary>
    /// MIN_PAY starts at -1 so ENUM_PAY.無し lies in range; MAX_PAY evaluates to 4 - 1 = 3.
    /// </summary>
    public static readonly int MIN_PAY = -1;
    public static readonly int MAX_PAY = DataSetDef.STR_PAY.Count - 1;    //定義数
    /// <summary>
    /// NON_DIVINE doubles as MIN_DIVINE; MAX_DIVINE is read from STR_DIVINE, the same list object
    /// as STR_WEEK, so it evaluates to 5 and follows any change in STR_WEEK's length.
    /// </summary>
    public static readonly int NON_DIVINE = -1;
    public static readonly int MIN_DIVINE = NON_DIVINE;
    public static readonly int MAX_DIVINE = DataSetDef.STR_DIVINE.Count - 1;    //定義数
    /// <summary>
    /// Equip slot indexes run 0 to 2, a literal last index rather than a count.
    /// </summary>
    public static readonly int MIN_UNITDATASET_EQUIPSLOT = 0;
    public static readonly int MAX_UNITDATASET_EQUIPSLOT = 2;    //最終インデックス
    /// <summary>
    /// Literal last index 13; MAX_EQUIPDATA_EQUIPID holds the same literal, so the two are changed
    /// together.
    /// </summary>
    public static readonly int MIN_UNITDATASET_EQUIPID = 0;
    public static readonly int MAX_UNITDATASET_EQUIPID = 13;    //最終インデックス

    /// <summary>
    /// Both minimums are -1 so the 無し members of ENUM_UNITDATASET_POLICY and
    /// ENUM_UNITDATASET_ALIGNMENT are in range; MAX_UNITDATASET_POLICY evaluates to 3.
    /// </summary>
    public static readonly int MIN_UNITDATASET_POLICY = -1;
    public static readonly int MAX_UNITDATASET_POLICY = DataSetDef.STR_UNITDATASET_POLICY.Count - 1;
    public static readonly int MIN_UNITDATASET_ALIGNMENT = -1;
    public static readonly int MAX_UNITDATASET_ALIGNMENT = DataSetDef.STR_UNITDATASET_POLICY.Count - 1;
    /// <summary>
    /// Literal bounds 0 to 2 and 0 to 1 cover every member of ENUM_UNITDATASET_EFFECTTYPE and
    /// ENUM_UNITDATASET_SIZE.
    /// </summary>
    public static readonly int MIN_UNITDATASET_EFFECTTYPE = 0;
    public static readonly int MAX_UNITDATASET_EFFECTTYPE = 2;
    public static readonly int MIN_UNITDATASET_SIZE = 0;
    public static readonly int MAX_UNITDATASET_SIZE = 1;
    /// <summary>
    /// The bonus range starts at 1, and every value in LIST_UNITDATASET_POLICY_BONUS (3, 5, 4, 1)
    /// lies within 1 to 255.
    /// </summary>
    public static readonly int MIN_UNITDATASET_POLICYBONUS = 1;
    public static readonly int MAX_UNITDATASET_POLICYBONUS = 255;          //定義

    public static readonly int RATE_UNITDATASET_ALIGNMENTBONUS = 10;

    /// <summary>
    /// Counts of fixed slots in a unit record; UNITDATA_DIVINE, UNITDATA_SCRIPT, UNITDATA_ATTACK,
    /// UNITDATA_EQUIPS, UNITDATA_TITLES, UNITDATA_ASSIST and UNITDATA_TACTICS copy some of these
    /// values, so a change here carries over to them.
    /// </summary>
    public static readonly int UNITDATASET_DIVINE = 2;              //セットカウント
    public static readonly int UNITDATASET_SKILLBASE = 8;
    public static readonly int UNITDATASET_LEADER = 2;
    public static readonly int UNITDATASET_ADMINISTRATION = 1;
    public static readonly int UNITDATASET_MOVEMENT = 1;
    public static readonly int UNITDATASET_ASSIST = 1;            //専用アビリティ（異常付与スキル向けアビリティ白紙化予防）
    public static readonly int UNITDATASET_TACTICS = 5;             //作戦行動リスト
    public static readonly int UNITDATASET_EQUIPID = 2;             //装備品
    public static readonly int UNITDATASET_ATTACK = 3;              //攻撃メッセージ
    public static readonly int UNITDATASET_SCRIPT = 5;              //コメント
    public static readonly int UNITDATASET_WINCOMM = 5;              //コメント
    public static readonly int UNITDATASET_EFFECTS = 2;             //キャラクターシートエフェクト
    public static readonly int UNITDATASET_IMAGE1 = 8;              //キャラクターシート
    public static readonly int UNITDATASET_OFFSET = 2;              //画面位置切替値
    #endregion

    #region StatusData.json データ定義
    /// <summary>
    /// MAGNA = 41 equals FORCEDATA_MEDALS further down; the two are separate literals.
    /// </summary>
    public static readonly int MAGNA = 41;
    public static readonly int MOTHER = 13;

    public static readonly int MIN_MAGNA = 0; //クリア情報更新用追加
    public static readonly int MIN_MOTHER = 0;
    /// <summary>
    /// Each of the five ability values (POW, DEF, SPD, WIS, HP) starts at 0 and is bounded to -9999
    /// to 9999, so negative values are within range.
    /// </summary>
    public static readonly int INIT_ABILITYDATA_POW = 0;
    public static readonly int MIN_ABILITYDATA_POW = -9999;
    public static readonly int MAX_ABILITYDATA_POW = 9999;          //定義
    public static readonly int INIT_ABILITYDATA_DEF = 0;
    public static readonly int MIN_ABILITYDATA_DEF = -9999;
    public static readonly int MAX_ABILITYDATA_DEF = 9999;          //定義
    public static readonly int INIT_ABILITYDATA_SPD = 0;
    public static readonly int MIN_ABILITYDATA_SPD = -9999;
    public static readonly int MAX_ABILITYDATA_SPD = 9999;          //定義
    public static readonly int INIT_ABILITYDATA_WIS = 0;
    public static readonly int MIN_ABILITYDATA_WIS = -9999;
    public static readonly int MAX_ABILITYDATA_WIS = 9999;          //定義
    public static readonly int INIT_ABILITYBASE_HP = 0;
    public static readonly int MIN_ABILITYBASE_HP = -9999;
    public static readonly int MAX_ABILITYBASE_HP = 9999;           //定義

    /// <summary>
    /// Skill power and value share the bounds -999 to 1000, one wider at the top than at the
    /// bottom.
    /// </summary>
    public static readonly int INIT_SKILLDATA_POWER = 0;
    public static readonly int MIN_SKILLDATA_POWER = -999;
    public static readonly int MAX_SKILLDATA_POWER = 1000;          //定義
    public static readonly int INIT_SKILLDATA_VALUE = 0;
    public static readonly int MIN_SKILLDATA_VALUE = -999;
    public static readonly int MAX_SKILLDATA_VALUE = 1000;          //定義
    #endregion

    #region UnitMaster.json データ定義
    public static readonly int MAX_UNITDATA_PARENT = 999;          //ユニット生成値最大値
    /// <summary>
    /// ユニットの所属師団ＩＤ</summary>
    public static readonly int NON_UNITDATA_DIVISION = NONINDEX;
    /// <summary>
    /// Division indexes run 0 to 36 and location indexes 0 to 5, with NONINDEX (-1) as the none
    /// value; NONINDEX and MININDEX are declared earlier, so they are already set when these
    /// initializers run.
    /// </summary>
    public static readonly int MIN_UNITDATA_DIVISION = MININDEX;
    public static readonly int MAX_UNITDATA_DIVISION = 36;        //定義
    public static readonly int NON_UNITDATA_LOCATION = NONINDEX;
    public static readonly int MIN_UNITDATA_LOCATION = MININDEX;
    public static readonly int MAX_UNITDATA_LOCATION = 5;        //定義
    public static readonly int MIN_UNITDATA_CATEGORY = 0;
    public static readonly int MAX_UNITDATA_CATEGORY = 2;        //定義
    /// <summary>
    /// The per-unit cost range 1 to 99 is narrower than the master cost range 0 to 999 above.
    /// </summary>
    public static readonly int MIN_UNITDATA_COST = 1;
    public static readonly int MAX_UNITDATA_COST = 99;
    public static readonly int MIN_UNITDATA_JOB = 0;
    /// <summary>
    /// Computed from the one-letter code list, which has seven entries like
    /// STR_UNITDATASET_JOBNAME, so it equals MAX_JOB, 6.
    /// </summary>
    public static readonly int MAX_UNITDATA_JOB = DataSetDef.STR_UNITDATASET_JOB.Count - 1;

    /// <summary>
    /// Loyalty and valor both start at 25 within 0 to 100; magnitude starts at 100 within 0 to
    /// 1000.
    /// </summary>
    public static readonly int MIN_UNITDATA_LOYALTY = 0;
    public static readonly int INIT_UNITDATA_LOYALTY = 25;        //マスター情報から取得可能
    public static readonly int MAX_UNITDATA_LOYALTY = 100;        //定義
    public static readonly int MIN_UNITDATA_VALOR = 0;
    public static readonly int INIT_UNITDATA_VALOR = 25;        //マスター情報から取得可能
    public static readonly int MAX_UNITDATA_VALOR = 100;        //定義
    public static readonly int MIN_UNITDATA_ASSESS = 0;
    public static readonly int MAX_UNITDATA_ASSESS = 4;        //定義
    public static readonly int INIT_UNITDATA_MAGNITUDE = 100;        //マスター情報から取得可能
    public static readonly int MIN_UNITDATA_MAGNITUDE = 0;
    public static readonly int MAX_UNITDATA_MAGNITUDE = 1000;        //定義
    /// <summary>
    /// These bounds (-1 to 3 and -1 to 2) cover every member of ENUM_STANDBY and ENUM_RELEASE; both
    /// maximums are literals, so a new member needs its bound raised by hand.
    /// </summary>
    public static readonly int MIN_STANDBY = -1;
    public static readonly int MAX_STANDBY = 3;
    public static readonly int MIN_RELEASE = -1;
    public static readonly int MAX_RELEASE = 2;

    public static readonly int INIT_EMPLOY = 0;

    /// <summary>
    /// Aliases of the unit master slot counts; UNITDATA_WINCOMM, UNITDATA_SKILLITEM and
    /// UNITDATA_SKILLTITLE are the only literals among them.
    /// </summary>
    public static readonly int UNITDATA_DIVINE = UNITDATASET_DIVINE;            //エレメントカウント
    public static readonly int UNITDATA_SCRIPT = UNITDATASET_SCRIPT;            //スクリプトセット数
    public static readonly int UNITDATA_ATTACK = UNITDATASET_ATTACK;            //攻撃メッセージ
    public static readonly int UNITDATA_WINCOMM = 3;            //勝利会話
    public static readonly int UNITDATA_SKILLITEM = 4;            //戦闘スキル
    public static readonly int UNITDATA_EQUIPS = UNITDATASET_EQUIPID;           //装備品
    public static readonly int UNITDATA_SKILLTITLE = 2;            //戦闘スキル
    public static readonly int UNITDATA_TITLES = UNITDATASET_EQUIPID;           //装備品
    public static readonly int UNITDATA_ASSIST = UNITDATASET_ASSIST;            //専用アビリティ（異常付与スキル向けアビリティ白紙化予防）
    public static readonly int UNITDATA_TACTICS = UNITDATASET_TACTICS;            //作戦行動リスト

    /// <summary>
    /// HP is bounded to 0 to 9999, whereas MIN_ABILITYBASE_HP allows down to -9999.
    /// </summary>
    public static readonly int MIN_HP = 0;
    public static readonly int MAX_HP = 9999;        //定義
    #endregion

    #region RankingData.json データ定義
    /// <summary>
    /// Ranking counters start at 0; the attack and strike totals allow up to 99999999 and the count
    /// fields up to 999999, all within int range.
    /// </summary>
    public static readonly int MIN_RANKINGDATA_ATTACK = 0;
    public static readonly int MAX_RANKINGDATA_ATTACK = 99999999;        //定義
    public static readonly int MIN_RANKINGDATA_STRIKE = 0;
    public static readonly int MAX_RANKINGDATA_STRIKE = 99999999;        //定義
    public static readonly int MIN_RANKINGDATA_KILL = 0;
    public static readonly int MAX_RANKINGDATA_KILL = 999999;        //定義
    public static readonly int MIN_RANKINGDATA_DEATH = 0;
    public static readonly int MAX_RANKINGDATA_DEATH = 999999;          //定義
    public static readonly int MIN_RANKINGDATA_BATTLES = 0;
    public static readonly int MAX_RANKINGDATA_BATTLES = 999999;          //定義
    public static readonly int MIN_RANKINGDATA_WINNER = 0;
    public static readonly int MAX_RANKINGDATA_WINNER = 999999;         //定義

    public static readonly int NON_EQUIPDATA_EQUIPID = NONINDEX;           //装備品無し判定用
    /// <summary>
    /// Valid equip IDs run 0 to 13, below which the NONINDEX value -1 marks an empty slot.
    /// </summary>
    public static readonly int MIN_EQUIPDATA_EQUIPID = 0;
    public static readonly int MAX_EQUIPDATA_EQUIPID = 13;    //最終インデックス

    /// <summary>
    /// Level runs 0 to 99999 and rank 0 to 999; MIN_ and MAX_TACTICSDATASET_LEVEL reuse the level
    /// pair.
    /// </summary>
    public static readonly int MIN_LEVELDATA_LEVEL = 0;
    public static readonly int MAX_LEVELDATA_LEVEL = 99999;
    public static readonly int MIN_LEVELDATA_RANK = 0;
    public static readonly int MAX_LEVELDATA_RANK = 999;          //定義
    public static readonly int TRIAL_MAX_LEVELDATA_GROWTH_LEVEL = 20;//メニューの読み込み情報としても使うため変数追加
    public static int TRIAL_MAX_LEVELDATA_GROWTH//メニューの読み込み情報としても使うため変数追加
    {
        get
        {
            // Returns 0 when the trial level cap is 1 or less, otherwise (cap - 1) squared times
            // ExtraConstants.LEVELUP_COEFFICIENT; with the cap of 20 that is 19 × 19 = 361 times
            // the coefficient, recomputed on every read.
            return TRIAL_MAX_LEVELDATA_GROWTH_LEVEL <= 1 ? 0 : (TRIAL_MAX_LEVELDATA_GROWTH_LEVEL - 1) * (TRIAL_MAX_LEVELDATA_GROWTH_LEVEL - 1) * ExtraConstants.LEVELUP_COEFFICIENT;
        }
    }
	#endregion

    #region DominionMaster.json データ定義
    /// <summary>
    /// Casts ENUM_DOMINION.自軍勢力 to int, giving 0.
    /// </summary>
    public static readonly int PLYER_DOMINION = (int)DataSetDef.ENUM_DOMINION.自軍勢力;

    #endregion

    #region DivisionRoleMaster.json データ定義
    /// <summary>
    /// Labels for ENUM_DIVISIONDATASET_ROLE in value order 0 to 2.
    /// </summary>
    public static readonly List<string> STR_DIVISIONDATASET_ROLE = new List<string>() {
					   "攻撃", "防衛", "支援"
  };

    /// <summary>
    /// Six unit positions 0 to 5, one per slot of DIVISIONDATASET_DIVS = 6, with -1 as none; the
    /// leader bounds reuse the same three values.
    /// </summary>
    public static readonly int NON_DIVISIONDATASET_POSITION = NONINDEX;
    public static readonly int MIN_DIVISIONDATASET_POSITION = MININDEX;
    public static readonly int MAX_DIVISIONDATASET_POSITION = 5;
    /// <summary>
    /// Same -1 to 99 range as the named end values of ENUM_DOMINION.
    /// </summary>
    public static readonly int MIN_DOMINION = -1;
    public static readonly int MAX_DOMINION = 99;
    public static readonly int NON_DIVISIONDATASET_LEADER = NON_DIVISIONDATASET_POSITION;
    public static readonly int MIN_DIVISIONDATASET_LEADER = MIN_DIVISIONDATASET_POSITION;
    public static readonly int MAX_DIVISIONDATASET_LEADER = MAX_DIVISIONDATASET_POSITION;
    public static readonly int MIN_DIVISIONDATASET_ROLE = 0;
    public static readonly int MAX_DIVISIONDATASET_ROLE = 2;
    /// <summary>
    /// The USESKILL and AI bounds equal the end members of ENUM_DIVISIONDATASET_USESKILL (-100,
    /// 100) and ENUM_DIVISIONDATASET_AI (-6, 5), and both defaults are 0.
    /// </summary>
    public static readonly int INIT_DIVISIONDATASET_USESKILL = 0;
    public static readonly int MIN_DIVISIONDATASET_USESKILL = -100;
    public static readonly int MAX_DIVISIONDATASET_USESKILL = 100;
    public static readonly int INIT_DIVISIONDATASET_AI = 0;
    public static readonly int MIN_DIVISIONDATASET_AI = -6;
    public static readonly int MAX_DIVISIONDATASET_AI = 5;
    /// <summary>
    /// Reinforcements and scripts both allow -1 below their 0-based ranges; progress runs 0 to 100.
    /// </summary>
    public static readonly int MIN_DIVISIONDATASET_REINFORCEMENTS = -1;
    public static readonly int MAX_DIVISIONDATASET_REINFORCEMENTS = 99;
    public static readonly int MIN_DIVISIONDATASET_PROGRESS = 0;
    public static readonly int MAX_DIVISIONDATASET_PROGRESS = 100;
    public static readonly int MIN_DIVISIONDATASET_SCRIPT = -1;
    public static readonly int MAX_DIVISIONDATASET_SCRIPT = 999999;
    /// <summary>
    /// INIT_DIVISIONDATASET_USEASSIST = 1 is the top of the 0 to 1 range,
    /// ENUM_DIVISIONDATASET_USEASSIST.リーダー.
    /// </summary>
    public static readonly int MIN_DIVISIONDATASET_USEASSIST = 0;
    public static readonly int INIT_DIVISIONDATASET_USEASSIST = 1;
    public static readonly int MAX_DIVISIONDATASET_USEASSIST = 1;
    /// <summary>
    /// Splits the six positions into front 0 to 2 and back 3 to 5; MIN_DIVISIONDATASET_BACK is
    /// derived as MAX_DIVISIONDATASET_FRONT + 1, while MAX_DIVISIONDATASET_BACK is a literal 5
    /// equal to DIVISIONDATASET_DIVS - 1.
    /// </summary>
    public static readonly int MIN_DIVISIONDATASET_FRONT = 0;
    public static readonly int MAX_DIVISIONDATASET_FRONT = 2;
    public static readonly int MIN_DIVISIONDATASET_BACK = MAX_DIVISIONDATASET_FRONT + 1;
    public static readonly int MAX_DIVISIONDATASET_BACK = 5;

    public static readonly int DIVISIONDATASET_DIVS = 6;                //ユニット配置枠
    public static readonly int DIVISIONDATASET_DOMINION_COUNT = 3;      //暫定値定義（３種取得する。当初陣営１種類しかなく取得する必要もなかった）
    public static readonly int DIVISIONDATASET_IMAGE1 = 5;              //エフェクトビューアセット
    #endregion

    #region DivisionMaster.json DivisionData.json データ定義
    /// <summary>
    /// Division level starts at 1, unlike the 0-based MIN_LEVELDATA_LEVEL.
    /// </summary>
    public static readonly int MIN_DIVIDATA_LEVEL = 1;
    public static readonly int MAX_DIVIDATA_LEVEL = 99999;

    /// <summary>
    /// Item entries allow -1 below the 0 to 999 range; DIVIDATA_ITEMS gives two item slots.
    /// </summary>
    public static readonly int MIN_DIVIDATA_ITEMS = -1;
    public static readonly int MAX_DIVIDATA_ITEMS = 999;

    public static readonly int DIVIDATA_ITEMS = 2;

    /// <summary>
    /// Rule labels in ENUM_DIVISIONDATA_TARGET order; MAX_DIVISIONDATA_TARGET is computed from this
    /// list's count as 2.
    /// </summary>
    public static readonly List<string> STR_DIVISIONDATA_TARGET = new List<string>() {
					"ＤＥＦＨＰ低順", "リーダー優先", "コスト高順"
  };
    /// <summary>
    /// A second label set for the same three rules, matched by index, so index 1 gives "リーダー狙い"
    /// alongside "リーダー優先".
    /// </summary>
    public static readonly List<string> STR_DIVISIONDATA_TARGET_STR = new List<string>() {
					"トドメ狙い", "リーダー狙い", "高コスト狙い"
  };
    /// <summary>
    /// Labels for ENUM_DIVISIONDATA_STRATEGY values 0 to 2.
    /// </summary>
    public static readonly List<string> STR_DIVISIONDATA_STRATEGY = new List<string>() {
					"攻撃重視", "防御重視", "速度重視"
  };
    /// <summary>
    /// Labels for ENUM_DIVISIONDATA_STATE values 0 to 3, each with a bracketed note after the state
    /// name.
    /// </summary>
    public static readonly List<string> STR_DIVISIONDATA_STATE = new List<string>() {
					"攻撃[防衛戦未参加]", "防衛[攻撃戦未参加]", "要撃[両戦闘参加]", "待機[戦闘不参加]"
  };
    public static readonly List<string> STR_DIVISIONDATA_STATE_STR = new List<string>() {
					"配置", "行動", "編成"
  };

    public static readonly int MIN_DIVISIONDATA_TARGET = 0;
    public static readonly int MAX_DIVISIONDATA_TARGET = DataSetDef.STR_DIVISIONDATA_TARGET.Count - 1;
    public static readonly int NON_DIVISIONDATA_LEADER = NON_DIVISIONDATASET_POSITION;
    public static readonly int MIN_DIVISIONDATA_LEADER = MIN_DIVISIONDATASET_POSITION;
    public static readonly int MAX_DIVISIONDATA_LEADER = MAX_DIVISIONDATASET_POSITION;
    public static readonly int NON_DIVISIONDATA_POSITION = NON_DIVISIONDATASET_POSITION;
    public static readonly int MIN_DIVISIONDATA_POSITION = MIN_DIVISIONDATASET_POSITION;
    public static readonly int MAX_DIVISIONDATA_POSITION = NON_DIVISIONDATASET_POSITION;
    /// <summary>
    /// Reinforcements keep the -1 to 99 range of the set-level bounds.
    /// </summary>
    public static readonly int MIN_DIVISIONDATA_REINFORCEMENTS = -1;
    public static readonly int MAX_DIVISIONDATA_REINFORCEMENTS = 99;
    /// <summary>
    /// Force is bounded to 0 to 600, and barrier and wall each to 0 to 9999.
    /// </summary>
    public static readonly int MIN_DIVISIONDATA_FORCE = 0;
    public static readonly int MAX_DIVISIONDATA_FORCE = 600;
    public static readonly int MIN_DIVISIONDATA_BARRIER = 0;
    public static readonly int MAX_DIVISIONDATA_BARRIER = 9999;
    public static readonly int MIN_DIVISIONDATA_WALL = 0;
    public static readonly int MAX_DIVISIONDATA_WALL = 9999;
    public static readonly int MIN_DIVISIONDATA_PROGRESS = 0;
    public static readonly int MAX_DIVISIONDATA_PROGRESS = 100;
    public static readonly int MIN_DIVISIONDATA_STRATEGY = 0;
    public static readonly int MAX_DIVISIONDATA_STRATEGY = 2;
    public static readonly int MIN_DIVISIONDATA_STATE = 0;
    public static readonly int MAX_DIVISIONDATA_STATE = 3;
    public static readonly int FORCE_EXCHANGE_LEADER = 10;
    public static readonly int FORCE_TURN_COST = 100;
    public static readonly int RESTART_FORCE = 50;
    public static readonly int FORCE_TURN_RECOVERY = 100;

    /// <summary>
    /// One assist unit slot and six status entries, the latter matching the six members of
    /// ENUM_DIVISIONDATA_STATUS.
    /// </summary>
    public static readonly int DIVISIONDATA_ASSISTUNIT = 1;
    public static readonly int DIVISIONDATA_STATUS = 6;
    #endregion

    #region TacticalData.json データ定義
    /// <summary>
    /// Labels for ENUM_TACTICALDATA_TIMING values 0 to 2.
    /// </summary>
    public static readonly List<string> STR_TACTICALDATA_TIMING = new List<string>() {
					"チャージ後即発動", "ラウンド開始時のみ", "ラウンド終了時のみ"
  };

    /// <summary>
    /// The NON_ and MIN_ user bounds alias the division position constants -1 and 0.
    /// </summary>
    public static readonly int NON_TACTICALDATA_USER = NON_DIVISIONDATASET_POSITION;
    public static readonly int MIN_TACTICALDATA_USER = MIN_DIVISIONDATASET_POSITION;
    public static readonly int MAX_TACTICALDATA_USER = NON_DIVISIONDATASET_POSITION;
    public static readonly int MIN_TACTICALDATA_TIMING = 0;
    public static readonly int MAX_TACTICALDATA_TIMING = 2;
    #endregion

    #region TacticsDataSet.json データ定義
    /// <summary>
    /// Labels for ENUM_TACTICSDATASET_TIMING values 0 to 2; the bounds below repeat that range as
    /// literals.
    /// </summary>
    public static readonly List<string> STR_TACTICSDATASET_TIMING = new List<string>() {
					"チャージ後", "開幕", "ターンエンド"
  };
    public static readonly List<string> STR_TACTICSDATASET_DISPLAY = new List<string>() {
					"防御対象", "攻撃対象"
  };

    /// <summary>
    /// Tactic level bounds reuse the LevelData pair, 0 to 99999; cost and power each run 0 to 500.
    /// </summary>
    public static readonly int MIN_TACTICSDATASET_LEVEL = MIN_LEVELDATA_LEVEL;
    public static readonly int MAX_TACTICSDATASET_LEVEL = MAX_LEVELDATA_LEVEL;
    public static readonly int MIN_TACTICSDATASET_COST = 0;
    public static readonly int MAX_TACTICSDATASET_COST = 500;
    public static readonly int MIN_TACTICSDATASET_POWER = 0;
    public static readonly int MAX_TACTICSDATASET_POWER = 500;
    public static readonly int MIN_TACTICSDATASET_TIMING = 0;
    public static readonly int MAX_TACTICSDATASET_TIMING = 2;
    /// <summary>
    /// The display-sound index runs 0 to 1, one value per slot of TACTICSDATASET_DISPLAYSOUND = 2;
    /// TACTICSDATASET_EFFECT gives four effect slots.
    /// </summary>
    public static readonly int MIN_TACTICSDATASET_DISPLAYSOUND = 0;
    public static readonly int MAX_TACTICSDATASET_DISPLAYSOUND = 1;
    public static readonly int TACTICSDATASET_EFFECT = 4;
    public static readonly int TACTICSDATASET_DISPLAYSOUND = 2;
    #endregion

    #region SkillMaster.json データ定義
    /// <summary>
    /// 戦術特性</summary>
    public static readonly List<string> STR_EFFECT_TYPE = new List<string>() {
					"攻撃", "回復", "蘇生",
					"各特攻付与", "フォース吸収", "フォース増加", "フォース減少",
					"異常", "治療付与", "城壁", "バリア",
					"ステータス強化", "ステータス弱体"
  };
    /// <summary>
    /// 戦術効果</summary>
    public static readonly List<string> STR_EFFECT_TARGET = new List<string>() {
					"敵軍単体", "敵軍一列", "敵軍全体", "敵軍陣営", "自軍単体", "自軍一列", "自軍全体", "自軍陣営"
  };
    /// <summary>
    /// 戦術属性</summary>
    public static readonly List<string> STR_EFFECT_ATTRIBUTE = new List<string>() {
					"火", "水", "風", "土", "光", "闇", "無"
  };

    /// <summary>
    /// Effect power is symmetric, -999 to 999, unlike the skill power range -999 to 1000.
    /// </summary>
    public static readonly int MIN_EFFECT_POWER = -999;
    public static readonly int MAX_EFFECT_POWER = 999;
    #endregion

    #region ItemMaster.json データ定義
    /// <summary>
    /// Labels for ENUM_ITEMDATASET_FLAGS values 0 to 2.
    /// </summary>
    public static readonly List<string> STR_ITEMDATASET_FLAGS = new List<string>() {
					"装備用", "消耗品", "素材"
  };

    public static readonly int MIN_ITEMDATASET_FLAGS = 0;
    public static readonly int MAX_ITEMDATASET_FLAGS = DataSetDef.STR_ITEMDATASET_FLAGS.Count - 1;
    /// <summary>
    /// The per-item maximum 0 to 999 also serves as the equips bound and fills the first eight
    /// entries of MAX_ITEMDATASET_LIMIT.
    /// </summary>
    public static readonly int MIN_ITEMDATASET_MAX = 0;
    public static readonly int MAX_ITEMDATASET_MAX = 999;
    public static readonly int MIN_ITEMDATASET_EQUIPS = MIN_ITEMDATASET_MAX;
    public static readonly int MAX_ITEMDATASET_EQUIPS = MAX_ITEMDATASET_MAX;
    /// <summary>
    /// Rarity runs 0 to 14, fifteen values in all.
    /// </summary>
    public static readonly int MIN_ITEMDATASET_RARE = 0;
    public static readonly int MAX_ITEMDATASET_RARE = 14;
    public static readonly int MIN_ITEMDATASET_PRICE = 0;
    public static readonly int MAX_ITEMDATASET_PRICE = 999999;
    public static readonly int MIN_ITEMDATASET_LIMIT = 0;
    /// <summary>
    /// Fifteen entries, as many as the rarity values 0 to 14: eight of MAX_ITEMDATASET_MAX (999),
    /// then 3, then six entries of 1. MAX_ITEMDATASET_MAX has to be declared above this list
    /// because it is read while the list is built.
    /// </summary>
    public static readonly List<int> MAX_ITEMDATASET_LIMIT = new List<int>() {
					  MAX_ITEMDATASET_MAX, MAX_ITEMDATASET_MAX,
					  MAX_ITEMDATASET_MAX, MAX_ITEMDATASET_MAX,
					  MAX_ITEMDATASET_MAX, MAX_ITEMDATASET_MAX,
					  MAX_ITEMDATASET_MAX, MAX_ITEMDATASET_MAX,
					  3, 1,
					  1, 1,
					  1, 1,
					  1
  };

    public static readonly int MIN_ITEMDATASET_COST = 0;
    public static readonly int MAX_ITEMDATASET_COST = 999;
    public static readonly int ITEMDATASET_STATUS = 4;
    public static readonly int ITEMDATASET_ATTACH = 2;
    #endregion

    #region EquipTypeMaster.json データ定義
    /// <summary>
    /// Sixteen equipment type names, indexed by ENUM_EQUIPTYPE_ID values 0 to 15.
    /// </summary>
    public static readonly List<string> STR_EQUIPTYPE_NAME = new List<string>() {
					"片手", "両手", "斧槍", "射撃", "杖", "鞭", "爪",
					"盾", "鎧", "獣装", "法衣", "装飾", "道具",
					"素材","消耗", "メダル"
  };

    /// <summary>
    /// MAX_EQUIPTYPE_ID follows the list count, 16 - 1 = 15.
    /// </summary>
    public static readonly int MIN_EQUIPTYPE_ID = 0;
    public static readonly int MAX_EQUIPTYPE_ID = STR_EQUIPTYPE_NAME.Count - 1;
    #endregion

    #region ForceDataSetとForceData.json データ定義
    /// <summary>
    /// Labels for ENUM_FORCEDATA_BUDGET; FORCEDATA_BUDGET, FORCEDATA_PAYMENT and FORCEDATA_RESOURCE
    /// all take their count 6 from this list.
    /// </summary>
    public static readonly List<string> STR_FORCEDATA_BUDGET = new List<string>() {
					"食料", "魔力", "資材", "資金", "医学", "軍事"
  };
    /// <summary>
    /// Labels for ENUM_FORCEDATA_RESULTNOW, counted as FORCEDATA_RESULTNOW = 5.
    /// </summary>
    public static readonly List<string> STR_FORCEDATA_RESULTNOW = new List<string>() {
					"勝利数", "敗北数", "撃破数", "死亡数", "スコア"
  };

    /// <summary>
    /// NON_FORCEDATA_INGOT reuses NONINDEX (-1) below the 0 to 999 range.
    /// </summary>
    public static readonly int NON_FORCEDATA_INGOT = NONINDEX;
    public static readonly int MIN_FORCEDATA_INGOT = 0;
    public static readonly int MAX_FORCEDATA_INGOT = 999;
    /// <summary>
    /// Experience caps at 100000000, within int range; lab experience and payment reuse the
    /// experience and budget pairs.
    /// </summary>
    public static readonly int MIN_FORCEDATA_EXP = 0;
    public static readonly int MAX_FORCEDATA_EXP = 100000000;
    public static readonly int MIN_FORCEDATA_BUDGET = 0;
    public static readonly int MAX_FORCEDATA_BUDGET = 999999;
    public static readonly int MIN_FORCEDATA_PAYMENT = MIN_FORCEDATA_BUDGET;
    public static readonly int MAX_FORCEDATA_PAYMENT = MAX_FORCEDATA_BUDGET;
    public static readonly int MIN_FORCEDATA_LABEXP = MIN_FORCEDATA_EXP;
    public static readonly int MAX_FORCEDATA_LABEXP = MAX_FORCEDATA_EXP;

    public static readonly int FORCEDATA_ENSIGN = 1;  //指揮官（援軍枠自動読み込み）
    public static readonly int FORCEDATA_MEDALS = 41;   //地獄のエリクサー(41種類)
    public static readonly int FORCEDATA_INGOT = 12;
    public static readonly int FORCEDATA_BUDGET = DataSetDef.STR_FORCEDATA_BUDGET.Count;
    public static readonly int FORCEDATA_PAYMENT = FORCEDATA_BUDGET;
    /// <summary>
    /// Computed as 7 + 3 = 10; MAX_CHAPTER reads this value further down, so this line has to stay
    /// above it.
    /// </summary>
    public static readonly int FORCEDATA_RESULTINFO = (int)ENUM_MISSION_RANK.Ｇ評価 + 3;//３項目
    public static readonly int FORCEDATA_RESOURCE = DataSetDef.STR_FORCEDATA_BUDGET.Count;
    public static readonly int FORCEDATA_RESULTNOW = DataSetDef.STR_FORCEDATA_RESULTNOW.Count;
    public static readonly int FORCEDATA_LABLEVELS = 250;     //研究レベル
    public static readonly int FORCEDATA_LABOPENS = 250;      //研究解放
    #endregion

    #region ResultDataSetとResultInfo.json データ定義
    /// <summary>
    /// Result counters share the range 0 to 999999.
    /// </summary>
    public static readonly int MIN_RESULTINFO_WIN = 0;
    public static readonly int MAX_RESULTINFO_WIN = 999999;
    public static readonly int MIN_RESULTINFO_LOSE = 0;
    public static readonly int MAX_RESULTINFO_LOSE = 999999;
    public static readonly int MIN_RESULTINFO_KILLED = 0;
    public static readonly int MAX_RESULTINFO_KILLED = 999999;
    public static readonly int MIN_RESULTINFO_DEAD = 0;
    public static readonly int MAX_RESULTINFO_DEAD = 999999;
    public static readonly int MIN_RESULTINFO_SCORE = 0;
    public static readonly int MAX_RESULTINFO_SCORE = 999999;

    /// <summary>
    /// Nine labels: the eight ENUM_MISSIONINFO_SCORE letters G to S at indexes 0 to 7, then "+" at
    /// index 8, which no enum member reaches.
    /// </summary>
    public static readonly List<string> STR_MISSIONINFO_SCORE = new List<string>(){
								"G", "F", "E", "D", "C", "B", "A", "S", "+"
  };
    /// <summary>
    /// Eight ascending fractions from 0 to 1, as many as ENUM_MISSIONINFO_SCORE has members; index
    /// 3 (D) holds 0.1 and index 7 (S) holds 1.
    /// </summary>
    public static readonly List<float> LIST_MISSIONINFO_SCORE = new List<float>(){
								0f, 0.02f, 0.05f, 0.1f, 0.2f, 0.4f, 0.6f, 1f
  };
    /// <summary>
    /// Clash, win and loss counts each cap at 9999, and the rate is a float up to 9999.999.
    /// </summary>
    public static readonly int MIN_MISSIONINFO_CLASH = 0;
    public static readonly int MAX_MISSIONINFO_CLASH = 9999;
    public static readonly int MIN_MISSIONINFO_WINS = 0;
    public static readonly int MAX_MISSIONINFO_WINS = 9999;
    public static readonly int MIN_MISSIONINFO_LOSE = 0;
    public static readonly int MAX_MISSIONINFO_LOSE = 9999;
    public static readonly float MIN_MISSIONINFO_RATE = 0;//Generalの判定例外用
    public static readonly float MAX_MISSIONINFO_RATE = 9999.999f;
    public static readonly int MIN_MISSIONINFO_KILLED = 0;
    public static readonly int MAX_MISSIONINFO_KILLED = 99999999;
    #endregion

    #region BaseInfo.json データ定義
    /// <summary>
    /// Labels for ENUM_BASEINFO_CATEGORY values 0 to 5.
    /// </summary>
    public static readonly List<string> STR_BASEINFO_CATEGORY = new List<string>() {
					"農業", "魔術", "工業", "商業", "医療", "軍事"
  };
    /// <summary>
    /// Resource labels for ENUM_BASEINFO_TYPE values 0 to 3; 無し = -1 has no entry.
    /// </summary>
    public static readonly List<string> STR_BASEINFO_TYPE = new List<string>() {
					"食料", "魔力", "資材", "資金"
  };

    public static readonly int MIN_BASEINFO_CATEGORY = 0;
    public static readonly int MAX_BASEINFO_CATEGORY = DataSetDef.STR_BASEINFO_CATEGORY.Count;
    /// <summary>
    /// Base rank runs 1 to 99 and the coefficient 0 to 50.
    /// </summary>
    public static readonly int MIN_BASEINFO_RANK = 1;
    public static readonly int MAX_BASEINFO_RANK = 99;
    public static readonly int MIN_BASEINFO_ADDS = 0;//攻城率
    public static readonly int MAX_BASEINFO_ADDS = 999999;
    public static readonly int MIN_BASEINFO_COEFFICIENT = 0;//研究係数
    public static readonly int MAX_BASEINFO_COEFFICIENT = 50;
    /// <summary>
    /// MIN_BASEINFO_TYPE = -1 admits ENUM_BASEINFO_TYPE.無し, and MAX_BASEINFO_TYPE evaluates to 4 -
    /// 1 = 3.
    /// </summary>
    public static readonly int MIN_BASEINFO_TYPE = -1;
    public static readonly int MAX_BASEINFO_TYPE = DataSetDef.STR_BASEINFO_TYPE.Count - 1;

    public static readonly int BASEINFO_COEFFICIENT = 2;//研究係数参照値
    public static readonly int BASEINFO_TYPE = 2;
    #endregion

    #region DomesticData.json データ定義
    /// <summary>
    /// 地図上の勢力集計区分
    /// </summary>
    public enum ENUM_DOMESTICDATA_MAPCOUNT
    {
        /// <summary>
        /// Four tallies 0 to 3 in STR_DOMESTICDATA_MAPCOUNT order with 総計 last;
        /// ENUM_DOMESTICFUNCTION_DOMINION_COUNT repeats the same four names.
        /// </summary>
        自軍, 敵軍, 無所属, 総計
    }
    public static readonly List<string> STR_DOMESTICDATA_MAPCOUNT = new List<string>() {
					"自軍", "敵軍", "無所属", "総計"
  };
    /// <summary>
    /// DOMESTICDATA_TOTAL counts the four resources, and the next three counts all follow
    /// STR_BASEINFO_CATEGORY, so each is 6 and all three change if a category is added.
    /// </summary>
    public static readonly int DOMESTICDATA_TOTAL = DataSetDef.STR_BASEINFO_TYPE.Count;
    public static readonly int DOMESTICDATA_CITY = DataSetDef.STR_BASEINFO_CATEGORY.Count;
    public static readonly int DOMESTICDATA_MAPCOUNT = DataSetDef.STR_BASEINFO_CATEGORY.Count;
    public static readonly int DOMESTICDATA_MAPOVERRIDECOUNT = DataSetDef.STR_BASEINFO_CATEGORY.Count;
    #endregion

    #region ResourceData.json データ定義
    /// <summary>
    /// Current resource amounts cap at 9999999, with a separate 999 cap; additions and rewards
    /// share the larger cap, which MAX_BATTLESKILLWORK_X also reads.
    /// </summary>
    public static readonly int MIN_RESOURCEDATA_NOW = 0;
    public static readonly int MAX_RESOURCEDATA_NOW = 9999999;
    public static readonly int MAX_RESOURCEDATA_NOW999 = 999;
    public static readonly int MIN_RESOURCEDATA_ADD = 0;
    public static readonly int MAX_RESOURCEDATA_ADD = 9999999;
    public static readonly int MIN_RESOURCEDATA_REWARD = 0;
    public static readonly int MAX_RESOURCEDATA_REWARD = 9999999;
    #endregion

    #region GeograpyDataSetとGeographyData.json データ定義
    /// <summary>
    /// 地形効果の属性区分
    /// </summary>
    public enum ENUM_GEOGRAPHDATASET_EFFECT
    {
        /// <summary>
        /// Same twenty names and order as ENUM_TRIBE, indexing STR_GEOGRAPHDATASET_EFFECT.
        /// </summary>
        男, 女, 人, 魔, 神, 獣, 樹, 海, 器, 竜, 死, 蟲, 炎, 雷, 氷, 毒, 飛, 騎, 夜, 超
    }
    /// <summary>
    /// Twenty labels; GEOGRAPHDATASET_EFFECT takes its count from this list.
    /// </summary>
    public static readonly List<string> STR_GEOGRAPHDATASET_EFFECT = new List<string>() {
					"男", "女", "人", "魔", "神", "獣", "樹", "海", "器",
					"竜", "死", "蟲", "炎", "雷", "氷", "毒", "飛", "騎",
					"夜", "超"
  };

    /// <summary>
    /// Each terrain effect starts at 0 and ranges from -99 to 99.
    /// </summary>
    public static readonly int INIT_GEOGRAPHDATASET_EFFECT = 0;
    public static readonly int MIN_GEOGRAPHDATASET_EFFECT = -99;
    public static readonly int MAX_GEOGRAPHDATASET_EFFECT = 99;
    public static readonly int MIN_GEOGRAPHDATASET_TYPE = 0;
    public static readonly int MAX_GEOGRAPHDATASET_TYPE = 999999;

    public static readonly int GEOGRAPHDATASET_IMAGE = 2;
    public static readonly int GEOGRAPHDATASET_EFFECT = DataSetDef.STR_GEOGRAPHDATASET_EFFECT.Count;
    #endregion

    #region GameDataSetとゲームデータの定義
    /// <summary>
    /// Labels for ENUM_DIFFICULTY in value order.
    /// </summary>
    public static readonly List<string> STR_DIFFICULTY = new List<string>() {
					"VeryEasy", "Easy", "Normal", "Hard", "VeryHard", "Nightmare"
  };
    /// <summary>
    /// Ten labels for ENUM_DIFFICULTY2, written with digits where the enum names use kanji
    /// numerals, so Enum.ToString() does not give these strings.
    /// </summary>
    public static readonly List<string> STR_DIFFICULTY2 = new List<string>() {
					"バーサク０", "バーサク１", "バーサク２", "バーサク３", "バーサク４", "バーサク５", "バーサク６", "バーサク７", "バーサク８", "バーサク９"
  };
    public static readonly List<string> STR_GAMEMODE = new List<string>() {
					"通常モード", "専用モード"
  };
    /// <summary>
    /// Labels for ENUM_TRANSFERS, each with a parenthesised note, so they differ from the enum
    /// names.
    /// </summary>
    public static readonly List<string> STR_TRANSFERS = new List<string>() {
					"引継無し(新生軍)", "通常引継(遺産相続)"
  };
    /// <summary>
    /// Seven labels, one per ENUM_RESULT member in ascending value; index 3 is "戦闘中", the label for
    /// value 0.
    /// </summary>
    public static readonly List<string> STR_RESULT = new List<string>() {
					"skip勝利", "勝利<優勢>", "完勝<全滅>", "戦闘中", "完敗<全滅>", "惜敗<劣勢>", "撤退"
  };
    /// <summary>
    /// Labels for ENUM_FINALREWARDLIST, six entries like GAMEDATA_FINALREWARDLIST.
    /// </summary>
    public static readonly List<string> STR_FINALREWARDLIST = new List<string>() {
					"食料", "魔力", "資材", "資金", "戦果ダメージ累計", "被害ダメージ累計"
  };

    /// <summary>
    /// INIT_DIFFICULTY = 2 is Normal; both MAX_ difficulty bounds follow their label lists, giving
    /// 5 and 9.
    /// </summary>
    public static readonly int MIN_DIFFICULTY = 0;
    public static readonly int INIT_DIFFICULTY = 2;
    public static readonly int MAX_DIFFICULTY = DataSetDef.STR_DIFFICULTY.Count - 1;
    public static readonly int MIN_DIFFICULTY2 = 0;
    public static readonly int INIT_DIFFICULTY2 = 0;
    public static readonly int MAX_DIFFICULTY2 = DataSetDef.STR_DIFFICULTY2.Count - 1;
    public static readonly int MIN_GAMEMODE = 0;
    public static readonly int MAX_GAMEMODE = DataSetDef.STR_GAMEMODE.Count - 1;
    public static readonly int MIN_TRANSFERS = 0;
    public static readonly int MAX_TRANSFERS = DataSetDef.STR_GAMEMODE.Count - 1;
    /// <summary>
    /// Turn and mission counts each run 0 to 999.
    /// </summary>
    public static readonly int MIN_TURN = 0;
    public static readonly int MAX_TURN = 999;
    public static readonly int MIN_MISSIONS = 0;
    public static readonly int MAX_MISSIONS = 999;
    /// <summary>
    /// The chapter range 0 to 9 comes from FORCEDATA_RESULTINFO - 1, that is 10 - 1.
    /// </summary>
    public static readonly int MIN_CHAPTER = 0;
    public static readonly int MAX_CHAPTER = DataSetDef.FORCEDATA_RESULTINFO - 1;
    /// <summary>
    /// Stage allows -1 below its 0-based range, up to 99999.
    /// </summary>
    public static readonly int MIN_STAGE = -1;
    public static readonly int MAX_STAGE = 99999;
    public static readonly int MIN_ADVANCE = 0;
    public static readonly int MAX_ADVANCE = 999999999;
    /// <summary>
    /// Literal screen mode bounds 0 to 9 covering the ten ENUM_SCREENMODE members.
    /// </summary>
    public static readonly int MIN_SCREENMODE = 0;
    public static readonly int MAX_SCREENMODE = 9;

    public static readonly int MIN_MISSIONCLEAR = 0;
    public static readonly int MAX_MISSIONCLEAR = 99;

    /// <summary>
    /// Law, chaos and ruin scores share 0 to 999.
    /// </summary>
    public static readonly int MIN_LAW = 0;
    public static readonly int MAX_LAW = 999;
    public static readonly int MIN_CHAOS = 0;
    public static readonly int MAX_CHAOS = 999;
    public static readonly int MIN_RUIN = 0;
    public static readonly int MAX_RUIN = 999;
    public static readonly int MIN_MOVED = 0;
    public static readonly int MAX_MOVED = 99;
    /// <summary>
    /// Route bounds 0 to 6 cover all seven ENUM_ROUTE members.
    /// </summary>
    public static readonly int MIN_ROUTE = 0;
    public static readonly int MAX_ROUTE = 6;
    public static readonly int MIN_CLEAR = 0;
    public static readonly int MAX_CLEAR = 999;
    public static readonly int MIN_GAMEOVER = 0;
    public static readonly int MAX_GAMEOVER = 999;
    /// <summary>
    /// Read from ENUM_RESULT's end members, -3 and 3, so the range follows the enum only while
    /// skip勝利 and 撤退 stay at its ends.
    /// </summary>
    public static readonly int MIN_RESULT = (int)DataSetDef.ENUM_RESULT.skip勝利;
    public static readonly int MAX_RESULT = (int)DataSetDef.ENUM_RESULT.撤退;

    /// <summary>
    /// Battle rounds run 0 to 10.
    /// </summary>
    public static readonly int MIN_BATTLEROUND = 0;
    public static readonly int MAX_BATTLEROUND = 10;    //ラウンド最大

    public static readonly int MIN_FINALREWARDLIST = 0;
    public static readonly int MAX_FINALREWARDLIST = 9999999;

    /// <summary>
    /// The battle count starts at 1 rather than 0.
    /// </summary>
    public static readonly int MIN_COUNTBATTLE = 1;
    public static readonly int MAX_COUNTBATTLE = 9999;
    public static readonly int GAMEDATA_BONUS = 4;
    public static readonly int GAMEDATA_STARTTIME = 2;
    public static readonly int GAMEDATA_BGM = 4;
    public static readonly int GAMEDATA_MESSAGE = 20;
    public static readonly int GAMEDATA_SCRIPTS = 200;
    public static readonly int GAMEDATA_FINALVIEWLIST = 10;
    public static readonly int GAMEDATA_FINALREWARDLIST = 6;
    public static readonly int GAMEDATA_MISSIONBATTLEDATAS = 4;
    #endregion

    #region PhaseDataSetとPhaseData.json データ定義
    /// <summary>
    /// Phase basic, added and current values each run 0 to 99.
    /// </summary>
    public static readonly int MIN_PHASEDATA_BASIC = 0;
    public static readonly int MAX_PHASEDATA_BASIC = 99;
    public static readonly int MIN_PHASEDATA_ADD = 0;
    public static readonly int MAX_PHASEDATA_ADD = 99;
    public static readonly int MIN_PHASEDATA_NOW = 0;
    public static readonly int MAX_PHASEDATA_NOW = 99;
    #endregion

    #region MissionDataSetとMissionData.json データ定義
    /// <summary>
    /// Labels for ENUM_MISSIONDATASET_CATEGORY values 0 to 3.
    /// </summary>
    public static readonly List<string> STR_MISSIONDATASET_CATEGORY = new List<string>() {
					"ダンジョン", "バトルイベント","Ｈイベント", "会話イベント"
  };

    /// <summary>
    /// Chapter allows -2 and -1 below 0 and goes up to 8; MAX_MISSIONDATASET_LIMIT reuses that 8.
    /// </summary>
    public static readonly int MIN_MISSIONDATASET_CHAPTER = -2;
    public static readonly int MAX_MISSIONDATASET_CHAPTER = 8;
    public static readonly int MIN_MISSIONDATASET_TYPE = -1;
    public static readonly int MAX_MISSIONDATASET_TYPE = 99;
    public static readonly int MIN_MISSIONDATASET_CATEGORY = 0;
    public static readonly int MAX_MISSIONDATASET_CATEGORY = DataSetDef.STR_MISSIONDATASET_CATEGORY.Count - 1;
    /// <summary>
    /// Mission difficulty runs 1 to 9.
    /// </summary>
    public static readonly int MIN_MISSIONDATASET_DIFF = 1;
    public static readonly int MAX_MISSIONDATASET_DIFF = 9;
    /// <summary>
    /// The limit range starts at ENUM_MISSIONDATASET_LIMIT.特殊条件 (-1), so 期限無し = 0 and limits 1 to 8
    /// are all valid.
    /// </summary>
    public static readonly int MIN_MISSIONDATASET_LIMIT = (int)DataSetDef.ENUM_MISSIONDATASET_LIMIT.特殊条件;
    public static readonly int MAX_MISSIONDATASET_LIMIT = MAX_MISSIONDATASET_CHAPTER;
    public static readonly int MIN_MISSIONDATASET_MOVED = 0;
    public static readonly int MAX_MISSIONDATASET_MOVED = 9;
    public static readonly int MIN_MISSIONDATASET_COSTTURN = 0;
    public static readonly int MAX_MISSIONDATASET_COSTTURN = 99;
    public static readonly int MIN_MISSIONDATASET_PROVISION = 0;
    public static readonly int MAX_MISSIONDATASET_PROVISION = 999;
    public static readonly int MIN_MISSIONDATASET_GOAL = 0;
    public static readonly int MAX_MISSIONDATASET_GOAL = 999;
    public static readonly int MIN_MISSIONDATASET_ATTACKS = 0;
    public static readonly int MAX_MISSIONDATASET_ATTACKS = 999;

    public static readonly int MISSIONDATASET_CHARACTER = 2;
    #endregion

    #region RewardDataSetとRewardData.json データ定義
    /// <summary>
    /// Reward resource amounts cap at 99999; REWARDDATA_RESOURCE and REWARDDATA_SPECIAL each give
    /// six slots.
    /// </summary>
    public static readonly int MIN_REWARDDATA_RESOURCE = 0;
    public static readonly int MAX_REWARDDATA_RESOURCE = 99999;

    public static readonly int REWARDDATA_RESOURCE = 6;
    public static readonly int REWARDDATA_SPECIAL = 6;
    #endregion

    #region 戦闘データコントロールの定義
    /// <summary>
    /// Battle result bounds alias MIN_RESULT and MAX_RESULT, -3 to 3; the attacker index runs 0 to
    /// 1.
    /// </summary>
    public static readonly int MIN_BATTLEDATACONTROL_RESULT = DataSetDef.MIN_RESULT;
    public static readonly int MAX_BATTLEDATACONTROL_RESULT = DataSetDef.MAX_RESULT;
    public static readonly int MIN_BATTLEDATACONTROL_ATTACKER = 0;
    public static readonly int MAX_BATTLEDATACONTROL_ATTACKER = 1;

    /// <summary>
    /// All four counts resolve to DIVISIONDATASET_DOMINION_COUNT = 3 through a chain of aliases, so
    /// changing that one field changes all four.
    /// </summary>
    public static readonly int BATTLEDATACONTROL_PLAYER = DIVISIONDATASET_DOMINION_COUNT;
    public static readonly int BATTLEDATACONTROL_ENEMY = BATTLEDATACONTROL_PLAYER;
    public static readonly int BATTLEDATACONTROL_ASSISTPLAYER = BATTLEDATACONTROL_PLAYER;                //援軍指揮官枠
    public static readonly int BATTLEDATACONTROL_ASSISTENEMY = BATTLEDATACONTROL_ASSISTPLAYER;//援軍指揮官枠
    #endregion

    #region 援軍指揮官作成用データの定義

    /// <summary>
    /// Both assist counts are also DIVISIONDATASET_DOMINION_COUNT, 3.
    /// </summary>
    public static readonly int ASSISTDATACONTROL_PLAYER = DIVISIONDATASET_DOMINION_COUNT;
    public static readonly int ASSISTDATACONTROL_ENEMY = ASSISTDATACONTROL_PLAYER;
    #endregion

    #region TitleベースマスターとTitleカスタムマスターに付与するアイテムデータの定義
    /// <summary>
    /// Labels for ENUM_TITLEDATASET_POS values 0 to 2.
    /// </summary>
    public static readonly List<string> STR_TITLEDATASET_POS = new List<string>() {
					"両方可", "接頭のみ", "接尾のみ"
  };

    /// <summary>
    /// Title rank runs 0 to 99, and MAX_TITLEDATASET_POS evaluates to 3 - 1 = 2.
    /// </summary>
    public static readonly int MIN_TITLEDATASET_RANK = 0;
    public static readonly int MAX_TITLEDATASET_RANK = 99;
    public static readonly int MIN_TITLEDATASET_POS = 0;
    public static readonly int MAX_TITLEDATASET_POS = DataSetDef.STR_TITLEDATASET_POS.Count - 1;

    public static readonly int TITLEDATASET_MEDAL = 3;
    public static readonly int TITLEDATASET_STATUS = 4;
    #endregion

    #region ScriptEventDataSetとScriptEventData.jsonにデータの定義
    /// <summary>
    /// Literal bounds 0 to 2 covering the three members each of ENUM_SCRIPTEVENTDATASET_TYPE and
    /// ENUM_SCRIPTEVENTDATASET_SIDE.
    /// </summary>
    public static readonly int MIN_SCRIPTEVENTDATASET_TYPE = 0;
    public static readonly int MAX_SCRIPTEVENTDATASET_TYPE = 2;
    public static readonly int MIN_SCRIPTEVENTDATASET_SIDE = 0;
    public static readonly int MAX_SCRIPTEVENTDATASET_SIDE = 2;
    #endregion

    #region MedalDataSetとMedalData.json定義
    /// <summary>
    /// Medal category 0 is the NON_ value and valid categories start at 1, unlike the other int
    /// NON_ fields, which are -1.
    /// </summary>
    public static readonly int NON_MEDALDATA_CATEGORY = 0;
    public static readonly int MIN_MEDALDATA_CATEGORY = 1;
    public static readonly int MAX_MEDALDATA_CATEGORY = 999;
    #endregion

    #region PassiveDataSetとPassiveData.jsonにデータの定義
    /// <summary>
    /// Passive type bounds 0 to 10 include the unnamed gap 7 to 9 in ENUM_PASSIVEDATASET_TYPE.
    /// </summary>
    public static readonly int MIN_PASSIVEDATASET_TYPE = 0;
    public static readonly int MAX_PASSIVEDATASET_TYPE = 10;

    /// <summary>
    /// Passive limits run -999 to 999 and default to MININDEX, 0.
    /// </summary>
    public static readonly int MIN_PASSIVEDATASET_LIMIT = -999;
    public static readonly int INIT_PASSIVEDATASET_LIMIT = MININDEX;
    public static readonly int MAX_PASSIVEDATASET_LIMIT = 999;
    #endregion

    #region 本編におけるドロップ率関係設定
    public static readonly int INIT_ENCMAG = 1;
    /// <summary>
    /// ITEM_RARE_COUNT = 14 equals MAX_ITEMDATASET_RARE and the largest value in DROP13.
    /// </summary>
    public static readonly int ITEM_DROP_COUNT = 12;
    public static readonly int ITEM_RARE_COUNT = 14;
    /// <summary>
    /// Forty-two strictly ascending values from 0 to 66000, 23 on the first line and 19 on the
    /// second.
    /// </summary>
    public static readonly List<int> DROPRATE = new List<int>() { 0, 20, 40, 80, 160, 240, 320, 480, 640, 800, 960, 1280, 1600, 1800, 2400, 3200, 4000, 4800, 5600, 6600, 7600, 8600, 9900,//01-23
															11200, 12500, 14000, 15500, 17000, 18700, 20400, 22100, 24000, 25900, 27800, 29700, 32000, 35000, 39000, 44000, 49500, 56500, 66000};
    /// <summary>
    /// Forty-three non-decreasing values from 0 to 14, mostly in runs of three, so several
    /// consecutive indexes give one value: indexes 5 to 7 all give 3 and the last five entries give
    /// 14.
    /// </summary>
    public static readonly List<int> DROP13 = new List<int>(){
															0,1,1,2,2,3,3,3,4,4,4,5,5,5,6,6,6,7,7,7,8,8,8,9,9,9,10,10,10,11,11,11,12,12,12,13,13,13,14,14,14,14,14};
    /// <summary>
    /// Rank letters in ENUM_MISSION_RANK order, S first.
    /// </summary>
    public static readonly List<string> STR_MISSION_RANK = new List<string>(){
										"S", "A", "B", "C", "D", "E", "F", "G"
  };
    /// <summary>
    /// Index 0 holds null and index 1 holds "+"; C# string concatenation treats the null entry as
    /// empty, while calling a method on it throws NullReferenceException.
    /// </summary>
    public static readonly List<string> STR_MISSION_RANKPLUS = new List<string>(){
										null, "+"
  };
    /// <summary>
    /// Eight entries, as many as STR_MISSION_RANK: 0 first, then decreasing to -10.
    /// </summary>
    public static readonly List<int> REM_BORDER = new List<int>(){
											0, -1, -2, -3, -4, -6, -8, -10
  };
    /// <summary>
    /// Eight decreasing values, 48 down to 1.
    /// </summary>
    public static readonly List<int> REM_POINT = new List<int>(){
											48, 32, 16, 8, 4, 3, 2, 1
  };
    /// <summary>
    /// Eight decreasing values, 10 down to 0.
    /// </summary>
    public static readonly List<int> REM_STONE = new List<int>(){
											10, 8, 6, 4, 3, 2, 1, 0
  };
    /// <summary>
    /// Five ascending values from 0 to 10, fewer than the eight ranks.
    /// </summary>
    public static readonly List<int> REM_GET_MATERIAL = new List<int>(){
											0, 2, 4, 6, 10
  };
    /// <summary>
    /// Eight decreasing values from 1000 down to 0.
    /// </summary>
    public static readonly List<int> REM_SCORERATE = new List<int>(){
											1000, 600, 400, 200, 100, 50, 20, 0
  };
    /// <summary>
    /// Fourteen entries falling by 10 from 90 to 10, then five zeros.
    /// </summary>
    public static readonly List<int> REM_CRUSHMONEY_RATE = new List<int>(){
											90, 80, 70, 60, 50, 40, 30, 20, 10, 0, 0, 0, 0, 0
  };
    /// <summary>
    /// Eight item names, the first seven identical.
    /// </summary>
    public static readonly List<string> REM_ETC = new List<string>(){
										"地獄のエリクサー", "地獄のエリクサー", "地獄のエリクサー", "地獄のエリクサー",
											"地獄のエリクサー", "地獄のエリクサー", "地獄のエリクサー", "腰蓑"
  };
    /// <summary>
    /// Medallion reward counts run 1 to 3 and the rate is a float from 0 to 6.
    /// </summary>
    public static readonly int MIN_MEDALLION_REWARD = 1;
    public static readonly int MAX_MEDALLION_REWARD = 3;
    public static readonly float MIN_MEDALLION_RATE = 0;
    public static readonly float MAX_MEDALLION_RATE = 6f;
    /// <summary>
    /// Fourteen entries: 100 twice, falling to 0 at index 7, then -1 for indexes 8 to 13, below the
    /// range of the earlier entries.
    /// </summary>
    public static readonly List<int> REM_MEDALLION_LISTRATE = new List<int>(){
											100, 100, 80, 60, 30, 20, 10, 0, -1, -1, -1, -1, -1, -1
  };
    #endregion

    #region 戦闘軍の定義
    /// <summary>
    /// ドミニオン関係
    /// </summary>
    public enum ENUM_DOMINIONS_NAME
    {
        /// <summary>
        /// Fourteen army names numbered 0 to 13 in STR_DOMINIONS_NAME order; the last display
        /// string has a separator that the last identifier lacks, so Enum.ToString() does not
        /// reproduce it.
        /// </summary>
        ティア軍, アルトン軍, クシナダ軍, ニヴェルネ軍, 神聖メスキア軍, デルピュネ軍, ディアボロス軍, バシュトラ軍, ガンダルファ軍, ネフティス軍, 骸獣群, 機神軍, アンノウン, ラグナイデア
    }

    /// <summary>
    /// Same four names as ENUM_DOMESTICDATA_MAPCOUNT; DOMESTICFUNCTION_DOMINION_COUNT is a literal
    /// 4 equal to this enum's member count.
    /// </summary>
    public enum ENUM_DOMESTICFUNCTION_DOMINION_COUNT
    {
        自軍, 敵軍, 無所属, 総計
    }
    public static readonly int DOMESTICFUNCTION_DOMINION_COUNT = 4;//クリアー情報更新追加　陣営が増えればここも増やさなければならない仮に４つとしておく
    #endregion

    #region 戦闘における軍の強さバランス定義
    public static readonly string STR_BATTLECALC = "BattleCalc";
    /// <summary>
    /// Player divisions take indexes 0 to 2 and enemy divisions 3 to 5, the enemy range derived
    /// from the player maximum as 2 + 1 and 2 + 3; positions within a division run 0 to 6 / 2 - 1 =
    /// 2.
    /// </summary>
    public static readonly int MIN_BATTLECALC_BATTLEDIVISION_PLAYER = 0;
    public static readonly int MAX_BATTLECALC_BATTLEDIVISION_PLAYER = 2;//プレイヤー側師団数制限
    public static readonly int MIN_BATTLECALC_BATTLEDIVISION_ENEMY = MAX_BATTLECALC_BATTLEDIVISION_PLAYER + 1;
    public static readonly int MAX_BATTLECALC_BATTLEDIVISION_ENEMY = MAX_BATTLECALC_BATTLEDIVISION_PLAYER + 3;//エネミー側師団数制限
    public static readonly int MIN_BATTLECALC_BATTLEDIVISION_POSITION = 0;
    public static readonly int MAX_BATTLECALC_BATTLEDIVISION_POSITION = DataSetDef.DIVISIONDATASET_DIVS / 2 - 1;//師団内ユニット数
    /// <summary>
    /// Two sides; the per-side count is (p + 3) - p for player maximum p, which stays 3 whatever p
    /// is, so the total stays 3 × 2 = 6.
    /// </summary>
    public static readonly int BATTLECALC_BATTLESIDE = 2;
    public static readonly int BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE = MAX_BATTLECALC_BATTLEDIVISION_ENEMY - MAX_BATTLECALC_BATTLEDIVISION_PLAYER;
    public static readonly int BATTLECALC_BATTLEDIVISION_COUNT = BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE * 2;
    #endregion

    #region 特殊戦闘フラグの定義
    public static readonly int MAX_CHECKTARGETSKILL = 10;   //0～9
    /// <summary>
    /// Display names for ENUM_CHECKTARGET_DEF values 0 to 4.
    /// </summary>
    public static readonly List<string> STR_CHECKTARGET_DEF = new List<string>(){
					   "標的後逸", "前進防御", "防御布陣", "麻痺攻撃", "魅了攻撃"
  };
    /// <summary>
    /// Six skill IDs indexed by ENUM_CHECKTARGET_DEF2 values 0 to 5; the 麻痺攻撃 and 魅了攻撃 positions
    /// hold H104 and H106, the same IDs TAGAILMENTNAME maps those names to.
    /// </summary>
    public static readonly List<string> STR_CHECKTARGET_DEF2 = new List<string>(){
					   "J016", "J015", "L032", "H104", "H106", "U032"
  };
    public static readonly List<string> STR_G001_005 = new List<string>(){
					  "G001", "G002", "G003", "G004", "G005"
  };
    /// <summary>
    /// Holds the same seven IDs as STR_CHECKDEFENCESKILLID, but as a separate list object.
    /// </summary>
    public static readonly List<string> STR_J001_007 = new List<string>(){
					  "J001", "J002", "J003", "J004", "J005", "J006", "J007"
  };
    public static readonly List<string> STR_CHECKATTACKSKILL = new List<string>(){
					   "側面攻撃", "遠隔攻撃", "遠隔反撃", "次元斬撃", "貫通攻撃", "扇形攻撃", "十字攻撃", "全域攻撃", "軍団攻撃"
  };
    /// <summary>
    /// Attack skill IDs by position, not in numeric order: indexes 0 to 3 hold I010, I011, I012 and
    /// I016, and indexes 4 to 8 hold I001 to I005.
    /// </summary>
    public static readonly List<string> STR_CHECKATTACKSKILLID = new List<string>(){
					  "I010", "I011", "I012", "I016", "I001", "I002", "I003", "I004", "I005"
  };
    /// <summary>
    /// Names for ENUM_CHECKDEFENCESKILL values 0 to 6.
    /// </summary>
    public static readonly List<string> STR_CHECKDEFENCESKILL = new List<string>(){
					   "側面無効", "遠隔無効", "貫通無効", "扇形無効", "十字無効", "全域無効", "範囲無効"
  };
    public static readonly List<string> STR_CHECKDEFENCESKILLID = new List<string>(){
					  "J001", "J002", "J003", "J004", "J005", "J006", "J007"
  };
    public static readonly List<string> STR_STATUS = new List<string>(){
					  "攻撃", "防御", "速度", "知力"
  };
    /// <summary>
    /// Two entries share the ID "F009" with different timing and type, so matching on the ID alone
    /// cannot tell them apart; the timing or type is needed as well.
    /// </summary>
    public static readonly List<ChangeSkillType> CHANGE_SKILLTYPE = new List<ChangeSkillType>(){
					new ChangeSkillType("F009", SkillConfig.SkillBase.SkillTiming.ラウンド, SkillConfig.SkillBase.SkillType.Passive0),
					new ChangeSkillType("F009", SkillConfig.SkillBase.SkillTiming.継続, SkillConfig.SkillBase.SkillType.Passive2)
  };

    #endregion

    #region バトルスキルワークの定義
    /// <summary>
    /// Skill work bounds are named by skill letter and, where one skill differs, by full ID; most
    /// caps are 1, 100 or 999, with other skill-specific caps in between.
    /// </summary>
    public static readonly int MIN_BATTLESKILLWORK_A = 0;
    public static readonly int MAX_BATTLESKILLWORK_A = 100;
    public static readonly int MIN_BATTLESKILLWORK_B = 0;
    public static readonly int MAX_BATTLESKILLWORK_B = 100;
    public static readonly int MIN_BATTLESKILLWORK_C = 0;
    public static readonly int MAX_BATTLESKILLWORK_C = 100;
    public static readonly int MIN_BATTLESKILLWORK_D = 0;
    public static readonly int MAX_BATTLESKILLWORK_D = 999;
    public static readonly int MIN_BATTLESKILLWORK_D003 = 0;
    public static readonly int MAX_BATTLESKILLWORK_D003 = 100;
    public static readonly int MIN_BATTLESKILLWORK_D004 = 0;
    public static readonly int MAX_BATTLESKILLWORK_D004 = 600;
    public static readonly int MIN_BATTLESKILLWORK_E = 0;
    public static readonly int MAX_BATTLESKILLWORK_E = 100;
    public static readonly int MIN_BATTLESKILLWORK_F = 0;
    public static readonly int MAX_BATTLESKILLWORK_F = 100;
    public static readonly int MIN_BATTLESKILLWORK_G = 0;
    public static readonly int MAX_BATTLESKILLWORK_G = 1;
    public static readonly int MIN_BATTLESKILLWORK_H = 0;
    public static readonly int MAX_BATTLESKILLWORK_H = 999;
    public static readonly int MIN_BATTLESKILLWORK_H001 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H001 = 8;

    /// <summary>
    /// 異常攻撃関連スキルワーク
    /// </summary>
    public static readonly int MIN_BATTLESKILLWORK_H003 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H003 = 50;
    public static readonly int MIN_BATTLESKILLWORK_H004 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H004 = 2;
    public static readonly int MIN_BATTLESKILLWORK_H005 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H005 = 1;
    public static readonly int MIN_BATTLESKILLWORK_H006 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H006 = 2;
    public static readonly int MIN_BATTLESKILLWORK_H007 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H007 = 1;
    public static readonly int MIN_BATTLESKILLWORK_H008 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H008 = 1;
    public static readonly int MIN_BATTLESKILLWORK_H013 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H013 = 100;
    public static readonly int COUNT_BATTLESKILLWORK_H014 = 2;
    public static readonly int RATE_BATTLESKILLWORK_H114 = 450;//H114=HPの45%を超える攻撃
    public static readonly int MIN_BATTLESKILLWORK_H015 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H015 = 100;
    public static readonly int COUNT_BATTLESKILLWORK_H015 = 2;
    public static readonly int RATE_BATTLESKILLWORK_H115 = 850;//H115=HPの85%以下から発動

    public static readonly int MIN_BATTLESKILLWORK_H050 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H050 = 1;
    public static readonly int MIN_BATTLESKILLWORK_H051 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H051 = 1;
    public static readonly int MIN_BATTLESKILLWORK_H052 = 0;
    public static readonly int MAX_BATTLESKILLWORK_H052 = 100;//Ｈ０５２は５０％なのでＡＩでの発動率判定用に参照

    public static readonly int MIN_BATTLESKILLWORK_I = 0;
    public static readonly int MAX_BATTLESKILLWORK_I = 1;
    public static readonly int MIN_BATTLESKILLWORK_I005 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I005 = 3;
    public static readonly int MIN_BATTLESKILLWORK_I010 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I010 = 999;
    public static readonly int MIN_BATTLESKILLWORK_I011 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I011 = 1;
    public static readonly int MIN_BATTLESKILLWORK_I012 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I012 = 1;
    public static readonly int MIN_BATTLESKILLWORK_I013 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I013 = 999;
    public static readonly int MIN_BATTLESKILLWORK_I014 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I014 = 999;
    public static readonly int MIN_BATTLESKILLWORK_I015 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I015 = 99;
    public static readonly int MIN_BATTLESKILLWORK_I016 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I016 = 75;
    public static readonly int MIN_BATTLESKILLWORK_I017 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I017 = 999;
    public static readonly int MIN_BATTLESKILLWORK_I018 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I018 = 75;
    public static readonly int MIN_BATTLESKILLWORK_I019 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I019 = 999;
    public static readonly int MIN_BATTLESKILLWORK_I020 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I020 = 999;
    public static readonly int MIN_BATTLESKILLWORK_I021 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I021 = 90;
    public static readonly int MIN_BATTLESKILLWORK_I022 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I022 = 6;
    public static readonly int MIN_BATTLESKILLWORK_I023 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I023 = 999;
    public static readonly int MIN_BATTLESKILLWORK_I024 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I024 = 1;
    public static readonly int MIN_BATTLESKILLWORK_I025 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I025 = 100;
    public static readonly int MIN_BATTLESKILLWORK_I026 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I026 = 1;
    public static readonly int MIN_BATTLESKILLWORK_I027 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I027 = 1;
    public static readonly int MIN_BATTLESKILLWORK_I028 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I028 = 999;
    public static readonly int MIN_BATTLESKILLWORK_I029 = 0;
    public static readonly int MAX_BATTLESKILLWORK_I029 = 999;
    public static readonly int MIN_BATTLESKILLWORK_J = 0;
    public static readonly int MAX_BATTLESKILLWORK_J = 1;
    public static readonly int MIN_BATTLESKILLWORK_J010 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J010 = 100;

    public static readonly int MIN_BATTLESKILLWORK_J011 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J011 = 999;
    public static readonly int MIN_BATTLESKILLWORK_J012 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J012 = 75;
    public static readonly int MIN_BATTLESKILLWORK_J013 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J013 = 999;
    public static readonly int MIN_BATTLESKILLWORK_J014 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J014 = 1;
    public static readonly int MIN_BATTLESKILLWORK_J015 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J015 = 1;
    public static readonly int MIN_BATTLESKILLWORK_J016 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J016 = 1;
    public static readonly int MIN_BATTLESKILLWORK_J017 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J017 = 80;
    public static readonly int MIN_BATTLESKILLWORK_J018 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J018 = ExtraConstants.MAX_BATTLESKILLWORK_J018;//次の師団を選択していた場合atackDivision[]の要素数をオーバーしてしまったので増やして対処した
    public static readonly int MIN_BATTLESKILLWORK_J019 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J019 = 80;
    public static readonly int MIN_BATTLESKILLWORK_J020 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J020 = 999;
    public static readonly int MIN_BATTLESKILLWORK_J021 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J021 = 100;
    public static readonly int MIN_BATTLESKILLWORK_J022 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J022 = 90;
    public static readonly int MIN_BATTLESKILLWORK_J023 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J023 = 1;
    public static readonly int MIN_BATTLESKILLWORK_J024 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J024 = 1;
    public static readonly int MIN_BATTLESKILLWORK_J025 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J025 = 999;
    public static readonly int MIN_BATTLESKILLWORK_J026 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J026 = 999;
    public static readonly int MIN_BATTLESKILLWORK_J027 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J027 = 100;
    public static readonly int MIN_BATTLESKILLWORK_J028 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J028 = 100;
    public static readonly int MIN_BATTLESKILLWORK_J029 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J029 = 50;
    public static readonly int MIN_BATTLESKILLWORK_J030 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J030 = 1;
    public static readonly int MIN_BATTLESKILLWORK_J031 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J031 = 1;
    public static readonly int MIN_BATTLESKILLWORK_J032 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J032 = 999;
    public static readonly int MIN_BATTLESKILLWORK_J034 = 0;
    public static readonly int MAX_BATTLESKILLWORK_J034 = ExtraConstants.MAX_BATTLESKILLWORK_J034;//選択先師団情報を読み込んでいるため値を足した
    public static readonly int MIN_BATTLESKILLWORK_K = 0;
    public static readonly int MAX_BATTLESKILLWORK_K = 99;
    public static readonly int MIN_BATTLESKILLWORK_L = 0;
    public static readonly int MAX_BATTLESKILLWORK_L = 999;
    public static readonly int MIN_BATTLESKILLWORK_M = 0;
    public static readonly int MAX_BATTLESKILLWORK_M = 999;
    public static readonly int MIN_BATTLESKILLWORK_M046 = 0;
    public static readonly int MAX_BATTLESKILLWORK_M046 = 100;
    public static readonly int MAX_BATTLESKILLWORK_M052 = 6;
    public static readonly int MIN_BATTLESKILLWORK_N = 0;
    public static readonly int MAX_BATTLESKILLWORK_N = 999;
    public static readonly int MIN_BATTLESKILLWORK_O001 = 0;
    public static readonly int MAX_BATTLESKILLWORK_O001 = 500;
    public static readonly int MIN_BATTLESKILLWORK_O002 = 0;
    public static readonly int MAX_BATTLESKILLWORK_O002 = 500;
    public static readonly int MIN_BATTLESKILLWORK_O003 = 0;
    public static readonly int MAX_BATTLESKILLWORK_O003 = 100;
    public static readonly int MIN_BATTLESKILLWORK_O004 = 0;
    public static readonly int MAX_BATTLESKILLWORK_O004 = 100;
    public static readonly int MIN_BATTLESKILLWORK_P = 0;
    public static readonly int MAX_BATTLESKILLWORK_P = 9;
    public static readonly int MIN_BATTLESKILLWORK_P010 = 0;
    public static readonly int MAX_BATTLESKILLWORK_P010 = 1;
    public static readonly int MIN_BATTLESKILLWORK_Q = 0;
    public static readonly int MAX_BATTLESKILLWORK_Q = 100;
    public static readonly int MIN_BATTLESKILLWORK_R001 = 0;
    public static readonly int MAX_BATTLESKILLWORK_R001 = 1;
    public static readonly int MIN_BATTLESKILLWORK_R002 = 0;
    public static readonly int MAX_BATTLESKILLWORK_R002 = 1;
    public static readonly int MIN_BATTLESKILLWORK_R003 = 0;
    public static readonly int MAX_BATTLESKILLWORK_R003 = 999;
    public static readonly int MIN_BATTLESKILLWORK_R004 = 0;
    /// <summary>
    /// R004 has a count of 14 instead of a maximum.
    /// </summary>
    public static readonly int COUNT_BATTLESKILLWORK_R004 = 14;
    public static readonly int MIN_BATTLESKILLWORK_R005 = 0;
    public static readonly int MAX_BATTLESKILLWORK_R005 = 75;
    public static readonly int MIN_BATTLESKILLWORK_R006 = 0;
    public static readonly int MAX_BATTLESKILLWORK_R006 = 1;
    /// <summary>
    /// S allows negatives, -999 to 999, with a default of 0.
    /// </summary>
    public static readonly int MIN_BATTLESKILLWORK_S = -999;
    public static readonly int INIT_BATTLESKILLWORK_S = 0;
    public static readonly int MAX_BATTLESKILLWORK_S = 999;
    public static readonly int MIN_BATTLESKILLWORK_T = 0;
    public static readonly int MAX_BATTLESKILLWORK_T = 999;
    public static readonly int MIN_BATTLESKILLWORK_X = 0;
    /// <summary>
    /// Reads MAX_RESOURCEDATA_ADD (9999999), declared earlier, so it is already set when this
    /// initializer runs.
    /// </summary>
    public static readonly int MAX_BATTLESKILLWORK_X = DataSetDef.MAX_RESOURCEDATA_ADD;
    public static readonly int MIN_BATTLESKILLWORK_Y = 0;
    public static readonly int MAX_BATTLESKILLWORK_Y = 999;
    public static readonly int MIN_BATTLESKILLWORK_Z = 0;
    public static readonly int MAX_BATTLESKILLWORK_Z = 999;
    public static readonly int MIN_BATTLESKILLWORK_Z038 = 0;
    public static readonly int MAX_BATTLESKILLWORK_Z038 = 1;
    public static readonly int MIN_BATTLESKILLWORK_Z039 = 0;
    public static readonly int MAX_BATTLESKILLWORK_Z039 = 1;
    public static readonly int MIN_BATTLESKILLWORK_Z044 = 0;
    public static readonly int MAX_BATTLESKILLWORK_Z044 = 1;
    public static readonly int MIN_BATTLESKILLWORK_Z045 = 0;
    public static readonly int MAX_BATTLESKILLWORK_Z045 = 1;
    public static readonly int MIN_BATTLESKILLWORK_Z046 = 0;
    public static readonly int MAX_BATTLESKILLWORK_Z046 = 1;
    public static readonly int MIN_BATTLESKILLWORK_Z047 = 0;
    public static readonly int MAX_BATTLESKILLWORK_Z047 = 1;
    public static readonly int MIN_BATTLESKILLWORK_Z048 = 0;
    public static readonly int MAX_BATTLESKILLWORK_Z048 = 1;
    public static readonly int MIN_BATTLESKILLWORK_Z_TOTAL = 0;
    public static readonly int MAX_BATTLESKILLWORK_Z_TOTAL = 25;    //戦闘Ｚ数値総数
    public static readonly int MIN_BATTLESKILLWORK_TCS000 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS000 = 999;
    public static readonly int MIN_BATTLESKILLWORK_TCS010 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS010 = 999;
    public static readonly int MIN_BATTLESKILLWORK_TCS020 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS020 = 99;
    public static readonly int MIN_BATTLESKILLWORK_TCS050 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS050 = 500;
    public static readonly int MIN_BATTLESKILLWORK_TCS060 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS060 = 50;
    public static readonly int MIN_BATTLESKILLWORK_TCS061 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS061 = 2;
    public static readonly int MIN_BATTLESKILLWORK_TCS062 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS062 = 1;
    public static readonly int MIN_BATTLESKILLWORK_TCS063 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS063 = 2;
    public static readonly int MIN_BATTLESKILLWORK_TCS064 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS064 = 1;
    public static readonly int MIN_BATTLESKILLWORK_TCS065 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS065 = 1;
    public static readonly int MIN_BATTLESKILLWORK_TCS066 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS066 = 1;
    public static readonly int MIN_BATTLESKILLWORK_TCS070 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS070 = 999;
    public static readonly int MIN_BATTLESKILLWORK_TCS080 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS080 = 999;
    public static readonly int MIN_BATTLESKILLWORK_TCS090 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS090 = 100;
    public static readonly int MIN_BATTLESKILLWORK_TCS100 = 0;
    public static readonly int MAX_BATTLESKILLWORK_TCS100 = 100;
    /// <summary>
    /// RAND_BATTLESKILLWORK_H114 = 45 and RAND_BATTLESKILLWORK_H115 = 85 are
    /// RATE_BATTLESKILLWORK_H114 (450) and RATE_BATTLESKILLWORK_H115 (850) divided by 10, the same
    /// shares on the 0 to 99 scale that Rand100 returns.
    /// </summary>
    public static readonly int RAND_BATTLESKILLWORK_H114 = 45;
    public static readonly int DAMAGE_BATTLESKILLWORK_H114 = 10;
    public static readonly int RAND_BATTLESKILLWORK_H115 = 85;
    /// <summary>
    /// H016 is symmetric, -30 to 30.
    /// </summary>
    public static readonly int MIN_BATTLESKILLWORK_H016 = -30;
    public static readonly int MAX_BATTLESKILLWORK_H016 = 30;
    public static readonly int SUB_H105 = 10;
    public static readonly int CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER = 4;
    public static readonly int MIN_BATTLESKILLWORK_ENABLETACTICSSKILL = 0;
    public static readonly int MAX_BATTLESKILLWORK_ENABLETACTICSSKILL = 1;
    public static readonly int INIT_COEFF_START = 1050;
    public static readonly int MIN_COEFF_START = 50;
    public static readonly int MAX_COEFF_START = 150;
    public static readonly int MIN_COEFF_RECOVERY = 100;
    public static readonly int MAX_COEFF_RECOVERY = 150;
    public static readonly int DAMAGE_LOYALTY = 10;
    /// <summary>
    /// Job correction factors are doubles running from 1 to 1.5.
    /// </summary>
    public static readonly double NON_JOB_CORRECT = 1;
    public static readonly double MAX_JOB_CORRECT = 1.5;
    public static readonly int BATTLESKILLWORK_DIVTACTICSSTATUS = 5;        //POW.DEF.SPD.WIS.HP 戦術スキルの参照領域
    public static readonly List<int> BONUS_BATTLESKILLWORK_Q001 = new List<int>(){ 0, 9 };
    #endregion

    #region 戦闘胃関連の参照用データの定義
    /// <summary>
    /// 異常攻撃関連和名
    /// </summary>
    public enum ENUM_TAGAILMENTNAME
    {
        /// <summary>
        /// Thirteen names numbered 0 to 12 in STR_TAGAILMENTNAME order, each paired by position
        /// with an ID in STR_TAGAILMENT.
        /// </summary>
        愚者の嘘, 毒化攻撃, 麻痺攻撃, 呪の一撃, 魅了攻撃, 封印攻撃, 解除攻撃,
        攻撃削減, 防御削減, 速度削減, 知力削減, 凍結攻撃, 停止攻撃
    }
    /// <summary>
    /// 異常攻撃関連和名２
    /// </summary>
    public enum ENUM_TAGAILMENT2NAME
    {
        /// <summary>
        /// Drops 愚者の嘘, so every member is one lower than its namesake in ENUM_TAGAILMENTNAME (毒化攻撃
        /// is 0 here and 1 there) and indexes STR_TAGAILMENT2, which likewise drops H101.
        /// </summary>
        毒化攻撃, 麻痺攻撃, 呪の一撃, 魅了攻撃, 封印攻撃, 解除攻撃,
        攻撃削減, 防御削減, 速度削減, 知力削減, 凍結攻撃, 停止攻撃
    }
    /// <summary>
    /// Thirteen ascending IDs that skip H102 and H113, so the ID cannot be computed from the index:
    /// index 11 is H114.
    /// </summary>
    public static readonly List<string> STR_TAGAILMENT = new List<string>(){
											"H101", "H103", "H104", "H105", "H106", "H107",          "H108", "H109", "H110", "H111", "H112", "H114", "H115"
  };
    /// <summary>
    /// TAGAILMENTNAME below is built from this list and STR_TAGAILMENT entry by entry, so 麻痺攻撃 at
    /// index 2 maps to "H104". This works only while both lists stay above it, and a repeated name
    /// here would make its collection initializer throw ArgumentException.
    /// </summary>
    public static readonly List<string> STR_TAGAILMENTNAME = new List<string>(){
										"愚者の嘘", "毒化攻撃", "麻痺攻撃", "呪の一撃", "魅了攻撃", "封印攻撃", "解除攻撃",
											"攻撃削減", "防御削減", "速度削減", "知力削減", "凍結攻撃", "停止攻撃"
  };
    /// <summary>
    /// 異常攻撃関連和名データ連想配列
    /// </summary>
    public static Dictionary<string, string> TAGAILMENTNAME = new Dictionary<string, string>(){
																{DataSetDef.STR_TAGAILMENTNAME[0],DataSetDef.STR_TAGAILMENT[0]},
																{DataSetDef.STR_TAGAILMENTNAME[1],DataSetDef.STR_TAGAILMENT[1]},
																{DataSetDef.STR_TAGAILMENTNAME[2],DataSetDef.STR_TAGAILMENT[2]},
																{DataSetDef.STR_TAGAILMENTNAME[3],DataSetDef.STR_TAGAILMENT[3]},
																{DataSetDef.STR_TAGAILMENTNAME[4],DataSetDef.STR_TAGAILMENT[4]},
																{DataSetDef.STR_TAGAILMENTNAME[5],DataSetDef.STR_TAGAILMENT[5]},
																{DataSetDef.STR_TAGAILMENTNAME[6],DataSetDef.STR_TAGAILMENT[6]},
																{DataSetDef.STR_TAGAILMENTNAME[7],DataSetDef.STR_TAGAILMENT[7]},
																{DataSetDef.STR_TAGAILMENTNAME[8],DataSetDef.STR_TAGAILMENT[8]},
																{DataSetDef.STR_TAGAILMENTNAME[9],DataSetDef.STR_TAGAILMENT[9]},
																{DataSetDef.STR_TAGAILMENTNAME[10],DataSetDef.STR_TAGAILMENT[10]},
																{DataSetDef.STR_TAGAILMENTNAME[11],DataSetDef.STR_TAGAILMENT[11]},
																{DataSetDef.STR_TAGAILMENTNAME[12],DataSetDef.STR_TAGAILMENT[12]}
  };
    /// <summary>
    /// Twelve IDs equal to STR_TAGAILMENT without its first entry, so STR_TAGAILMENT2[i] equals
    /// STR_TAGAILMENT[i + 1].
    /// </summary>
    public static readonly List<string> STR_TAGAILMENT2 = new List<string>(){
											 "H103", "H104", "H105", "H106", "H107", "H108", "H109", "H110", "H111", "H112", "H114", "H115"
  };
    /// <summary>
    /// STR_BGM1E and STR_BGM2E hold the same names as STR_BGM1 and STR_BGM2.
    /// </summary>
    public static readonly string STR_BGM1 = "td15_bgm13";
    public static readonly string STR_BGM2 = "td15_bgm39";
    public static readonly string STR_BGM1E = "td15_bgm13";
    public static readonly string STR_BGM2E = "td15_bgm39";
    /// <summary>
    /// Fourteen display names in ENUM_DOMINIONS_NAME order.
    /// </summary>
    public static readonly List<string> STR_DOMINIONS_NAME = new List<string>(){
												"ティア軍","アルトン軍","クシナダ軍","ニヴェルネ軍","神聖メスキア軍","デルピュネ軍","ディアボロス軍","バシュトラ軍",
												"ガンダルファ軍", "ネフティス軍","骸獣群","機神軍","アンノウン","ラグナ・イデア"
  };

    #endregion

    #region 戦闘における汎用決定音の定義
    /// <summary>
    /// Fifteen sound names; indexes 11 and 12 hold the same string.
    /// </summary>
    public static readonly List<string> STR_BATTLE_SOUNDS = new List<string>(){
											"ads02_human_sliding_01","ads18_magic_ready_01","bts02_decide01-low",
											"ads20_magic_holy_02","ads19_magic_explosion_01","ads02_human_dash_01",
											"ads14_shield_guard_01","ads11_battlefield_shouts_03-low","ads16_beatdown_01",
											"ads16_bomb_shot_01","ads06_book_page_01","ads08_stamp_02","ads08_stamp_02",
											"ads08_stamp_03","ads02_human_dashes_01"
  };
    #endregion

    #region オブジェクトの作成とクローン/文字列チェック

    /// <summary>
    /// Adds the same n cnt times, so for a reference type every slot points at one shared object
    /// and changing one element changes all; a cnt of zero or less gives an empty list.
    /// </summary>
    public static List<T> SetInitialize<T>(int cnt, T n)
    {
        List<T> rtn = new List<T>();
        for (int i = 0; i < cnt; i++)
        {
            rtn.Add(n);
        }
        return rtn;
    }

    /// <summary>
    /// Calls new T() once per slot, so each element is a separate object; a cnt of zero or less
    /// gives an empty list.
    /// </summary>
    public static List<T> SetInitialize<T>(int cnt) where T : new()
    {
        List<T> rtn = new List<T>();
        for (int i = 0; i < cnt; i++)
        {
            rtn.Add(new T());
        }
        return rtn;
    }

    /// <summary>
    /// Fills cnt slots with default(T), which is null for reference types and the zero value for
    /// structs.
    /// </summary>
    public static List<T> SetInitializeNull<T>(int cnt) where T : new()
    {
        List<T> rtn = new List<T>();
        for (int i = 0; i < cnt; i++)
        {
            rtn.Add(default(T));
        }
        return rtn;
    }

    //void型配列は初期化できないので作成できるものだけ対応
    public static T[] SetInitializeArray<T>(int cnt, T n)
    {
        // Sizes the array first, so a negative cnt throws OverflowException here, while the list
        // versions return an empty list.
        T[] rtn = new T[cnt];
        T def = (n == null) ? default(T) : n;
        for (int i = 0; i < cnt; i++)
        {
            rtn[i] = def;
        }
        return rtn;
    }

    /// <summary>
    /// Fills the array with a new T() per slot, so no two elements share an instance.
    /// </summary>
    public static T[] SetInitializeArray<T>(int cnt) where T : new()
    {
        T[] rtn = new T[cnt];
        for (int i = 0; i < cnt; i++)
        {
            rtn[i] = new T();
        }
        return rtn;
    }

    /// <summary>
    /// Copies element by element into a new array of the same length; reference-type elements stay
    /// shared with the source, and a null source throws NullReferenceException at n.Length.
    /// </summary>
    public static T[] ArrayCopy<T>(T[] n)
    {
        T[] rtn = new T[n.Length];
        for (int i = 0; i < n.Length; i++)
        {
            rtn[i] = n[i];
        }
        return rtn;
    }

    /// <summary>
    /// Builds a new list with the same elements in order; the new list can be resized without
    /// affecting dat, but reference-type elements are the same objects.
    /// </summary>
    public static List<T> ListCopy<T>(List<T> dat)//参照でなく値のコピー
    {
        List<T> rtn = new List<T>();
        foreach (T n in dat)
        {
            rtn.Add(n);
        }
        return rtn;
    }

    /// <summary>
    /// Array overload with the same result as ArrayCopy: a new array holding the same elements,
    /// shared for class types.
    /// </summary>
    public static T[] ListCopy<T>(T[] n)//参照でなく値のコピー
    {
        T[] rtn = new T[n.Length];
        for (int i = 0; i < n.Length; i++)
        {
            rtn[i] = n[i];
        }
        return rtn;
    }

    /// <summary>
    /// Creates each element through Activator.CreateInstance(typeof(T), n), which looks for a
    /// public constructor of T taking n, so T needs such a constructor or MissingMethodException is
    /// thrown; the copy depth is whatever that constructor copies.
    /// </summary>
    public static List<T> ListClassCopy<T>(List<T> dat) where T : class//クラス配列。新規作成時にValueに代入するのを忘れずに
    {
        List<T> rtn = new List<T>();
        foreach (T n in dat)
        {
            rtn.Add((T)System.Activator.CreateInstance(typeof(T), n));
        }
        return rtn;
    }

    /// <summary>
    /// キー項目に記述された記号を全角にして返す
    /// </summary>
    public static string CheckStr(string str)
    {
        return str.Replace('=', '＝').Replace('/', '／').Replace(';', '；').Replace(" ", "\u3000");
    }

    #endregion

    #region 汎用リストの初期化
    /// <summary>
    /// 指定リストの初期化
    /// </summary>
    /// <param name="s">構築リストの指定</param>
    /// <param name="cnt">参照回数</param>
    /// <param name="n">参照オブジェクト</param>
    public static List<T> SetList<T>(List<T> s, int cnt, T n)
    {
        // When s already has cnt elements it is returned as is, not copied, so the caller then
        // shares that list with whoever passed s.
        if (s != null && s.Count == cnt)
        {
            return s;
        }
        else
        {
            // Otherwise builds a new list of exactly cnt entries: s's elements are kept from the
            // front, the rest padded with n, and any beyond cnt dropped. For s = [7, 8], cnt = 4,
            // n = 0 the result is [7, 8, 0, 0]; a null s gives cnt copies of n, and a
            // reference-type n is shared by every padded slot.
            List<T> d = new List<T>();
            for (int i = 0; i < cnt; i++)
            {
                if (s != null && i < s.Count)
                {
                    d.Add(s[i]);
                }
                else
                {
                    d.Add(n);
                }
            }
            return d;
        }
    }

    public static List<T> SetList<T>(List<T> s, int cnt)
        where T : new()
    {
        // Same early return of s itself when its count already equals cnt.
        if (s != null && s.Count == cnt)
        {
            return s;
        }
        else
        {
            List<T> d = new List<T>();
            for (int i = 0; i < cnt; i++)
            {
                if (s != null && i < s.Count)
                {
                    d.Add(s[i]);
                }
                else
                {
                    // Padding creates a fresh T for each missing slot, so padded elements are
                    // distinct objects, unlike the n-padding overload.
                    d.Add(new T());
                }
            }
            return d;
        }
    }

    public static List<int> CompListInt(List<int> s, int packCount, params int[] compVal)
    {
        // compVal must hold one (min, max) pair per position in a pack, so its length must be
        // exactly twice packCount; otherwise s is returned untouched. When the check passes, s
        // must not be null.
        if (packCount > 0 && packCount * 2 == compVal.Length)
        {
            // Walks s in packs of packCount and clamps the j-th element of each pack to
            // compVal[2j]..compVal[2j+1], a short last pack using only its first pairs. With
            // packCount = 2, compVal = (0, 10, 5, 20) and s = [-3, 15, 30, 1, 12] the result is
            // [0, 15, 10, 5, 10].
            for (int i = 0; i < s.Count; )
            {
                int j;
                int k = 0;
                for (j = 0; j < packCount && i + j < s.Count; j++)
                {
                    // Applying Math.Max before Math.Min means a pair whose min is larger than its
                    // max leaves the element at max.
                    s[i + j] = Math.Min(compVal[k + 1], Math.Max(compVal[k], s[i + j]));
                    k += 2;
                }
                // j is at least 1 whenever the loop body runs, so i always advances and the loop
                // ends.
                i += j;
            }
        }
        // s is changed in place and the same reference is returned.
        return s;
    }

    public static List<int> SetList2List(List<int> s1, List<int> s2, ENUM_SETPOWVAL sw)//2つのリストを演算し戻り値とする
    {
        List<int> rtn = new List<int>();
        // Returns an empty list when either input is null or empty.
        if (s1 != null && s1.Count > 0 && s2 != null && s2.Count > 0)
        {
            for (int i = 0; i < s1.Count; i++)
            {
                // Stops at the shorter list, so the result has min(s1.Count, s2.Count) entries: s1
                // = [10, 20, 30] and s2 = [2, 5] with 減算 give [8, 15].
                if (i >= s2.Count) { break; }
                // 代入 takes s2's value and 加算, 減算 and 乗算 apply their operator; any other code falls
                // to integer division s1[i] / s2[i], which truncates toward zero and throws
                // DivideByZeroException where s2[i] is 0.
                rtn.Add(
                    (int)sw == 0 ? s2[i] :
                    sw == ENUM_SETPOWVAL.加算 ? s1[i] + s2[i] :
                    sw == ENUM_SETPOWVAL.減算 ? s1[i] - s2[i] :
                    sw == ENUM_SETPOWVAL.乗算 ? s1[i] * s2[i] :
                    s1[i] / s2[i]);
            }
        }
        return rtn;
    }

    public static void SetList2Val(List<int> lst, int cnt, int offset, ENUM_SETPOWVAL sw, params int[] val)//リストに別の値を演算し位置決め転送する
    {
        // Does nothing unless lst is non-null, offset is at least 0 and lst has room for cnt
        // elements from offset; existing slots are overwritten and nothing is added.
        if (lst != null && offset > DataSetDef.NONINDEX && lst.Count >= cnt + offset)
        {
            for (int i = 0; i < cnt; i++)
            {
                // Stops early when val has fewer than cnt values, so lst = [1, 2, 3, 4], cnt = 3,
                // offset = 1 and 加算 with val (10, 20) give [1, 12, 23, 4].
                if (i >= val.Length) { break; }
                // Same operation choice as SetList2List with the current slot as left operand; the
                // division fallback throws when a val entry is 0.
                lst[offset + i] = (int)sw == 0 ? val[i] :
                    sw == ENUM_SETPOWVAL.加算 ? lst[offset + i] + val[i] :
                    sw == ENUM_SETPOWVAL.減算 ? lst[offset + i] - val[i] :
                    sw == ENUM_SETPOWVAL.乗算 ? lst[offset + i] * val[i] :
                    lst[offset + i] / val[i];
            }
        }
    }

    public static void SetList2Val(List<int> lst, int cnt, int offset, ENUM_SETPOWVAL sw, int val)//リストに一種類の値を演算し位置決め転送する
    {
        // Same guard as the params overload, but the one val is applied to all cnt slots starting
        // at offset.
        if (lst != null && offset > DataSetDef.NONINDEX && lst.Count >= cnt + offset)
        {
            for (int i = 0; i < cnt; i++)
            {
                // 代入 writes val into each slot; with 乗算 and val = 3, lst = [5, 6, 7], cnt = 3,
                // offset = 0 becomes [15, 18, 21]. The division branches throw
                // DivideByZeroException when val is 0.
                lst[offset + i] = (int)sw == 0 ? val :
                    sw == ENUM_SETPOWVAL.加算 ? lst[offset + i] + val :
                    sw == ENUM_SETPOWVAL.減算 ? lst[offset + i] - val :
                    sw == ENUM_SETPOWVAL.乗算 ? lst[offset + i] * val :
                    sw == ENUM_SETPOWVAL.除算 ? lst[offset + i] / val :
                    sw == ENUM_SETPOWVAL.積算 ? lst[offset + i] / val :
                        lst[offset + i];
            }
        }
    }
    #endregion

    #region ランダム系
    /// <summary>
    /// UnityEngine.Random.Range with int arguments excludes its maximum, so the result is 0 to 99
    /// on the RATE100 base.
    /// </summary>
    public static int Rand100()
    {
        return UnityEngine.Random.Range(0, DataSetDef.RATE100);
    }
    /// <summary>
    /// Same exclusive maximum, giving 0 to 999 on the RATE1000 base.
    /// </summary>
    public static int Rand1000()
    {
        return UnityEngine.Random.Range(0, DataSetDef.RATE1000);
    }
    #endregion
}
