/*
 * Edits the audio levels kept in SoundManager5.Save: master, BGM, system, effects, voice,
 * background voice and the per-voice sliders. The sliders report to OnSetParam by object name.
 * Master, BGM and system reach the mixer at once, while the other levels are only stored. While
 * the panel is open, inOptionValueSet holds the effects, voice and per-voice mixer groups at -80,
 * and OptionTestPlay sets its own test levels for previews. On close, SetOptionValueSet passes
 * control back to soundManager.SetOptionValue.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;
using System.Collections.Generic;

public class OptionVolumeControl : CoreMonoBehaviour, IOptionHandler
{
    [SerializeField, SetComponent("MasterVolume")]
    SliderSelector _MasterSlider;

    [SerializeField, SetComponent("BgmVolume")]
    SliderSelector _BgmSlider;

    [SerializeField, SetComponent("SystemVolume")]
    SliderSelector _SystemSlider;

    [SerializeField, SetComponent("VoiceVolume")]
    SliderSelector _VoiceSlider;

    [SerializeField, SetComponent("VoiceBackVolume")]
    SliderSelector _VoiceBackVolume;

    [SerializeField, SetComponent("FxVolume")]
    SliderSelector _FxSlider;

    [SerializeField, SetComponent("Voice{0}",20)]
    SliderSelector[] _SubVoiceSlider;

    static Dictionary<string,int> ait;

    /// <summary>
    /// Not cached: every access reads SoundManager5.Save.
    /// </summary>
    public AudioDataSet audioData { get { return SoundManager5.Save; } }

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        // Hands the stored levels to the sound manager when the panel first starts.
        SetOptionValueSet();
    }

    void Update()
    {

    }

    public void ResetOptionValue()
    {
        // Resets only the stored data and the sliders. This method writes nothing to the mixer.
        audioData.ResetValue();
        SetOptionViewValue();
    }

    public void OnSetParam(string s, float value)
    {
        // The case names match the slider object names that SliderSelector sends as the first
        // argument. Names no case matches are ignored.
        switch ( s )
        {
            case "MasterVolume":
                audioData.MasterVolume = value;
                soundManager.SetMixerVolume( "MasterVolume", audioData.MasterVolume );
                break;

            case "BgmVolume":
                audioData.BgmVolume   = value;
                soundManager.SetMixerVolume( "BgmVolume", audioData.BgmVolume );
                break;

            case "SystemVolume":
                audioData.SystemVolume = value;
                soundManager.SetMixerVolume( "SystemVolume", audioData.SystemVolume );
                break;

            // Effects and voice levels are only stored here, because their mixer groups stay at
            // -80 while the panel is open.
            case "FxVolume":
                audioData.FxVolume   = value;
                break;

            case "VoiceVolume":
                audioData.VoiceVolume   = value;
                break;

            case "VoiceBackVolume":
                audioData.VoiceBackVolume   = value;
                break;

            // Per-voice levels index subVoiceVolume directly, so storing Voice21 needs the array
            // to hold at least 22 entries.
            case "Voice0":
                audioData.subVoiceVolume[0]   = value;
                break;
            case "Voice1":
                audioData.subVoiceVolume[1]   = value;
                break;
            case "Voice2":
                audioData.subVoiceVolume[2]   = value;
                break;
            case "Voice3":
                audioData.subVoiceVolume[3]   = value;
                break;
            case "Voice4":
                audioData.subVoiceVolume[4]   = value;
                break;
            case "Voice5":
                audioData.subVoiceVolume[5]   = value;
                break;
            case "Voice6":
                audioData.subVoiceVolume[6]   = value;
                break;
            case "Voice7":
                audioData.subVoiceVolume[7]   = value;
                break;
            case "Voice8":
                audioData.subVoiceVolume[8]   = value;
                break;
            case "Voice9":
                audioData.subVoiceVolume[9]   = value;
                break;

            case "Voice10":
                audioData.subVoiceVolume[10]   = value;
                break;
            case "Voice11":
                audioData.subVoiceVolume[11]   = value;
                break;
            case "Voice12":
                audioData.subVoiceVolume[12]   = value;
                break;
            case "Voice13":
                audioData.subVoiceVolume[13]   = value;
                break;
            case "Voice14":
                audioData.subVoiceVolume[14]   = value;
                break;
            case "Voice15":
                audioData.subVoiceVolume[15]   = value;
                break;
            case "Voice16":
                audioData.subVoiceVolume[16]   = value;
                break;
            case "Voice17":
                audioData.subVoiceVolume[17]   = value;
                break;
            case "Voice18":
                audioData.subVoiceVolume[18]   = value;
                break;
            case "Voice19":
                audioData.subVoiceVolume[19]   = value;
                break;
            case "Voice20":
                audioData.subVoiceVolume[20]   = value;
                break;
            case "Voice21":
                audioData.subVoiceVolume[21]   = value;
                break;
        }
    }

    public void SetOptionViewValue()
    {
        _MasterSlider.SetSelect(audioData.MasterVolume);
        _BgmSlider.SetSelect(audioData.BgmVolume);
        _SystemSlider.SetSelect(audioData.SystemVolume);
        _FxSlider.SetSelect(audioData.FxVolume);
        _VoiceSlider.SetSelect(audioData.VoiceVolume);
        _VoiceBackVolume.SetSelect(audioData.VoiceBackVolume);

        // Reads one entry per slider, so subVoiceVolume needs at least as many entries as there
        // are sliders.
        for ( int i = 0; i < _SubVoiceSlider.Length; i++ )
        {
            _SubVoiceSlider[i].SetSelect(audioData.subVoiceVolume[i] );
        }
    }

    public void inOptionValueSet()
    {
        soundManager.SetMixerVolume( "FxVolume", -80 );
        soundManager.SetMixerVolume( "VoiceVolume", -80 );
        for ( int i = 0; i < _SubVoiceSlider.Length; i++ )
        {
            // Group names are zero-padded to two digits: i = 3 gives "v03Volume" and i = 19 gives
            // "v19Volume".
            string vname = string.Format("v{0:00}Volume",i);
            soundManager.SetMixerVolume( vname, -80 );
        }
        SetOptionViewValue();
    }

    public void SetOptionValueSet()
    {
        Debug.Log("SetOptionValueSet="+soundManager);
        soundManager.SetOptionValue();
    }

    public void OnOpenClose( bool b )
    {
        if ( b )
        {
            // Opening puts the mixer groups at -80 before the view is refreshed and shown.
            inOptionValueSet();
            SetOptionViewValue();
            gameObject.SetActive(true);
        }
        else
        {
            // Deactivates the panel, stops any preview still playing, then hands the stored levels
            // back through SetOptionValueSet.
            gameObject.SetActive(false);
            soundManager.StopTest();
            SetOptionValueSet();
        }
    }
}
