/*
 * On Awake, shows the first windowImage sprite of the assigned AdvImageObject on this Image.
 */
using UnityEngine;
using UnityEngine.UI;

using CoreSystem;

public class AdvImageObjectSetter : MonoBehaviour {
	[SerializeField] AdvImageObject _AdvImageObject;

    // Use this for initialization
    void Awake () {
        var im = GetComponent<Image>();
        im.sprite = _AdvImageObject.windowImage[0];
	}
}
