/*
 * Serializes an end-of-battle summary and single treasure entries to strings and back. Each Encode
 * clears the inherited _options list, adds a leading tag followed by key=value entries, and passes
 * the array to Save. Each Decode calls Load on the incoming tags, then walks _options, splitting
 * each entry on '=' and assigning the field whose key the left part contains. Units on each side
 * are flattened by the nested Divisions type, whose Join and Split use the same field order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    public class FinalResultBattleCode : OptionDecoder
    {
        public int index = 0;
        public string field;
        public string invader;
        public int side = 0;
        public int result = 0;
        /// <summary>
        /// Each Divisions becomes one "&lt;&gt;"-separated segment of the players value; Decode
        /// appends to this list rather than replacing it.
        /// </summary>
        public List<Divisions> players = new List<Divisions>();
        public List<Divisions> enemys = new List<Divisions>();

        public string Encode()
        {
            _options.Clear();
            // The leading tag has no '=' and contains none of the keys tested in Decode, so it
            // falls through that loop.
            _options.Add("finalBattle");
            _options.Add("index=" + index);
            _options.Add("side=" + side);
            _options.Add("field=" + field);
            _options.Add("invader=" + invader);
            _options.Add("result=" + result);
            // Example: two divisions give "players=A/...<>B/...". An empty list gives "players=",
            // which Decode reads back as one Divisions with an empty name.
            _options.Add("players=" + string.Join("<>", players.ConvertAll(a => a.Join()).ToArray()));
            _options.Add("enemys=" + string.Join("<>", enemys.ConvertAll(a => a.Join()).ToArray()));
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (string _data in _options)
            {
                if (_data == null) continue;
                // Keys are matched with Contains in the order below, so a new key whose text
                // includes an earlier one, such as anything containing "side", would be captured
                // by that earlier branch.
                string[] _s = _data.Split('=');
                if (_s[0].Contains("index"))
                {
                    index = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("field"))
                {
                    field = _s[1];
                    continue;
                }
                if (_s[0].Contains("invader"))
                {
                    invader = _s[1];
                    continue;
                }
                if (_s[0].Contains("side"))
                {
                    side = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("result"))
                {
                    result = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("players"))
                {
                    // StringSplitOptions.None keeps empty segments, so the segment count equals
                    // the number of divisions encoded and is at least one.
                    string[]  _args = _s[1].Split(new string []{"<>"}, StringSplitOptions.None);
                    foreach (string _values in _args)
                    {
                        Divisions _div = new Divisions();
                        _div.Split(_values);
                        players.Add(_div);
                    }
                    continue;
                }
                if (_s[0].Contains("enemys"))
                {
                    string[]  _args = _s[1].Split(new string []{"<>"}, StringSplitOptions.None);
                    foreach (string _values in _args)
                    {
                        Divisions _div = new Divisions();
                        _div.Split(_values);
                        enemys.Add(_div);
                    }
                    continue;
                }
            }
        }

        /// <summary>
        /// One unit summary packed as name/damage/percent/hp/icons, with the icons joined by ';'.
        /// </summary>
        public class Divisions
        {
            public string name;
            public int damage = 0;
            public float percent = 0f;
            public int hp = 0;
            public List<string> icon = DataSetDef.SetInitialize<string>(6, string.Empty);
            public string Join()
            {
                // Example: name "A", damage 120, percent 0.5, hp 300 and icons "x","y" give
                // "A/120/0.5/300/x;y". percent goes through the current culture both here and in
                // float.Parse.
                return string.Format(@"{0}/{1}/{2}/{3}/{4}", name, damage, percent, hp, string.Join(";", icon.ToArray()));
            }
            public void Split(string txt)
            {
                // Parts are assigned by position: missing trailing parts leave fields at their
                // current values, and parts past the fifth are ignored.
                string[] _s = txt.Split('/');
                for (int n = 0; n < _s.Length; n++)
                {
                    switch (n)
                    {
                        case 0:
                            name = _s[n];
                            break;
                        case 1:
                            damage = int.Parse(_s[n]);
                            break;
                        case 2:
                            percent = float.Parse(_s[n]);
                            break;
                        case 3:
                            hp = int.Parse(_s[n]);
                            break;
                        case 4:
                            // Replaces the list outright, so the decoded icon count follows the
                            // encoded text rather than the initial size.
                            icon = _s[n].Split(';').ToList();
                            break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the same tag-and-pairs layout for a single treasure: id, name and count.
    /// </summary>
    public class FinalResultTreasureCode : OptionDecoder
    {
        public string id;
        public string name;
        public int count = 0;

        public string Encode()
        {
            _options.Clear();
            _options.Add("finalTreasure");
            _options.Add("id=" + id);
            _options.Add("name=" + name);
            _options.Add("count=" + count);
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (string _data in _options)
            {
                if (_data == null) continue;
                string[] _s = _data.Split('=');
                // The tag "finalTreasure" contains none of these keys, and "name" does not contain
                // "id", so the order of these checks does not change the result for the current
                // keys.
                if (_s[0].Contains("id"))
                {
                    id = _s[1];
                    continue;
                }
                if (_s[0].Contains("name"))
                {
                    name = _s[1];
                    continue;
                }
                if (_s[0].Contains("count"))
                {
                    count = int.Parse(_s[1]);
                    continue;
                }
            }
        }
    }
}
