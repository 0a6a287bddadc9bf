/*
 * Wraps a slider as one float setting. OnChanged takes the slider's value, stores it, and reports
 * it through _OnChanged with the object name, which OptionVolumeControl uses as the parameter key.
 * SetSelect pushes a value into the slider without raising that event itself. Hovering shows the
 * help text, which OptionVolumeDataSetter can replace.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;

using CoreSystem.Expander;
using CoreSystem.SoundManager;

public class SliderSelector : MonoBehaviour,IPointerEnterHandler
{
    public float select;

    [SerializeField]
    SliderExpander _sliderButton;
    public SliderExpander Slider { get { return _sliderButton; } }

    [SerializeField]
    TextMeshProUGUI _HelpText;

    [SerializeField]
    string _HelpMess;
    public string HelpMess { get { return _HelpMess; } set { _HelpMess = value; } }

    [SerializeField]
    ButtonSelectorEvent _OnChanged;



    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if( _HelpText )
        {
            _HelpText.text = _HelpMess;
        }
    }

    public void OnChanged(float f)
    {
        SetSelect(f);
        SetChanged();
    }
    
    public void SetChanged()
    {
        _OnChanged.Invoke(gameObject.name,select);
    }

    public float GetSelect()
    {
        return select;
    }

    public void SetSelect(float f)
    {
        select = f;
        _sliderButton.ButtonTarget.value = select;
    }
}
