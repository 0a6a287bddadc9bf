/*
 * Carries a division's status refresh as a "diviUpdate" tag. It records which positions acted, the
 * four summed stats, per-position HP and life state, the attack and defence cursors, and any
 * recovered units. Each HP travels as "loc;now;max" and HP lists as "/"-joined entries, so one tag
 * holds a whole division. The defaults fill hp and life with one entry per division slot, so an
 * instance encoded without setting them still writes a full row of empty slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 師団ステータス更新タグ
    /// </summary>
    public class DiviUpdateCode : OptionDecoder
    {
        /// <summary>戦闘師団番号</summary>
        public int division = 0;
        /// <summary>行動した師団内位置</summary>
        public List<int> locate = new List<int>();
        /// <summary>師団合計ステータス（攻/防/速/知）</summary>
        public List<int> status = DataSetDef.SetInitialize<int>(4, 0);
        /// <summary>師団内位置ごとのHP</summary>
        public List<HP> hp = Enumerable.Range(0, DataSetDef.DIVISIONDATASET_DIVS).Select(a => new HP()).ToList();
        /// <summary>師団内位置ごとの生死状態</summary>
        public List<string> life = DataSetDef.SetInitialize<string>(DataSetDef.DIVISIONDATASET_DIVS, string.Empty);
        /// <summary>攻撃カーソルの位置（-1 はなし）</summary>
        public int att = -1;
        /// <summary>防御カーソルの位置</summary>
        public List<int> def = new List<int>();
        /// <summary>カットイン後に実行</summary>
        public bool cutin = false;
        /// <summary>再生したユニットのHP</summary>
        public List<HP> recovery = new List<HP>();

        /// <summary>
        /// ユニットのHP
        /// </summary>
        public class HP
        {
            /// <summary>師団内位置（-1 はユニットなし）</summary>
            public int loc = -1;
            /// <summary>
            /// Current HP. With max it gives GetHpPer: 30 of 50 gives 0.6, and a max of 0 gives 0
            /// instead of dividing by zero.
            /// </summary>
            public int now = 0;
            public int max = 0;

            /// <summary>HPの割合</summary>
            public float GetHpPer { get { return max > 0 ? (float)now / (float)max : 0f; } }

            public string Join()
            {
                // Writes, for example, "2;30;50". A default HP writes "-1;0;0".
                return string.Format("{0};{1};{2}", loc, now, max);
            }
            public void Split(string txt)
            {
                // Needs three ';' parts; a shorter entry throws when index 1 or 2 is read.
                string[] _s = txt.Split(';');
                loc = int.Parse(_s[0]);
                now = int.Parse(_s[1]);
                max = int.Parse(_s[2]);
            }
            public override string ToString()
            {
                return Join();
            }
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("diviUpdate");
            _options.Add("division=" + division);
            _options.Add("locate=" + Join(locate));
            _options.Add("status=" + Join(status));
            // A null slot is written as a default HP ("-1;0;0"), so the list keeps one entry per
            // slot.
            _options.Add("hp=" + Join(hp.ConvertAll(a => (a ?? new HP()).Join())));
            // Empty states survive the round trip through Split: ["Death","",""] gives "Death//"
            // and decodes to three entries. Only a wholly empty value decodes to an empty list.
            _options.Add("life=" + Join(life));
            _options.Add("att=" + att);
            _options.Add("def=" + Join(def));
            // bool is written as "True" or "False", which bool.Parse reads back.
            _options.Add("cutin=" + cutin);
            _options.Add("recovery=" + Join(recovery.ConvertAll(a => a.Join())));
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    case "division": division = int.Parse(_s.Value); break;
                    case "locate": locate = ToInts(_s.Value); break;
                    case "status": status = ToInts(_s.Value); break;
                    case "hp": hp = ToHP(_s.Value); break;
                    case "life": life = ToStrings(_s.Value); break;
                    case "att": att = int.Parse(_s.Value); break;
                    case "def": def = ToInts(_s.Value); break;
                    case "cutin": cutin = bool.Parse(_s.Value); break;
                    case "recovery": recovery = ToHP(_s.Value); break;
                }
            }
        }

        private static List<HP> ToHP(string s)
        {
            // An empty value gives an empty list. Every other entry becomes a new HP filled by
            // Split.
            return ToStrings(s).ConvertAll(a => { HP h = new HP(); h.Split(a); return h; });
        }
    }
}
