/*
 * Shows ViewWindowData in the on-screen ADV message window. It writes the speaker name and body
 * text into TextMeshPro labels, switches the name plate, click-wait mark and face window on and
 * off, and swaps the window sprite by index from an AdvImageObject. Child components are bound
 * through SetComponent paths relative to this object. SetTexts turns ';' into line breaks, but
 * SetText writes its string as given. SetClear empties the labels and resets colour, mark and face
 * window, but leaves the window sprite and alpha as they were.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// ADVのメッセージウィンドウ: 名前・本文・クリック待ちの印・ウィンドウ画像・顔窓
    /// </summary>
    public class WindowHandler : CoreMonoBehaviour
    {
        [SetComponent("this")]
        [SerializeField]
        CanvasGroup _canvasGroup;

        [SetComponent("WindowImage")]
        [SerializeField]
        Image _windowImage;

        [SetComponent("Text")]
        [SerializeField]
        TextMeshProUGUI _text;

        [SetComponent("NameImage")]
        [SerializeField]
        GameObject _nameImage;

        [SetComponent("NameImage/Name")]
        [SerializeField]
        TextMeshProUGUI _name;

        [SetComponent("Mark")]
        [SerializeField]
        GameObject _mark;

        [SetComponent("Face")]
        [SerializeField]
        GameObject _face;

        [SetComponent("Face/Image")]
        [SerializeField]
        Image _faceImage;

        [SetComponent("Face/AddImage0")]
        [SerializeField]
        Image _faceAdd0;

        [SetComponent("Face/AddImage1")]
        [SerializeField]
        Image _faceAdd1;

        /// <summary> ウィンドウ画像 </summary>
        [SerializeField]
        AdvImageObject _advImageObject;

        public CanvasGroup canvasGroup
        {
            get { return _canvasGroup; }
        }

        /// <summary> 本文 </summary>
        public TextMeshProUGUI CanvasText
        {
            get { return _text; }
        }

        public void SetText(string text)
        {
            _text.text = text;
        }

        /// <summary>
        /// 名前と本文をすぐに出す (選択肢のとき)
        /// </summary>
        public void SetTexts(ViewWindowData window)
        {
            SetName(window.name);
            // Each ';' becomes a line break, so "Hello;World" shows on two lines.
            _text.text = window.text.Replace(";", "\n");
        }

        public void SetName(string name)
        {
            _name.text = name;
            // The name plate is hidden whenever the name is null or empty, so narration shows no
            // empty plate.
            _nameImage.SetActive(!string.IsNullOrEmpty(name));
        }

        /// <summary>
        /// 本文の色 (既読の色など)
        /// </summary>
        public void SetColor(Color color)
        {
            _text.color = color;
        }

        /// <summary>
        /// クリック待ちの印
        /// </summary>
        public void SetMark(bool b)
        {
            // SetActive is only called when the state really changes.
            if (_mark.activeSelf != b)
            {
                _mark.SetActive(b);
            }
        }

        /// <summary>
        /// ウィンドウ画像の不透明度 (オプション)
        /// </summary>
        public void SetWindowAlpha(float alpha)
        {
            Color c = _windowImage.color;
            c.a = alpha;
            _windowImage.color = c;
        }

        /// <summary>
        /// ウィンドウ画像を AdvImageObject.windowImage の番号のものにする
        /// </summary>
        public void SetWindowImage(int n)
        {
            // A missing AdvImageObject, a missing array or an out-of-range index (negative, or 3
            // with three sprites) leaves the current sprite in place with no error.
            if (_advImageObject != null && _advImageObject.windowImage != null
                && n >= 0 && n < _advImageObject.windowImage.Length)
            {
                _windowImage.sprite = _advImageObject.windowImage[n];
            }
        }

        /// <summary>
        /// 顔窓の画像 (window.face) を出す
        /// </summary>
        public void SetAutoFaceImage(ViewWindowData window)
        {
            ViewImageData face = window.face;
            SetFaceSprite(_faceImage, face.image);
            // face.addimage must have at least two entries; only the first two are shown.
            SetFaceSprite(_faceAdd0, face.addimage[0]);
            SetFaceSprite(_faceAdd1, face.addimage[1]);
            RectTransform rt = _face.transform as RectTransform;
            // The pivot is only set when the face object has a RectTransform. It is set before the
            // stored transform is applied below.
            if (rt != null)
            {
                rt.pivot = face.pivot;
            }
            face.transform.SetTransform(_face.transform);
        }

        public void SetFaceImageEnable(bool b)
        {
            if (_face.activeSelf != b)
            {
                _face.SetActive(b);
            }
        }

        public void SetClear()
        {
            SetText(string.Empty);
            SetName(string.Empty);
            SetColor(Color.white);
            // The window sprite and its alpha are not reset here.
            SetMark(false);
            SetFaceImageEnable(false);
        }

        static void SetFaceSprite(Image target, string file)
        {
            // An empty file name gives no sprite. The Image is disabled whenever no sprite
            // results, including when the load returns null, so nothing is drawn in its place.
            target.sprite = string.IsNullOrEmpty(file) ? null : AssetLoad.Load<Sprite>(file);
            target.enabled = target.sprite != null;
        }
    }
}
