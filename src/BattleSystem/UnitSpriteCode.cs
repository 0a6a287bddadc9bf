/*
 * Describes one battle unit to create or rebuild on the field, as a "make" tag. It covers
 * position, owner, job, stats, HP, images, ailments and attack effects. Encode writes every field
 * after the tag name and passes the array to Save. Decode calls Load and assigns recognised keys,
 * parsing numbers with int.Parse, flags with bool.Parse and lists with ToInts or ToStrings. Keys
 * missing from the tag keep the values the instance already had.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘ユニット作成タグ
    /// </summary>
    public class UnitSpriteCode : OptionDecoder
    {
        /// <summary>戦場の通し番号（戦闘師団番号×６＋師団内位置）</summary>
        public int num = 0;
        /// <summary>ユニットデータのインデックス</summary>
        public int index = 0;
        /// <summary>ユニーク名</summary>
        public string name = string.Empty;
        /// <summary>陣営内の師団の並び（表示位置）</summary>
        public int legion = 0;
        /// <summary>師団長</summary>
        public bool leader = false;
        /// <summary>勢力　0=自軍、1=敵軍</summary>
        public int dominion = 0;
        /// <summary>加護</summary>
        public List<int> divine = new List<int>();
        /// <summary>兵科</summary>
        public int job = 0;
        /// <summary>ステータス（攻/防/速/知）</summary>
        public List<int> status = new List<int>();
        /// <summary>HP（現在値/最大値）</summary>
        public List<int> hp = new List<int>();
        /// <summary>ユニット画像</summary>
        public string image = string.Empty;
        /// <summary>アイコン画像</summary>
        public string icon = string.Empty;
        /// <summary>ステータス画面用の画像</summary>
        public string scenery = string.Empty;
        /// <summary>作り直し</summary>
        public bool remake = false;
        /// <summary>表示するか（死亡していない）</summary>
        public bool enable = false;
        /// <summary>状態異常スキルID</summary>
        public List<string> ailment = new List<string>();
        /// <summary>攻撃パーティクル</summary>
        public string particle = string.Empty;
        /// <summary>攻撃効果音</summary>
        public string sound = string.Empty;

        public string Encode()
        {
            _options.Clear();
            _options.Add("make");
            // num packs division and slot, so division 2, slot 3 gives 2×6+3 = 15. legion is the
            // separate display order of the division within its side.
            _options.Add("num=" + num);
            _options.Add("index=" + index);
            _options.Add("name=" + name);
            _options.Add("legion=" + legion);
            // Flags are written with bool's ToString as "True" or "False", which bool.Parse reads
            // back.
            _options.Add("leader=" + leader);
            _options.Add("dominion=" + dominion);
            _options.Add("divine=" + Join(divine));
            _options.Add("job=" + job);
            // Readers index status as attack, defence, speed, intelligence, and hp as current then
            // maximum, so list positions must stay in that order.
            _options.Add("status=" + Join(status));
            _options.Add("hp=" + Join(hp));
            _options.Add("image=" + image);
            _options.Add("icon=" + icon);
            _options.Add("scenery=" + scenery);
            _options.Add("remake=" + remake);
            _options.Add("enable=" + enable);
            // ailment carries skill ids as strings, unlike divine and status, which are integer
            // lists.
            _options.Add("ailment=" + Join(ailment));
            _options.Add("particle=" + particle);
            _options.Add("sound=" + sound);
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    // A non-numeric value throws FormatException here, and keys not yet reached
                    // stay as they were.
                    case "num": num = int.Parse(_s.Value); break;
                    case "index": index = int.Parse(_s.Value); break;
                    case "name": name = _s.Value; break;
                    case "legion": legion = int.Parse(_s.Value); break;
                    case "leader": leader = bool.Parse(_s.Value); break;
                    case "dominion": dominion = int.Parse(_s.Value); break;
                    case "divine": divine = ToInts(_s.Value); break;
                    case "job": job = int.Parse(_s.Value); break;
                    case "status": status = ToInts(_s.Value); break;
                    case "hp": hp = ToInts(_s.Value); break;
                    case "image": image = _s.Value; break;
                    case "icon": icon = _s.Value; break;
                    case "scenery": scenery = _s.Value; break;
                    // remake and enable are independent flags, and Decode sets each only when its
                    // key is present.
                    case "remake": remake = bool.Parse(_s.Value); break;
                    case "enable": enable = bool.Parse(_s.Value); break;
                    case "ailment": ailment = ToStrings(_s.Value); break;
                    case "particle": particle = _s.Value; break;
                    case "sound": sound = _s.Value; break;
                }
            }
        }
    }
}
