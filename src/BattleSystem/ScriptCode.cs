/*
 * Defines two dialogue tags: ScriptCode for one line of battle conversation, and EncountScript for
 * a waiting unit's line at an encounter. Each Encode writes its tag name, then key=value entries,
 * into _options and returns Save's result. Each Decode calls Load and assigns only the keys it
 * knows, leaving other fields as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 戦闘会話タグ（１セリフ分）
    /// </summary>
    public class ScriptCode : OptionDecoder
    {
        /// <summary>話者の位置　0=左、1=右、それ以外は立ち絵なし</summary>
        public int side = 0;
        /// <summary>話者名</summary>
        public string name = string.Empty;
        /// <summary>立ち絵</summary>
        public string image = string.Empty;
        /// <summary>音声</summary>
        public string voice = string.Empty;
        /// <summary>セリフ（「;」で改行）</summary>
        public string lines = string.Empty;
        /// <summary>会話の最後</summary>
        public bool end = false;

        public string Encode()
        {
            _options.Clear();
            _options.Add("script");
            _options.Add("side=" + side);
            _options.Add("name=" + name);
            _options.Add("image=" + image);
            _options.Add("voice=" + voice);
            _options.Add("lines=" + lines);
            // bool is written with ToString as "True" or "False", which bool.Parse in Decode
            // accepts, so end round-trips.
            _options.Add("end=" + end);
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    // side and end are parsed strictly. A malformed value throws and leaves any
                    // keys not yet reached unassigned.
                    case "side": side = int.Parse(_s.Value); break;
                    case "name": name = _s.Value; break;
                    case "image": image = _s.Value; break;
                    case "voice": voice = _s.Value; break;
                    case "lines": lines = _s.Value; break;
                    case "end": end = bool.Parse(_s.Value); break;
                }
            }
        }
    }

    /// <summary>
    /// エンカウント時の待機ユニットのセリフタグ
    /// </summary>
    public class EncountScript : OptionDecoder
    {
        /// <summary>話すユニットの戦場の通し番号</summary>
        public int num = 0;
        /// <summary>ユニーク名、セリフ</summary>
        public List<string> script = new List<string>();

        public string Encode()
        {
            _options.Clear();
            _options.Add("encountScript");
            _options.Add("num=" + num);
            // script is a single list holding the unique name and the line text, written through
            // Join and read back through ToStrings.
            _options.Add("script=" + Join(script));
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    // num is the unit's serial index on the field, as in UnitSpriteCode.num.
                    case "num": num = int.Parse(_s.Value); break;
                    case "script": script = ToStrings(_s.Value); break;
                }
            }
        }
    }
}
