/*
 * Turns one unit's attack or defence step into a single tag line and reads it back. Encode clears
 * the shared option list, adds the command name "action" and one key=value entry per field, then
 * hands the array to Save. Decode passes the split tag to Load, which drops the command name, then
 * walks Options() and assigns each known key. Lists travel as "/"-joined text, the three panel
 * groups as "|"-joined text, and the seven booleans as one "flags" entry. Decode only touches keys
 * that are present in the tag, so any field without an entry keeps the value the instance already
 * had.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘行動タグ（攻撃・防御１ユニット分）
    /// </summary>
    public class ActionCode : OptionDecoder
    {
        /// <summary>戦場の通し番号（戦闘師団番号×６＋師団内位置）</summary>
        public int num = 0;
        /// <summary>陣営内の相対位置（勢力×６＋師団内位置）</summary>
        public int locate = 0;
        /// <summary>戦闘師団番号</summary>
        public int division = 0;
        /// <summary>行動タイプ　0=攻撃、1=防御</summary>
        public int type = 0;
        /// <summary>ユニット画像</summary>
        public string image = string.Empty;
        /// <summary>生死状態（Death/Recovery/Revive/Resuscitation）</summary>
        public string life = string.Empty;
        /// <summary>モーション（Hit/Heal/Parry/Block/Evade/Zero/normal）</summary>
        public string mode = string.Empty;
        /// <summary>ダメージ表示値（null は表示なし）</summary>
        public string value;
        /// <summary>HP（現在値/最大値）</summary>
        public List<int> hp = new List<int>();
        /// <summary>攻撃目標の通し番号</summary>
        public List<int> target = new List<int>();
        /// <summary>スキルパネル</summary>
        public Panels panels = new Panels();
        /// <summary>パーティクル</summary>
        public string particle = string.Empty;
        /// <summary>効果音</summary>
        public string sound = string.Empty;
        /// <summary>攻撃セリフ（ユニーク名、セリフ…）</summary>
        public List<string> script = new List<string>();
        /// <summary>状態異常ID</summary>
        public List<string> ailment = new List<string>();
        /// <summary>表示遅延数</summary>
        public int delay = 0;
        /// <summary>カットイン後に実行</summary>
        public bool cutin = false;
        /// <summary>範囲攻撃</summary>
        public bool range = false;
        /// <summary>庇われた</summary>
        public bool protect = false;
        /// <summary>友軍攻撃</summary>
        public bool friendlyFire = false;
        /// <summary>開幕・継続効果による行動</summary>
        public bool dawn = false;
        /// <summary>自爆</summary>
        public bool selfExp = false;
        /// <summary>爆発型のパーティクル</summary>
        public bool typeExplosion = false;

        /// <summary>
        /// 攻撃・防御・環境のスキルパネル
        /// </summary>
        public class Panels
        {
            /// <summary>
            /// Attack group. Join writes att, def and env in that order and Split reads them back
            /// by position, so the three lists must keep this order.
            /// </summary>
            public List<string> att = new List<string>();
            public List<string> def = new List<string>();
            public List<string> env = new List<string>();

            public void Clear()
            {
                att.Clear();
                def.Clear();
                env.Clear();
            }
            /// <summary>
            /// Builds "att|def|env" with each group joined by "/". For example, att [a,b], def []
            /// and env [c] give "a/b||c". An empty group still leaves its "|", so the positions
            /// survive.
            /// </summary>
            public string Join()
            {
                return string.Join("|", new string[] { string.Join("/", att.ToArray()), string.Join("/", def.ToArray()), string.Join("/", env.ToArray()) });
            }
            public void Split(string txt)
            {
                // The first group always comes from _s[0]. An empty value gives [""], which
                // ToStrings turns into an empty list. Missing trailing groups become new empty
                // lists.
                string[] _s = txt.Split('|');
                att = ToStrings(_s[0]);
                def = _s.Length > 1 ? ToStrings(_s[1]) : new List<string>();
                env = _s.Length > 2 ? ToStrings(_s[2]) : new List<string>();
            }
        }

        public string Encode()
        {
            // Clears whatever Load or an earlier Encode left in the shared list before the new tag
            // is built.
            _options.Clear();
            // The command name comes first; Load skips it when the tag is read back.
            _options.Add("action");
            _options.Add("num=" + num);
            _options.Add("locate=" + locate);
            _options.Add("division=" + division);
            _options.Add("type=" + type);
            _options.Add("image=" + image);
            _options.Add("life=" + life);
            _options.Add("mode=" + mode);
            // value is written only when it is set, so null is recorded by its absence. Decoding
            // into a fresh instance leaves it null, which means no damage number is shown.
            if (value != null) _options.Add("value=" + value);
            // hp is written as now/max; for example, [30, 50] gives "hp=30/50".
            _options.Add("hp=" + Join(hp));
            _options.Add("target=" + Join(target));
            _options.Add("panels=" + panels.Join());
            _options.Add("particle=" + particle);
            _options.Add("sound=" + sound);
            _options.Add("script=" + Join(script));
            _options.Add("ailment=" + Join(ailment));
            _options.Add("delay=" + delay);
            // タグは20項目までなのでフラグはまとめる
            List<string> flags = new List<string>();
            if (cutin) flags.Add("cutin");
            if (range) flags.Add("range");
            if (protect) flags.Add("protect");
            if (friendlyFire) flags.Add("friendlyFire");
            if (dawn) flags.Add("dawn");
            if (selfExp) flags.Add("selfExp");
            if (typeExplosion) flags.Add("typeExplosion");
            // Only set flags are listed, by name; for example, cutin and range give
            // "flags=cutin/range". With no flags set the value is empty. The whole tag stays at 18
            // entries at most, counting "action".
            _options.Add("flags=" + Join(flags));
            // Save turns each half-width space inside a value into U+3000 so the line can be split
            // on spaces. Decode does not turn them back.
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            // Unknown keys fall through the switch and are ignored. If a key repeats, the later
            // entry wins.
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    // int.Parse throws on an empty or non-numeric value, so numeric keys must
                    // always carry a number, as Encode writes them.
                    case "num": num = int.Parse(_s.Value); break;
                    case "locate": locate = int.Parse(_s.Value); break;
                    case "division": division = int.Parse(_s.Value); break;
                    case "type": type = int.Parse(_s.Value); break;
                    case "image": image = _s.Value; break;
                    case "life": life = _s.Value; break;
                    case "mode": mode = _s.Value; break;
                    case "value": value = _s.Value; break;
                    case "hp": hp = ToInts(_s.Value); break;
                    case "target": target = ToInts(_s.Value); break;
                    case "panels": panels.Split(_s.Value); break;
                    case "particle": particle = _s.Value; break;
                    case "sound": sound = _s.Value; break;
                    case "script": script = ToStrings(_s.Value); break;
                    case "ailment": ailment = ToStrings(_s.Value); break;
                    case "delay": delay = int.Parse(_s.Value); break;
                    case "flags":
                        // Each flag is set from whether its name appears, so "flags=" with an
                        // empty value clears all seven. If the entry is absent, the flags keep
                        // their current values.
                        List<string> flags = ToStrings(_s.Value);
                        cutin = flags.Contains("cutin");
                        range = flags.Contains("range");
                        protect = flags.Contains("protect");
                        friendlyFire = flags.Contains("friendlyFire");
                        dawn = flags.Contains("dawn");
                        selfExp = flags.Contains("selfExp");
                        typeExplosion = flags.Contains("typeExplosion");
                        break;
                }
            }
        }
    }
}
