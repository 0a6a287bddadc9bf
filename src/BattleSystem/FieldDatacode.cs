/*
 * Packs the battlefield state into one "field" tag. It holds the round, time and weather; per-side
 * walls, barriers and barrier damage; the force ratio; per-division attribute records; and each
 * side's tactical panel list. Lists are "/"-joined, each division record is a six-part ";"-joined
 * entry, and the two panel lists are joined by "|". This lets nested data fit into single
 * key=value tokens. FieldPanelControl.CreateField takes a decoded instance and draws it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 戦場情報タグ（ラウンド、天候、城壁、バリア、勢力比、師団の属性、戦術パネル）
    /// </summary>
    public class FieldDatacode : OptionDecoder
    {
        /// <summary>ラウンド（現在ラウンド/最大ラウンド）</summary>
        public List<int> round = new List<int>();
        /// <summary>昼夜</summary>
        public int time = 0;
        /// <summary>天候</summary>
        public int week = 0;
        /// <summary>城壁（自軍/敵軍）</summary>
        public List<int> wall = new List<int>();
        /// <summary>バリア（自軍/敵軍）</summary>
        public List<int> barrier = new List<int>();
        /// <summary>バリアの吸収ダメージ（自軍/敵軍、-1 はなし）</summary>
        public List<int> barrierDamage = new List<int>();
        /// <summary>勢力比</summary>
        public float ratio = 0f;
        /// <summary>師団の属性データ</summary>
        public List<FieldDivisionData> division = new List<FieldDivisionData>();
        /// <summary>戦術パネル（自軍/敵軍）</summary>
        public List<string>[] panelLists = new List<string>[] { new List<string>(), new List<string>() };
        /// <summary>カットイン後に実行</summary>
        public bool cutin = false;

        /// <summary>
        /// 師団の属性データ
        /// </summary>
        public class FieldDivisionData
        {
            /// <summary>戦闘師団番号</summary>
            public int num = 0;
            /// <summary>フォース値（-1 は師団なし）</summary>
            public int force = -1;
            /// <summary>方針</summary>
            public int policy = -1;
            /// <summary>性格</summary>
            public int alignment = -1;
            /// <summary>フォース補正値</summary>
            public int correction = 0;
            /// <summary>師団長の画像</summary>
            public string icon = string.Empty;

            public string Join()
            {
                // Writes, for example, "3;120;1;2;0;face01". icon comes last so Split can give it
                // the remainder.
                return string.Format("{0};{1};{2};{3};{4};{5}", num, force, policy, alignment, correction, icon);
            }
            public void Split(string txt)
            {
                // The limit of 6 gives icon everything after the fifth ';', so "3;120;1;2;0;a;b"
                // yields icon "a;b". An entry with fewer than six parts throws.
                string[] _s = txt.Split(new char[] { ';' }, 6);
                num = int.Parse(_s[0]);
                force = int.Parse(_s[1]);
                policy = int.Parse(_s[2]);
                alignment = int.Parse(_s[3]);
                correction = int.Parse(_s[4]);
                icon = _s[5];
            }
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("field");
            _options.Add("round=" + Join(round));
            _options.Add("time=" + time);
            _options.Add("week=" + week);
            _options.Add("wall=" + Join(wall));
            _options.Add("barrier=" + Join(barrier));
            _options.Add("barrierDamage=" + Join(barrierDamage));
            _options.Add("ratio=" + ratio);
            _options.Add("division=" + Join(division.ConvertAll(a => a.Join())));
            // Each side's list is "/"-joined and the sides are then joined by "|", so [[a,b],[c]]
            // gives "a/b|c". An empty side still leaves its "|".
            _options.Add("panelLists=" + string.Join("|", panelLists.Select(a => Join(a)).ToArray()));
            _options.Add("cutin=" + cutin);
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    case "round": round = ToInts(_s.Value); break;
                    case "time": time = int.Parse(_s.Value); break;
                    case "week": week = int.Parse(_s.Value); break;
                    case "wall": wall = ToInts(_s.Value); break;
                    case "barrier": barrier = ToInts(_s.Value); break;
                    case "barrierDamage": barrierDamage = ToInts(_s.Value); break;
                    case "ratio": ratio = float.Parse(_s.Value); break;
                    // Each "/" entry becomes a new record. The whole list is replaced, not matched
                    // to records by num.
                    case "division": division = ToStrings(_s.Value).ConvertAll(a => { FieldDivisionData f = new FieldDivisionData(); f.Split(a); return f; }); break;
                    // The array length comes from the value: "a/b|c" gives two sides, and an empty
                    // value gives one side with an empty list.
                    case "panelLists": panelLists = _s.Value.Split('|').Select(a => ToStrings(a)).ToArray(); break;
                    // Reads the "True" or "False" that Encode writes.
                    case "cutin": cutin = bool.Parse(_s.Value); break;
                }
            }
        }
    }
}
