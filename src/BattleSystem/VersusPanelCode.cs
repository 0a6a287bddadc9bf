/*
 * Describes the head-to-head panel for an attack as a "vsPanel" tag: the attacking side, both
 * units' job, HP, stats and name, a cut-in flag and a delete flag. Each VsUnitInfo packs itself
 * into one string with Join and reads it back with Split. Encode joins those strings into the
 * units entry, and Decode rebuilds fresh VsUnitInfo objects from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 対決パネルタグ
    /// </summary>
    public class VersusPanelCode : OptionDecoder
    {
        /// <summary>攻撃側　0=自軍、1=敵軍</summary>
        public int side = 0;
        /// <summary>左右のユニット情報（自軍、敵軍の順）</summary>
        public List<VsUnitInfo> units = new List<VsUnitInfo>();
        /// <summary>カットイン後に実行</summary>
        public bool cutin = false;
        /// <summary>パネルを消す</summary>
        public bool delete = false;

        /// <summary>
        /// 対決するユニットの情報
        /// </summary>
        public class VsUnitInfo
        {
            /// <summary>兵科</summary>
            public int job = 0;
            /// <summary>HP（現在値/最大値）</summary>
            public List<int> hp = new List<int>();
            /// <summary>ステータス（攻/防/速/知）</summary>
            public List<int> status = new List<int>();
            /// <summary>ユニーク名</summary>
            public string unique = string.Empty;

            public string Join()
            {
                // Fields are separated by ';' and list items by ','. For example, job 2, hp [30,
                // 50], status [10, 8, 6, 4] and unique "X" give "2;30,50;10,8,6,4;X".
                return string.Format("{0};{1};{2};{3}", job, string.Join(",", hp.ConvertAll(a => a.ToString()).ToArray()), string.Join(",", status.ConvertAll(a => a.ToString()).ToArray()), unique);
            }
            public void Split(string txt)
            {
                // Splitting into at most four parts lets unique contain ';', but job and the lists
                // may not. Fewer than four parts throws.
                string[] _s = txt.Split(new char[] { ';' }, 4);
                job = int.Parse(_s[0]);
                // ToInts with ',' matches the ',' that Join uses for hp and status.
                hp = ToInts(_s[1], ',');
                status = ToInts(_s[2], ',');
                unique = _s[3];
            }
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("vsPanel");
            _options.Add("side=" + side);
            _options.Add("units=" + Join(units.ConvertAll(a => a.Join())));
            _options.Add("cutin=" + cutin);
            _options.Add("delete=" + delete);
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    case "side": side = int.Parse(_s.Value); break;
                    case "units": units = ToStrings(_s.Value).ConvertAll(a => { VsUnitInfo u = new VsUnitInfo(); u.Split(a); return u; }); break;
                    case "cutin": cutin = bool.Parse(_s.Value); break;
                    case "delete": delete = bool.Parse(_s.Value); break;
                }
            }
        }
    }
}
