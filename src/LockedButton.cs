 /*
  * Locks a UI button by showing a lock image and disabling its Button component, and toggles a
  * separate colour overlay on its own; Start applies the lock state set in the inspector.
  */
 using UnityEngine;
 using UnityEngine.UI;
 [DisallowMultipleComponent]
public class LockedButton : MonoBehaviour
 {
 
  public bool	islocked;
  public bool	iscolored;
  [SerializeField]
	private Button _ButtonTarget;
  [SerializeField]
	private GameObject _LockedImage;
  [SerializeField]
	private GameObject _LockedColor;

  [SerializeField]
	private Text _text;

	public string text{
		set{	_text.text = value; }
		get{	return _text.text;}
	}
	public bool interactable
	{
		// Inverted: setting true unlocks the button.
		set{ SetButton(!value); }
		get { return !islocked; }
	}
	void Start ()
	{
		SetButton( islocked );
	}


	// Update is called once per frame
	void Update () 
  {
    
	}
	public void SetButton(bool b)
	{
		islocked = b;
		if (_LockedImage != null) {
			_LockedImage.SetActive (islocked);
		}
		if (_ButtonTarget != null) {
			// A disabled Button component no longer reacts to clicks while the lock image shows.
			_ButtonTarget.enabled = !islocked;
		}
	}
	public void SetColorLock(bool b)
	{
		iscolored = b;
		if (_LockedColor != null) {
			_LockedColor.SetActive (iscolored);
		}
	}

	public void SetActive(bool b)
	{
		gameObject.SetActive (b);
	}
 }
