/*
 * Carries a batch of effect icons to show, plus a flag for running after the cut-in, as a
 * "tacticsIcons" tag. Each icon packs itself into "side;icon;text" with its own Join, and those
 * strings are joined into the eff entry. Decode reverses this with ToStrings and Split.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 戦術効果アイコンタグ
    /// </summary>
    public class TacticsEffectIconCode : OptionDecoder
    {
        /// <summary>表示する効果アイコン</summary>
        public List<TacticsEffetInstance> eff = new List<TacticsEffetInstance>();
        /// <summary>カットイン後に実行</summary>
        public bool cutin = false;

        /// <summary>
        /// 効果アイコン１つ分
        /// </summary>
        public class TacticsEffetInstance
        {
            /// <summary>陣営　0=自軍、1=敵軍</summary>
            public int side = 0;
            /// <summary>アイコン（効果名の１文字）</summary>
            public string icon = string.Empty;
            /// <summary>効果値の表示テキスト</summary>
            public string text = string.Empty;

            public string Join()
            {
                return string.Format("{0};{1};{2}", side, icon, text);
            }
            public void Split(string txt)
            {
                // Splitting into at most three parts lets text contain ';', so "1;A;+10;x" gives
                // side 1, icon "A" and text "+10;x". Fewer than three parts throws.
                string[] _s = txt.Split(new char[] { ';' }, 3);
                side = int.Parse(_s[0]);
                icon = _s[1];
                text = _s[2];
            }
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("tacticsIcons");
            _options.Add("eff=" + Join(eff.ConvertAll(a => a.Join())));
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
                    // Each decoded entry is a fresh instance, and the previous eff list is
                    // replaced, not merged.
                    case "eff": eff = ToStrings(_s.Value).ConvertAll(a => { TacticsEffetInstance t = new TacticsEffetInstance(); t.Split(a); return t; }); break;
                    case "cutin": cutin = bool.Parse(_s.Value); break;
                }
            }
        }
    }
}
