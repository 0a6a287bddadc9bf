/*
 * Holds four shared system sound clips in a ScriptableObject asset filled in the editor, and
 * GetTypeAudio turns a SoundType value into the matching clip field.
 */
using UnityEngine;

namespace CoreSystem.SoundManager
{
    /// <summary>
    /// サウンド:共通のシステム音 (Resources/SoundResources)
    /// </summary>
    [CreateAssetMenu(menuName = "Core/SoundResources")]
    public class SoundResources : ScriptableObject
    {
        public enum SoundType
        {
            Click,
            Close,
            Tick,
            Sets,
        }

        public AudioClip Click;

        public AudioClip Close;

        public AudioClip Tick;

        public AudioClip Sets;

        public AudioClip GetTypeAudio(SoundType type)
        {
            switch (type)
            {
                case SoundType.Click: return Click;
                case SoundType.Close: return Close;
                case SoundType.Tick: return Tick;
                // Sets is also what comes back for any integer cast to SoundType that matches none
                // of the named members.
                default: return Sets;
            }
        }
    }
}
