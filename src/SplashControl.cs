/*
 * Plays an intro splash as a single DOTween sequence that moves a camera back along z while fading
 * a full-screen image, then goes to the title screen. Start runs Show, and a click on the object
 * goes to the title at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using CoreSystem;
using Path = System.IO.Path;
using CoreSystem_ = CoreSystem;
using RootManager_
= CoreSystem.RootManager.RootManager;
using CoreSystem.RootManager;

public class SplashControl: MonoBehaviour, IPointerClickHandler {
	[SerializeField]
	Transform m_Camera;
	[SerializeField]
	Image m_Image;
	public bool IsShow;

	// Start is called before the first frame update
	void Start() {
		Show();
	}

	// Update is called once per frame
	void Update() {
                       
	}
                        
	public void Show() {
		m_Camera.localPosition = new Vector3(0f, 0f, -5f);
		m_Image.color = new Color(0, 0, 0, 1);
		Sequence sequence = DOTween.Sequence();
		// Timeline in seconds: the first move runs from 1 to 3 while the image fades clear from 1
		// to 1.5. A hold lasts until 6, then moves to -30.4 and -43.4 run from 6 to 7 and 7 to 8,
		// with a fade to black and back. Another hold lasts until 11, and the final move runs from
		// 11 to 13 with a fade to black from 11.5 to 12.5.
		sequence.Append(m_Camera.DOLocalMove(new Vector3(0f, 0f, -17f), 2f).SetDelay(1f).SetEase(Ease.OutCubic));
		sequence.Join(m_Image.DOFade(0f, 0.5f).SetDelay(1f).SetEase(Ease.Linear));
		sequence.AppendInterval(3f);
		sequence.Append(m_Camera.transform.DOLocalMove(new Vector3(0f, 0f, -30.4f), 1f).SetEase(Ease.InQuart));
		sequence.Join(m_Image.DOFade(1f, 1f).SetEase(Ease.Linear).SetEase(Ease.Linear));
		sequence.Append(m_Camera.transform.DOLocalMove(new Vector3(0f, 0f, -43.4f), 1f).SetEase(Ease.OutQuart));
		sequence.Join(m_Image.DOFade(0f, 1f).SetEase(Ease.Linear).SetEase(Ease.Linear));
		sequence.AppendInterval(3f);
		sequence.Append(m_Camera.transform.DOLocalMove(new Vector3(0f, 0f, -200f), 2f).SetEase(Ease.InQuart));
		sequence.Join(m_Image.DOFade(1f, 1f).SetDelay(0.5f).SetEase(Ease.Linear));
		// At about 13 seconds the sequence ends by calling ShowEnd.
		sequence.AppendCallback(ShowEnd);
		sequence.Play();
	}

	public void ShowEnd() {
		RootManager_.GoToTitle();
	}

	public void OnPointerClick(PointerEventData eventData) {
		ShowEnd();
	}
}
