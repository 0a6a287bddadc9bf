/*
 * Plays a preview clip for one volume row at the level currently stored for that row. It picks the
 * stored volume by matching its own object name and converts it to decibels with par2db. It writes
 * the result to the mixer parameters "Test" and "TestChild", then asks SoundManager5 to play the
 * clip.
 */
using UnityEngine;
using UnityEngine.Audio;
using CoreSystem;
using CoreSystem.SoundManager;
using System;

public class OptionTestPlay : ComponentsBase
{
    [SerializeField]
    AudioMixer m_AudioMaster;

    [SerializeField]
    AudioClip m_AudioClip;
    public AudioClip AudioClip
    {
        get { return m_AudioClip; }
        set { m_AudioClip = value; }
    }

    AudioDataSet m_audioData;
    /// <summary>
    /// Fetched from SoundManager5.Save on first access and cached after that.
    /// </summary>
    public AudioDataSet audioData
    {
        get
        {
            if ( m_audioData == null )
            {
                m_audioData = SoundManager5.Save;
            }
            return m_audioData;
        }
    }
    // Use this for initialization
    void Start () {

    }

    void Update () {

    }

    public void testSoundPlay()
    {
        // Any preview still playing is stopped first.
        SoundManager5.Instance.StopTest();

        string n = gameObject.name;
        bool isVoice = false;
        if ( n.Contains("SystemVolume") )
        {
            m_AudioMaster.SetFloat( "Test", par2db(audioData.SystemVolume) );
            m_AudioMaster.SetFloat( "TestChild", 0 );
        }
        else if ( n.Contains("FxVolume") )
        {
            m_AudioMaster.SetFloat( "Test", par2db(audioData.FxVolume) );
            m_AudioMaster.SetFloat( "TestChild", 0 );
        }
        else if ( n.Contains("VoiceVolume") )
        {
            m_AudioMaster.SetFloat("Test", par2db(audioData.VoiceVolume));
            m_AudioMaster.SetFloat("TestChild", 0);
        }
        else if ( n.Contains("VoiceBackVolume") )
        {
            m_AudioMaster.SetFloat("Test", par2db(audioData.VoiceBackVolume));
            m_AudioMaster.SetFloat("TestChild", 0);
        }
        else
        {
            // Handles names of the form Voice<number>. For example, "Voice7" gives 7, which
            // indexes subVoiceVolume for the child level and marks the preview as a voice.
            // int.Parse throws if what remains after removing "Voice" is not a number.
            int voice = int.Parse(n.Replace("Voice",string.Empty ));
            m_AudioMaster.SetFloat( "Test", par2db(audioData.VoiceVolume) );
            m_AudioMaster.SetFloat( "TestChild", par2db(audioData.subVoiceVolume[voice]) );
            isVoice = true;
            Debug.Log(tag+"/"+voice+"/"+audioData.subVoiceVolume[voice]);
        }

        if ( m_AudioClip != null )
        {
            SoundManager5.Instance.PlayTest(m_AudioClip,isVoice);
        }
    }

    public float par2db(float a )
    {
        if ( a == 0 )
        {
            return -80;
        }
        return 40 * Mathf.Log10(a);
    }

    public float db2par(float y)
    {
        return Mathf.Pow(10,y/10);
    }
}
