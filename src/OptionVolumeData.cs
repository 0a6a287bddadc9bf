/*
 * Asset of preview data for the volume panel: system clips by index plus, for each voice row, a
 * label, a visibility flag, a clip and help text.
 */
using System;
using UnityEngine;

[CreateAssetMenu(menuName = "Example/Create OptionVolumeData Instance")]
public class OptionVolumeData : ScriptableObject
{
    [Serializable]
    public class VolumeData
    {
        public string title;
        public bool visible;
        public AudioClip clip;
        public string text;
    }

    public AudioClip[] systemclip;
    public VolumeData[] data;
}
