/*
 * Carries two tag types, the battle setup (field, backdrop, audio, day or night, ambushed
 * divisions) and a terrain definition, as plain field objects that convert to and from
 * OptionDecoder text. Encode clears the shared _options list, puts the tag name first and each
 * field after it as a key=value entry, then hands the array to Save. Decode runs Load on a split
 * tag and walks Options(), assigning only the keys it recognises. Keys missing from a tag leave
 * the field at its current value, and unknown keys are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BattleSystem
{
    /// <summary>
    /// 戦局登録タグ（戦場、背景、音楽、奇襲）
    /// </summary>
    public class RegistCode : OptionDecoder
    {
        /// <summary>戦場（地形）名</summary>
        public string arena = string.Empty;
        /// <summary>種族ごとの地形効果</summary>
        public Dictionary<string, int> ground = new Dictionary<string, int>();
        /// <summary>背景画像</summary>
        public string scenery = string.Empty;
        /// <summary>BGM</summary>
        public string music = string.Empty;
        /// <summary>環境音</summary>
        public string sound = string.Empty;
        /// <summary>開戦ボイス</summary>
        public string voice = string.Empty;
        /// <summary>昼夜</summary>
        public int time = 0;
        /// <summary>奇襲を受けた師団</summary>
        public List<int> surprise = new List<int>();

        public string Encode()
        {
            _options.Clear();
            _options.Add("regist");
            _options.Add("arena=" + arena);
            // Each terrain entry becomes "key;value", so {"human":10} gives "human;10". A key must
            // therefore not contain ';', or Decode will split it at the wrong place.
            _options.Add("ground=" + Join(ground.Select(a => a.Key + ";" + a.Value)));
            _options.Add("scenery=" + scenery);
            _options.Add("music=" + music);
            _options.Add("sound=" + sound);
            _options.Add("voice=" + voice);
            _options.Add("time=" + time);
            _options.Add("surprise=" + Join(surprise));
            return Save(_options.ToArray());
        }
        public void Decode(string[] _tag)
        {
            Load(_tag);
            foreach (KeyValuePair<string, string> _s in Options())
            {
                switch (_s.Key)
                {
                    case "arena": arena = _s.Value; break;
                    // Rebuilds the whole dictionary from the tag rather than merging into it. A
                    // repeated key makes ToDictionary throw, and a value that is not an integer
                    // makes int.Parse throw.
                    case "ground": ground = ToStrings(_s.Value).Select(a => a.Split(';')).ToDictionary(a => a[0], a => int.Parse(a[1])); break;
                    case "scenery": scenery = _s.Value; break;
                    case "music": music = _s.Value; break;
                    case "sound": sound = _s.Value; break;
                    case "voice": voice = _s.Value; break;
                    case "time": time = int.Parse(_s.Value); break;
                    case "surprise": surprise = ToInts(_s.Value); break;
                }
            }
        }
    }

    /// <summary>
    /// 地形情報タグ
    /// </summary>
    public class GeographicCode : OptionDecoder
    {
        /// <summary>地形ID</summary>
        public string id = string.Empty;
        /// <summary>地形名</summary>
        public string name = string.Empty;
        /// <summary>種族ごとの地形効果</summary>
        public List<int> effect = new List<int>();

        public string Encode()
        {
            _options.Clear();
            _options.Add("makeGeographic");
            _options.Add("id=" + id);
            _options.Add("name=" + name);
            // effect is a plain integer list, unlike RegistCode.ground, which pairs each value
            // with its key.
            _options.Add("effect=" + Join(effect));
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
                    case "name": name = _s.Value; break;
                    case "effect": effect = ToInts(_s.Value); break;
                }
            }
        }
    }
}
