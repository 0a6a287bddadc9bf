/*
 * Configures one volume row from an OptionVolumeData asset on Awake, using _index to pick the
 * entry. Nothing changes when no asset is assigned.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Expander;
using TMPro;

public class OptionVolumeDataSetter : CoreMonoBehaviour
{
    [SerializeField, SetComponent("this")]
    SliderSelector _SubVoiceSlider;

    [SerializeField, SetComponent("this")]
    OptionTestPlay _OptionTestPlay;

    [SerializeField, SetComponent("Text")]
    TextMeshProUGUI _Text;

    [SerializeField]
    int _index;

    [SerializeField]
    bool _system;

    [SerializeField]
    OptionVolumeData _OptionVolumeData;

    void Awake()
    {
        if ( _OptionVolumeData != null )
        {
            // System rows only replace the preview clip, and only when the asset has a clip at
            // _index. Their label, help text and visibility keep their scene values.
            if ( _system )
            {
                if ( _OptionVolumeData.systemclip[_index] != null )
                {
                    _OptionTestPlay.AudioClip = _OptionVolumeData.systemclip[_index];
                }
            }
            else
            if ( _index >= 0 )
            {
                // A negative index leaves a voice row untouched. Otherwise the label, clip, help
                // text and visibility all come from data[_index], and rows marked not visible are
                // deactivated here.
                _Text.text = _OptionVolumeData.data[_index].title;
                _OptionTestPlay.AudioClip = _OptionVolumeData.data[_index].clip;
                _SubVoiceSlider.HelpMess  = _OptionVolumeData.data[_index].text;
                gameObject.SetActive( _OptionVolumeData.data[_index].visible );
            }
        }
    }
}
