/*
 * Carries a mission-clear summary (scenery, difficulty, counters, score, rating, rewards and
 * optional items) as an option list. Encode rebuilds _options from a "createMissionClear" tag plus
 * key=value pairs and passes them to Save. Decode loads the tags and assigns each field whose key
 * the entry's left side contains. Numeric fields go through int.Parse, so a non-numeric value for
 * one of those keys throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    public class MissionClearCode : OptionDecoder
    {
        public string name;
        public string scenery;
        public string difficulty;
        public int berserk = 0;
        public int turn = 0;
        public int clash = 0;
        public int occupation = 0;
        public int maxBase = 0;
        public int wins = 0;
        public int Lose = 0;
        public int score = 0;
        public string rate;
        public string evaluation;
        /// <summary>
        /// Decode writes into this list by index, so it must already hold at least as many entries
        /// as the encoded rewards value has '/'-separated parts.
        /// </summary>
        public List<int> rewards = DataSetDef.SetInitialize<int>(4,0);
        /// <summary>
        /// Optional: written only when not empty. When the key is absent, a decoded object keeps
        /// whatever items value it already had.
        /// </summary>
        public string items;
        public string Encode()
        {
            _options.Clear();
            _options.Add("createMissionClear");
            _options.Add("name=" +name);
            _options.Add("scenery=" +scenery);
            _options.Add("difficulty=" +difficulty);
            _options.Add("berserk=" +berserk);
            _options.Add("turn=" +turn);
            _options.Add("clash=" +clash);
            _options.Add("occupation=" +occupation);
            _options.Add("maxBase=" +maxBase);
            _options.Add("wins=" +wins);
            _options.Add("Lose=" +Lose);
            _options.Add("score=" +score);
            _options.Add("rate=" +rate);
            _options.Add("evaluation=" +evaluation);
            // Example: rewards 100, 0, 5, 2 encode as "rewards=100/0/5/2".
            _options.Add("rewards=" +string.Join("/", rewards.ConvertAll(a => a.ToString()).ToArray()));
            if(!items.IsEmpty())_options.Add("items=" +items);
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (string _data in _options)
            {
                if (_data == null) continue;
                string[] _s = _data.Split('=');
                // Matching uses Contains in this order, so a key added later must not include the
                // text of one tested earlier. "Lose" is matched case-sensitively and must keep its
                // capital L.
                if (_s[0].Contains("name"))
                {
                    name = _s[1];
                    continue;
                }
                if (_s[0].Contains("scenery"))
                {
                    scenery = _s[1];
                    continue;
                }
                if (_s[0].Contains("difficulty"))
                {
                    difficulty = _s[1];
                    continue;
                }
                if (_s[0].Contains("berserk"))
                {
                    berserk = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("turn"))
                {
                    turn = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("clash"))
                {
                    clash = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("occupation"))
                {
                    occupation = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("maxBase"))
                {
                    maxBase = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("wins"))
                {
                    wins = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("Lose"))
                {
                    Lose = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("score"))
                {
                    score = int.Parse(_s[1]);
                    continue;
                }
                if (_s[0].Contains("rate"))
                {
                    rate = _s[1];
                    continue;
                }
                if (_s[0].Contains("evaluation"))
                {
                    evaluation = _s[1];
                    continue;
                }
                // Entries fill existing slots in order. Example: with four slots, "1/2/3" changes
                // the first three and leaves the fourth as it was.
                if (_s[0].Contains("rewards"))
                {
                    string[]  _split = _s[1].Split('/');
                    for (int i = 0; i < _split.Length; i++) rewards[i] = int.Parse(_split[i]);
                }
                // This branch and the rewards branch have no continue, but neither key contains
                // the other, so each entry still sets at most one field.
                if (_s[0].Contains("items"))
                {
                    items = _s[1];
                }
            }
        }

    }
}
