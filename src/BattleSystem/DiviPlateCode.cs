/*
 * Encodes and decodes the tag that creates a division plate: the command name "diviPlate" followed
 * by legion, dominion, name, tactical and level as key=value entries. Encode rebuilds the shared
 * option list on each call. Decode reads only the keys it knows, parses the three numbers with
 * int.Parse, and leaves fields absent from the tag unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 師団プレート作成タグ
    /// </summary>
    public class DiviPlateCode : OptionDecoder
    {
        /// <summary>戦闘師団番号</summary>
        public int legion = 0;
        /// <summary>勢力　0=自軍、1=敵軍</summary>
        public int dominion = 0;
        /// <summary>師団名</summary>
        public string name = string.Empty;
        /// <summary>戦術スキル名</summary>
        public string tactical = string.Empty;
        /// <summary>戦術スキルの使用レベル</summary>
        public int level = 0;

        public string Encode()
        {
            _options.Clear();
            _options.Add("diviPlate");
            _options.Add("legion=" + legion);
            _options.Add("dominion=" + dominion);
            _options.Add("name=" + name);
            _options.Add("tactical=" + tactical);
            _options.Add("level=" + level);
            // Spaces in name or tactical are stored as U+3000 by Save and stay that way after
            // Decode.
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    case "legion": legion = int.Parse(_s.Value); break;
                    case "dominion": dominion = int.Parse(_s.Value); break;
                    case "name": name = _s.Value; break;
                    case "tactical": tactical = _s.Value; break;
                    case "level": level = int.Parse(_s.Value); break;
                }
            }
        }
    }
}
