// Plain stand-in for Unity's UnityEngine.Audio (AudioMixer and friends), written from the game's callers.
// Exposed parameters are kept in a dictionary; there is no mixing.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public enum AudioMixerUpdateMode { Normal = 0, UnscaledTime = 1 }

    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_Params = new Dictionary<string, float>();

        public AudioMixerGroup outputAudioMixerGroup { get; set; }
        public AudioMixerUpdateMode updateMode { get; set; }

        public bool SetFloat(string name, float value)
        {
            if (string.IsNullOrEmpty(name)) return false;
            m_Params[name] = value;
            return true;
        }

        // False for a parameter that was never set, as Unity returns false for an unknown parameter.
        public bool GetFloat(string name, out float value)
        {
            if (name != null && m_Params.TryGetValue(name, out value)) return true;
            value = 0f;
            return false;
        }

        public bool ClearFloat(string name) { return name != null && m_Params.Remove(name); }
    }

    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer { get; set; }
    }

    public class AudioMixerSnapshot : Object
    {
        public AudioMixer audioMixer { get; set; }
        public void TransitionTo(float timeToReach) { }
    }
}
