/*
 * Two tag codecs for skill cut-ins. CutinCode carries one unit's tactical-skill cut-in under the
 * command name "cutin". AssistCutinCode carries every assist cut-in for one side under "assist2"
 * as parallel "/"-joined lists. Both rebuild the shared option list in Encode and hand it to Save,
 * and read the values back in Decode through Load and Options(). Keys missing from a decoded tag
 * leave the matching field as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 戦術スキルカットインタグ
    /// </summary>
    public class CutinCode : OptionDecoder
    {
        /// <summary>ユニットID（カットイン位置補正用）</summary>
        public string id = string.Empty;
        /// <summary>0=ユニットカットイン、1=一枚絵カットイン</summary>
        public int type = 0;
        /// <summary>戦闘師団番号</summary>
        public int divi = 0;
        /// <summary>師団内位置</summary>
        public int unit = 0;
        /// <summary>一枚絵</summary>
        public string image = string.Empty;
        /// <summary>セリフ</summary>
        public string text = string.Empty;
        /// <summary>音声</summary>
        public string voice = string.Empty;

        public string Encode()
        {
            _options.Clear();
            _options.Add("cutin");
            _options.Add("id=" + id);
            _options.Add("type=" + type);
            _options.Add("divi=" + divi);
            _options.Add("unit=" + unit);
            _options.Add("image=" + image);
            _options.Add("text=" + text);
            _options.Add("voice=" + voice);
            // text and voice may contain spaces. Save stores them as U+3000, so the line still
            // splits into one token per key.
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    case "id": id = _s.Value; break;
                    // Numeric keys throw on an empty or non-numeric value.
                    case "type": type = int.Parse(_s.Value); break;
                    case "divi": divi = int.Parse(_s.Value); break;
                    case "unit": unit = int.Parse(_s.Value); break;
                    case "image": image = _s.Value; break;
                    case "text": text = _s.Value; break;
                    case "voice": voice = _s.Value; break;
                }
            }
        }
    }

    /// <summary>
    /// アシストスキルカットインタグ（陣営ごと）
    /// </summary>
    public class AssistCutinCode : OptionDecoder
    {
        /// <summary>陣営　0=自軍、1=敵軍</summary>
        public int side = 0;
        /// <summary>アシストユニットID</summary>
        public List<string> id = new List<string>();
        /// <summary>アシストユニットの位置</summary>
        public List<int> unit = new List<int>();
        /// <summary>アシストユニット画像</summary>
        public List<string> image = new List<string>();
        /// <summary>アシストスキル名</summary>
        public List<string> text = new List<string>();
        /// <summary>音声</summary>
        public List<string> voice = new List<string>();

        public string Encode()
        {
            _options.Clear();
            // Index i of id, unit, image, text and voice all describe the same assist unit, so the
            // lists must keep equal lengths.
            _options.Add("assist2");
            _options.Add("side=" + side);
            _options.Add("id=" + Join(id));
            _options.Add("unit=" + Join(unit));
            _options.Add("image=" + Join(image));
            _options.Add("text=" + Join(text));
            _options.Add("voice=" + Join(voice));
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            // Load resets the options first, so decoding a second tag into the same object starts
            // from an empty list.
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    case "side": side = int.Parse(_s.Value); break;
                    case "id": id = ToStrings(_s.Value); break;
                    case "unit": unit = ToInts(_s.Value); break;
                    case "image": image = ToStrings(_s.Value); break;
                    // ユニットごとの並び：空のスキル名・音声も一つと数える
                    case "text": text = _s.Value.Split('/').ToList(); break;
                    // A plain Split keeps an empty value as one entry, unlike ToStrings. "Fire//"
                    // gives three entries and "" gives one, so a single unit with no voice still
                    // lines up with its id.
                    case "voice": voice = _s.Value.Split('/').ToList(); break;
                }
            }
        }
    }
}
