/*
 * Holds a set of independent on/off flags, each drawn as a button with check text. A click on
 * button n flips select[n], redraws that button and reports the change through _OnChanged under
 * "<object name>_n" with 1 or 0. The OnChanged_0 to OnChanged_9 methods let event hookups set
 * flags 0 to 9 directly.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

using CoreSystem.Expander;
using CoreSystem.SoundManager;

public class TextToggleSelector : MonoBehaviour
{
    public bool[] select;

    [SerializeField]
    ButtonExpander[] _button;

    [SerializeField]
    TextMeshProUGUI _HelpText;

    [SerializeField]
    string _HelpMess;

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

    public void OnHelpSelect(ButtonEventData ev)
    {
        if( _HelpText )
        {
            _HelpText.text = _HelpMess;
        }
    }

    public void OnChanged( int n, bool b )
    {
        // The flag is stored before it is reported, so listeners that call GetSelect see the new
        // value.
        SetSelect( n, b );
        SetChanged(n);
    }

    public void OnChanged(ButtonEventData e)
    {
        // Flips the clicked flag. buttonIndex must be a valid index for both select and _button.
        OnChanged( e.buttonIndex, !select[e.buttonIndex] );
    }

    public void OnChanged_0( bool b )
    {
        OnChanged(0,b);
    }

    public void OnChanged_1( bool b )
    {
        OnChanged(1,b);
    }

    public void OnChanged_2( bool b )
    {
        OnChanged(2,b);
    }

    public void OnChanged_3( bool b )
    {
        OnChanged(3,b);
    }

    public void OnChanged_4( bool b )
    {
        OnChanged(4,b);
    }

    public void OnChanged_5( bool b )
    {
        OnChanged(5,b);
    }

    public void OnChanged_6( bool b )
    {
        OnChanged(6,b);
    }

    public void OnChanged_7( bool b )
    {
        OnChanged(7,b);
    }

    public void OnChanged_8( bool b )
    {
        OnChanged(8,b);
    }

    public void OnChanged_9( bool b )
    {
        OnChanged(9,b);
    }

    public bool GetSelect(int n)
    {
        return select[n];
    }

    public void SetChanged(int n)
    {
        // For example, object "Confirmation" with n = 2 and the flag on sends ("Confirmation_2",
        // 1), which OptionSystemControl maps to skipDialog.
        string par = gameObject.name+"_"+n.ToString();
        float val  = select[n] ? 1:0;
        _OnChanged.Invoke( par, val );
    }

    public void SetSelect( int n, bool b )
    {
        select[n] = b;
        // The check text follows the flag, and the sprite-swap call receives its inverse.
        _button[n].SetActiveCheckText( select[n] );
        _button[n].SetSwapSpriteDisble( !select[n] );
    }
}
