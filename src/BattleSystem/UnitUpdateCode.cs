/*
 * Carries a status update for one unit already on the field, as a "unitUpdate" tag. It covers the
 * unit's position, new stats and HP, life state, regeneration, cursor and ailments. Encode writes
 * all fields after the tag name and returns Save's output. Decode calls Load and assigns each
 * recognised key, leaving absent ones untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// ユニットステータス更新タグ
    /// </summary>
    public class UnitUpdateCode : OptionDecoder
    {
        /// <summary>戦場の通し番号（戦闘師団番号×６＋師団内位置）</summary>
        public int num = 0;
        /// <summary>陣営内の相対位置</summary>
        public int locate = 0;
        /// <summary>戦闘師団番号</summary>
        public int division = 0;
        /// <summary>ステータス（攻/防/速/知）</summary>
        public List<int> status = new List<int>();
        /// <summary>HP（現在値/最大値）</summary>
        public List<int> hp = new List<int>();
        /// <summary>生死状態</summary>
        public string life = string.Empty;
        /// <summary>再生HP（再生値/最大値）</summary>
        public List<int> recovery = new List<int>();
        /// <summary>カットイン後に実行</summary>
        public bool cutin = false;
        /// <summary>カーソル　0=攻撃、1=防御、それ以外は非表示</summary>
        public int cursor = -1;
        /// <summary>状態異常</summary>
        public List<string> ailment = new List<string>();

        public string Encode()
        {
            _options.Clear();
            _options.Add("unitUpdate");
            _options.Add("num=" + num);
            // num, locate and division are written separately. num is division×6 plus slot, so
            // division 2, slot 3 gives 15, while locate is the position relative to the unit's own
            // side.
            _options.Add("locate=" + locate);
            _options.Add("division=" + division);
            _options.Add("status=" + Join(status));
            _options.Add("hp=" + Join(hp));
            // life is a free string passed through unchanged.
            _options.Add("life=" + life);
            _options.Add("recovery=" + Join(recovery));
            _options.Add("cutin=" + cutin);
            // cursor starts at -1, so an instance that never sets it sends a hidden cursor.
            _options.Add("cursor=" + cursor);
            _options.Add("ailment=" + Join(ailment));
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    case "num": num = int.Parse(_s.Value); break;
                    case "locate": locate = int.Parse(_s.Value); break;
                    case "division": division = int.Parse(_s.Value); break;
                    case "status": status = ToInts(_s.Value); break;
                    case "hp": hp = ToInts(_s.Value); break;
                    case "life": life = _s.Value; break;
                    case "recovery": recovery = ToInts(_s.Value); break;
                    // cutin and the integer keys throw on malformed text, ending the decode early.
                    case "cutin": cutin = bool.Parse(_s.Value); break;
                    case "cursor": cursor = int.Parse(_s.Value); break;
                    case "ailment": ailment = ToStrings(_s.Value); break;
                }
            }
        }
    }
}
