/*
 * Holds the outcome of one battle and converts it to and from a "result" tag through
 * OptionDecoder. The outcome covers totals, HP and losses per division, rewards, loot and the
 * winner's representative unit. Encode writes every field after the tag name in a fixed order and
 * passes them to Save. Decode runs Load and assigns each recognised key, parsing numbers with
 * int.Parse and lists with ToInts or ToStrings. ResultRewardControl and ResultUnitControl read the
 * decoded instance to fill their windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘結果タグ
    /// </summary>
    public class ResultCode : OptionDecoder
    {
        /// <summary>戦果（敵に与えた損害の合計）</summary>
        public int result = 0;
        /// <summary>勝利側　0=自軍、1=敵軍</summary>
        public int side = 0;
        /// <summary>戦闘師団ごとのHP</summary>
        public List<int> HP = DataSetDef.SetInitialize<int>(6, 0);
        /// <summary>戦闘師団ごとの最大HP</summary>
        public List<int> maxHP = DataSetDef.SetInitialize<int>(6, 0);
        /// <summary>損害（自軍が受けた損害の合計）</summary>
        public int damage = 0;
        /// <summary>戦闘師団ごとの損害</summary>
        public List<int> difference = DataSetDef.SetInitialize<int>(6, 0);
        /// <summary>経験値</summary>
        public int exp = 0;
        /// <summary>資金</summary>
        public int gold = 0;
        /// <summary>スコア</summary>
        public int score = 0;
        /// <summary>支払報酬（食料/魔力/資材/資金/忠誠低下）</summary>
        public List<int> reward = DataSetDef.SetInitialize<int>(5, 0);
        /// <summary>獲得装備</summary>
        public List<string> equips = new List<string>();
        /// <summary>獲得素材</summary>
        public List<string> materials = new List<string>();
        /// <summary>トレジャーハント値</summary>
        public int trehun = 0;
        /// <summary>勝利側代表ユニットのユニーク名</summary>
        public string unique = string.Empty;
        /// <summary>勝利側代表ユニットの画像</summary>
        public string unit = string.Empty;
        /// <summary>勝利側代表ユニットの称号</summary>
        public string title = string.Empty;
        /// <summary>結果テキスト</summary>
        public string text = string.Empty;
        /// <summary>勝利コメント</summary>
        public string comment = string.Empty;
        /// <summary>結果マーク画像番号</summary>
        public int image = 0;

        public string Encode()
        {
            // Clearing first keeps entries from an earlier Encode on this instance out of the new
            // tag.
            _options.Clear();
            _options.Add("result");
            _options.Add("result=" + result);
            _options.Add("side=" + side);
            // HP, maxHP and difference are all indexed by battle division, so index n of each list
            // must refer to the same division.
            _options.Add("HP=" + Join(HP));
            _options.Add("maxHP=" + Join(maxHP));
            _options.Add("damage=" + damage);
            _options.Add("difference=" + Join(difference));
            _options.Add("exp=" + exp);
            _options.Add("gold=" + gold);
            _options.Add("score=" + score);
            _options.Add("reward=" + Join(reward));
            // Equips and materials are written as raw id lists with duplicates kept;
            // ResultRewardControl later groups them into counts.
            _options.Add("equips=" + Join(equips));
            _options.Add("materials=" + Join(materials));
            _options.Add("trehun=" + trehun);
            _options.Add("unique=" + unique);
            _options.Add("unit=" + unit);
            _options.Add("title=" + title);
            _options.Add("text=" + text);
            _options.Add("comment=" + comment);
            _options.Add("image=" + image);
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    // Every numeric key goes through int.Parse. An empty or non-numeric value
                    // throws FormatException and leaves any keys not yet reached unassigned.
                    case "result": result = int.Parse(_s.Value); break;
                    case "side": side = int.Parse(_s.Value); break;
                    // Lists are replaced by the parsed tag values. After decoding, their length is
                    // whatever the tag carried, not the size passed to SetInitialize at
                    // construction.
                    case "HP": HP = ToInts(_s.Value); break;
                    case "maxHP": maxHP = ToInts(_s.Value); break;
                    case "damage": damage = int.Parse(_s.Value); break;
                    case "difference": difference = ToInts(_s.Value); break;
                    case "exp": exp = int.Parse(_s.Value); break;
                    case "gold": gold = int.Parse(_s.Value); break;
                    case "score": score = int.Parse(_s.Value); break;
                    case "reward": reward = ToInts(_s.Value); break;
                    case "equips": equips = ToStrings(_s.Value); break;
                    case "materials": materials = ToStrings(_s.Value); break;
                    case "trehun": trehun = int.Parse(_s.Value); break;
                    // String keys are taken as they are, and keys absent from the tag keep their
                    // current field values.
                    case "unique": unique = _s.Value; break;
                    case "unit": unit = _s.Value; break;
                    case "title": title = _s.Value; break;
                    case "text": text = _s.Value; break;
                    case "comment": comment = _s.Value; break;
                    case "image": image = int.Parse(_s.Value); break;
                }
            }
        }
    }
}
