 /*
  * Lock component that disables its Button when locked and, for the colour lock, dims the button
  * to half opacity through a CanvasGroup; Start applies the lock state set in the inspector.
  */
 using UnityEngine;
 using UnityEngine.UI;
 [DisallowMultipleComponent][RequireComponent(typeof(Button))][RequireComponent(typeof(CanvasGroup))]
public class LockedButton2 : MonoBehaviour
 {
 
  public bool	islocked;
  public bool	iscolored;
  [SerializeField]
	private Button _ButtonTarget;
  
  public Button ButtonTarget {get { return _ButtonTarget; }}
	[SerializeField]
	private GameObject _LockedImage;
  [SerializeField]
	private Text _label;

	public string label{
		set{	_label.text = value; }
		get{	return _label.text;}
	}
	public bool buttonEnabled
	{
		set{ SetButton(!value); }
		get { return !islocked; }
	}
	public bool activeSelf {
		get { return this.gameObject.activeSelf; }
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
		// The button is enabled or disabled only when a lock image is also assigned; without one,
		// locking only records islocked and nothing changes on screen.
		if (_ButtonTarget != null && _LockedImage != null) {
			_ButtonTarget.enabled = !islocked;
		}
	}
	public void SetColorLock(bool b)
	{
		iscolored = b;
		if (_ButtonTarget != null) {
			if(b)
			{
				// The CanvasGroup is taken from _ButtonTarget's object, but RequireComponent
				// guarantees one only on this object, so the target needs its own.
				_ButtonTarget.GetComponent<CanvasGroup>().alpha = 0.5f;
			}else{
				_ButtonTarget.GetComponent<CanvasGroup>().alpha = 1.0f;
			}
		}
	}

	public void SetActive(bool b)
	{
		gameObject.SetActive (b);
	}
 }
