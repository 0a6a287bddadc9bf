/*
 * Holds each volume setting as a linear value that starts at 1, including one value per character
 * voice; the constructor and ResetValue both restore these.
 */
using System.Runtime.Serialization;

namespace CoreSystem.SoundManager
{
    /// <summary>
    /// サウンド:音量の設定 (0～1、PlayerPrefsに保存)
    /// </summary>
    [DataContract]
    public class AudioDataSet
    {
        /// <summary>
        /// キャラクター別のボイス音量の数 (Voice0～Voice21)
        /// </summary>
        public const int SUB_VOICE_MAX = 22;

        [DataMember] public float MasterVolume;
        [DataMember] public float BgmVolume;
        [DataMember] public float FxVolume;
        [DataMember] public float SystemVolume;
        [DataMember] public float VoiceVolume;
        [DataMember] public float VoiceBackVolume;
        /// <summary>
        /// One entry per character voice; SoundManager5 sends index i to the mixer parameter
        /// v00Volume through v21Volume.
        /// </summary>
        [DataMember] public float[] subVoiceVolume;

        public AudioDataSet()
        {
            ResetValue();
        }

        /// <summary>
        /// 初期値に戻す
        /// </summary>
        public void ResetValue()
        {
            MasterVolume = 1f;
            BgmVolume = 1f;
            FxVolume = 1f;
            SystemVolume = 1f;
            VoiceVolume = 1f;
            VoiceBackVolume = 1f;
            // Replaces the array instead of refilling it, so after a reset it again has exactly
            // SUB_VOICE_MAX entries even if a loaded one had a different length.
            subVoiceVolume = new float[SUB_VOICE_MAX];
            for (int i = 0; i < SUB_VOICE_MAX; i++)
            {
                subVoiceVolume[i] = 1f;
            }
        }
    }
}
