// Plain stand-in for Unity's UnityEngine.Audio (AudioMixer and friends), written from the game's callers.
// Exposed parameters are kept in a dictionary; there is no mixing.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> m_Params = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            if (string.IsNullOrEmpty(name)) return false;
            m_Params[name] = value;
            return true;
        }
    }
}
