/*
 * Resizes a RectTransform to match a UI Text whenever text is assigned through this component, on
 * the axes switched on in the inspector. The Text is found on the same GameObject the first time
 * it is needed and then cached.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    public class TextFit : MonoBehaviour
    {
        [SerializeField]
        bool HorizontalFit;

        [SerializeField]
        bool VerticalFit;

        [SerializeField]
        RectTransform target;

        Text _uiText;
        public Text uiText
        {
            get
            {
                // Only the first access calls GetComponent; later reads return the cached
                // reference.
                _uiText = _uiText ?? GetComponent<Text>();
                return _uiText;
            }
        }
        public string text
        {
            get { return uiText.text; }
            set
            {
                uiText.text = value;
                SetFit();
            }
        }

        public Color color
        {
            get { return uiText.color; }
            set { uiText.color = value; }
        }

        void Start()
        {

        }


        void Update()
        {

        }

        public void SetFit()
        {
            var current = target.sizeDelta;

            // A flagged axis takes the Text's preferred size for the text just written, and an
            // unflagged axis keeps its current sizeDelta.
            target.sizeDelta = new Vector2(HorizontalFit ? uiText.preferredWidth : current.x, VerticalFit ? uiText.preferredHeight : current.y);
        }
    }
}
