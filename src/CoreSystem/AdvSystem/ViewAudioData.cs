/*
 * Holds the sounds of one ADV cut. There is one ValueData slot each for BGM, voice, background
 * voice, ambience and system sound, plus a list of sound effects and two stop flags. The copy
 * constructor builds new entries and a new list, so a cut can be carried into the next one without
 * sharing those objects. Reset then clears only the per-cut parts. GetAssets adds each non-empty
 * file name to an asset list once.
 */
using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// ADVのカットの音 (BGM・ボイス・効果音)
    /// BGM・環境音(atoms)・背景ボイスは止めるまで続き、ボイス・効果音はそのカットだけ
    /// </summary>
    public class ViewAudioData
    {
        /// <summary>
        /// 音1つ分
        /// </summary>
        public class ValueData
        {
            public string file = string.Empty;
            /// <summary> 話者名 (ボイス) </summary>
            public string tag = string.Empty;
            /// <summary> ボイスの音量チャンネル (-1:全体) </summary>
            public int channel = -1;
            public float delay;
            /// <summary> 前のBGMに戻す (BGM) </summary>
            public bool restor;

            public ValueData()
            {
            }

            public ValueData(ValueData d)
            {
                file = d.file;
                tag = d.tag;
                channel = d.channel;
                delay = d.delay;
                restor = d.restor;
            }

            /// <summary>
            /// Returns the entry to the same values a freshly constructed ValueData has, including
            /// channel -1.
            /// </summary>
            public void Clear()
            {
                file = string.Empty;
                tag = string.Empty;
                channel = -1;
                delay = 0f;
                restor = false;
            }
        }

        public ValueData bgm = new ValueData();
        public ValueData voice = new ValueData();
        public ValueData voiceback = new ValueData();
        public ValueData atoms = new ValueData();
        public ValueData systemsound = new ValueData();
        public List<ValueData> sound = new List<ValueData>();
        public bool voicestop;
        public bool soundstop;

        public ViewAudioData()
        {
        }

        public ViewAudioData(ViewAudioData d)
        {
            bgm = new ValueData(d.bgm);
            voice = new ValueData(d.voice);
            voiceback = new ValueData(d.voiceback);
            atoms = new ValueData(d.atoms);
            systemsound = new ValueData(d.systemsound);
            // A fresh list of fresh entries, so clearing or editing sound here leaves the source
            // cut's list unchanged.
            sound = new List<ValueData>();
            for (int i = 0; i < d.sound.Count; i++)
            {
                sound.Add(new ValueData(d.sound[i]));
            }
            voicestop = d.voicestop;
            soundstop = d.soundstop;
        }

        /// <summary>
        /// カットごとの音を消す (BGM・環境音・背景ボイスは残す)
        /// </summary>
        public void Reset()
        {
            // The stop flags are cleared along with voice, system sound and the effect list. bgm,
            // voiceback and atoms keep their values, so they carry into the following cuts.
            voice.Clear();
            systemsound.Clear();
            sound.Clear();
            voicestop = false;
            soundstop = false;
        }

        /// <summary>
        /// 使うアセットを追加する
        /// </summary>
        public void GetAssets(List<string> assets)
        {
            // AddAsset skips empty names and duplicates, so unused slots and repeated files add
            // nothing.
            ViewControlRoot.AddAsset(assets, bgm.file);
            ViewControlRoot.AddAsset(assets, voice.file);
            ViewControlRoot.AddAsset(assets, voiceback.file);
            ViewControlRoot.AddAsset(assets, atoms.file);
            ViewControlRoot.AddAsset(assets, systemsound.file);
            for (int i = 0; i < sound.Count; i++)
            {
                ViewControlRoot.AddAsset(assets, sound[i].file);
            }
        }
    }
}
