/*
 * A row of mutually exclusive buttons that holds one selected index. Clicks reach OnSelecter with
 * the button index assigned in Awake, then update the selection and report it through _OnChanged
 * as the object name and the index. SetSelect alone only redraws the buttons, so views can be
 * refreshed without raising change events. Hovering the row shows its help text.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;

using CoreSystem.Expander;
using CoreSystem.SoundManager;

public class SidesSelector : MonoBehaviour,IPointerEnterHandler
{
    public int select;

    [SerializeField]
    ButtonExpander[] _buttonSelect;
    public ButtonExpander[] ButtonSelect { get { return _buttonSelect; } }
    
    [SerializeField]
    TextMeshProUGUI _HelpText;

    [SerializeField]
    string _HelpMess;

    [SerializeField]
    ButtonSelectorEvent _OnChanged;

    [SerializeField]
    Selectable _Button;
    public Selectable Button { get { return _Button;} }

    SoundResources _soundResources;
    public SoundResources soundResources
    {
        get
        {
            if ( _soundResources == null )
            {
                // Loaded from Resources once, on first use, and cached after that.
                _soundResources = Resources.Load<SoundResources>("SoundResources");
            }
            return _soundResources;
        }
    }
    void Awake()
    {
        for ( int i = 0; i < _buttonSelect.Length; i++ )
        {
            // The assigned index is what OnSelecter reads from ButtonEventData to know which
            // button was pressed.
            _buttonSelect[i].buttonIndex = i;
        }       
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnSelecter(ButtonEventData ev)
    {
        // Clicking the current choice does nothing: no tick sound plays and no change event is
        // raised.
        if ( select != ev.buttonIndex )
        {
            Debug.Log( "OnSelect= "+ev.buttonIndex );
            SoundManager5.Instance.PlaySystem( soundResources.Tick );
            SetSelect( ev.buttonIndex );
            SetChanged();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("OnHelpSelect");
        if ( _HelpText )
        {
            _HelpText.text = _HelpMess;
        }
    }

    public void SetChanged()
    {
        _OnChanged.Invoke(gameObject.name,select);
    }

    public bool GetSelectBool()
    {
        return (select > 0);
    }

    public int GetSelect()
    {
        return select;
    }

    /// <summary>
    /// For two-state rows, true selects button 1 and false selects button 0, which matches
    /// GetSelectBool's select &gt; 0.
    /// </summary>
    public void SetSelect(bool n)
    {
        if ( n )
        {
            SetSelect(1);
        }
        else
        {
            SetSelect(0);
        }
    }

    public void SetSelect(int n)
    {
        select = n;
        for ( int i = 0; i < _buttonSelect.Length; i++ )
        {
            // The selected button is disabled to show it as chosen. An n outside the array leaves
            // every button enabled.
            _buttonSelect[i].interactable = !( i == select);
        }
    }
}
