/*
 * Modal screen that plays one clip named by the static movieName. Opening locks input, logs the
 * scene, mounts the asset bundle, plays the clip through SoundManager5 and waits for its length
 * before moving the modal to the "next" node. That wait can be skipped. Closing first pauses the
 * video and fades the front view when the wait was skipped, then stops the video.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Video;
using CoreSystem;
using CoreSystem.Expander;
using CoreSystem.SoundManager;

public class MoviePlayControl : ControlBase, IModalStartDelay {
	public static string movieName;
	public static float  duration = 0;
    public string nowTime;
    public string clipTime;
    public string testfile;
    VideoClip _movie;
	float    addtime;
	bool     _movieEnd;
	
	void Awake() {
        // A test file name set in the inspector overrides the static movieName that other code
        // sets.
        if (!string.IsNullOrEmpty(testfile)) movieName = testfile;
	}

	// 初期化
	//------------------------------------------------------------
	void Start() {
		_movieEnd = false;
        CoreModalControl.Instance.ActiveModal(gameObject);
	}
	
	// 更新
	//------------------------------------------------------------
	void Update() {
        // Mirrors the player's playback time into a string field each frame.
        nowTime = SoundManager5.Instance.videoPlayer.time.ToString();
    }
	//------------------------------------------------------------
    // キー更新
	public override void OnKeyUpdate () {

	}

	// コントロール
	//------------------------------------------------------------
	// ボタンコントロール
	public void OnPointerClick(ButtonEventData e) {
	}
	
	/// <summary>
	/// Takes a VideoPlayer so it can serve as a player callback. Both overloads only advance to the
	/// "next" node.
	/// </summary>
	public void OnEndMoview(VideoPlayer vp) {
		CoreModalControl.Instance.RestorModalGoNode("next");
	}
	
	public void OnEndMoview() {
		CoreModalControl.Instance.RestorModalGoNode("next");
	}

	public override IEnumerator OnOpen () {
		OnlockInput();

		yield return ShowMotion();
	}

	public override IEnumerator OnClose () {
		OnlockInput();

		yield return CloseMotion();
		
	}
	
	IEnumerator ShowMotion() {
		
		IsShow = true;

        // ログ記録
        SystemDataSet.Save.advDataControl.SetSceneLog(movieName);

        _FrontView.OpenFirst ();

		yield return AssetLoad.AssetBundleMount(movieName);

		_movie = AssetLoad.LoadToUnMount<VideoClip>(movieName);

		// 再生
		SoundManager5.Instance.PlayVideo(_movie);
        float pt = (float)_movie.length;
        Debug.Log("MoviePlayControl.wait".Field(pt));
        clipTime = SoundManager5.Instance.videoPlayer.clip.length.ToString();
        // Waits the clip length in seconds. Skipping sets _movieEnd, which CloseMotion checks to
        // decide on the fade.
        yield return new WaitForSecondsSkip(pt, onSkipToEnd: () => _movieEnd = true);
		CoreModalControl.Instance.RestorModalGoNode("next");
	}
	
	// 終わり
	IEnumerator CloseMotion() {
		IsShow = false;

        if (_movieEnd) {
            SoundManager5.Instance.PauseVideo();
		    yield return _FrontView.CloseMotion(0.5f, 0);
        }

        SoundManager5.Instance.StopVideo();
    }
}
