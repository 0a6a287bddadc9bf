/*
 * Base component for UI widgets that show one or two bounded numeric values, optional text and
 * sprite images. The value setters, Set overloads and reset methods store new numbers and call the
 * virtual drawValue; Check overloads call it only when something changed. Subclasses override
 * drawValue to render, and the base version draws nothing. Values can also change over time: a
 * DOTween tween drives value1 or value2 through their setters, or a count-up coroutine stores the
 * final value at once and shrinks aniCount toward zero for subclasses to subtract. Formatting
 * helpers floor the numbers and fill a per-field format string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    public class ValueControl : MonoBehaviour
    {

        #region フィールド

        /// <summary>
        /// Main TextMeshPro output; OnValidate and Reset try to fill it automatically.
        /// </summary>
        [SerializeField]
        protected TextMeshProUGUI m_TextTarget;

        /// <summary>
        /// Optional second text, written only through text2 and color2, which do nothing when it is
        /// missing.
        /// </summary>
        [SerializeField]
        protected TextMeshProUGUI m_TextTarget2;

        [SerializeField]
        protected bool m_zeroNone;

        [SerializeField]
        protected double m_value1;

        [SerializeField]
        protected double m_max1;

        [SerializeField]
        protected double m_min1;

        [SerializeField]
        protected double m_value2;

        [SerializeField]
        protected double m_max2;

        [SerializeField]
        protected double m_min2;

        [SerializeField]
        protected string m_text;

        [SerializeField]
        protected string m_mode;

        /// <summary>
        /// Composite format string for the value text. Subclasses pass it to GetString, so
        /// "{0}/{1}" renders the value and the max.
        /// </summary>
        [SerializeField]
        protected string m_fix = "{0}";

        /// <summary>
        /// Names of the sprite last loaded into m_targetImage. TestImage compares new names against
        /// them so the same sprite is not loaded again.
        /// </summary>
        protected string m_Image1;
        protected string m_Image2;

        [SerializeField]
        protected Image m_targetImage;
        [SerializeField]
        protected Image m_targetImage2;

        /// <summary>
        /// Chooses whether sprites go into overrideSprite, leaving the base sprite in place, or
        /// replace sprite itself.
        /// </summary>
        [SerializeField]
        protected bool m_toOverride;

        #endregion

        #region プロパティ
        public TextMeshProUGUI TextTarget
        {
            get { return m_TextTarget; }
            set { m_TextTarget = value; }
        }

        public TextMeshProUGUI TextTarget2
        {
            get { return m_TextTarget2; }
            set { m_TextTarget2 = value; }
        }

        public bool zeroNone
        {
            get { return m_zeroNone; }
            set { m_zeroNone = value; drawValue(); }
        }

        /// <summary>
        /// Each numeric setter writes its field and redraws at once, so setting max1 and then
        /// value1 draws twice. The two-argument Set overloads assign both before a single redraw.
        /// </summary>
        public double value1
        {
            get { return m_value1; }
            set { m_value1 = value; drawValue(); }
        }

        public double max1
        {
            get { return m_max1; }
            set { m_max1 = value; drawValue(); }
        }

        public double min1
        {
            get { return m_min1; }
            set { m_min1 = value; drawValue(); }
        }

        public double value2
        {
            get { return m_value2; }
            set { m_value2 = value; drawValue(); }
        }

        public double max2
        {
            get { return m_max2; }
            set { m_max2 = value; drawValue(); }
        }

        public double min2
        {
            get { return m_min2; }
            set { m_min2 = value; drawValue(); }
        }

        public string text
        {
            get { return m_text; }
            set { m_text = value; drawValue(); }
        }

        public string text2
        {
            get { return m_TextTarget2 != null ? m_TextTarget2.text : string.Empty; }
            set
            {
                if (m_TextTarget2 != null)
                {
                    m_TextTarget2.text = value;
                }
            }
        }

        [SerializeField]
        public Color color
        {
            get { return m_TextTarget.color; }
            set { m_TextTarget.color = value; }
        }

        [SerializeField]
        public Color color2
        {
            get { return m_TextTarget2 != null ? m_TextTarget2.color : Color.clear; }
            set
            {
                if (m_TextTarget2 != null)
                {
                    m_TextTarget2.color = value;
                }
            }
        }

        /// <summary>
        /// The mode and fix setters do not redraw; a new format shows on the next drawValue.
        /// </summary>
        public string mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }

        public string fix
        {
            get { return m_fix; }
            set { m_fix = value; }
        }

        public Image targetImage
        {
            get { return m_targetImage; }
        }
        public Image targetImage2
        {
            get { return m_targetImage2; }
        }

        #endregion

        public bool plusOne;
        /// <summary>
        /// Render hook called after value changes, by OnValidate in the editor, and on every
        /// count-up frame.
        /// </summary>
        public virtual void drawValue()
        {

        }

        /// <summary>
        /// These static helpers do nothing when given a null control, so callers can pass optional
        /// references directly.
        /// </summary>
        public static void SetValue1(ValueControl vc, double v)
        {
            if (vc != null)
            {
                vc.value1 = v;
            }
        }

        public static void SetValue2(ValueControl vc, double v)
        {
            if (vc != null)
            {
                vc.value2 = v;
            }
        }

        public static void SetText(ValueControl vc, string v)
        {
            if (vc != null)
            {
                vc.text = v;
            }
        }

        public void SetTextImaage(string v1, string v2)
        {
            SetTextImaage(v1, v2, string.Empty);
        }

        /// <summary>
        /// Stores the text and both sprite names, then redraws. It does not load sprites the way
        /// SetImage does.
        /// </summary>
        public void SetTextImaage(string v1, string v2, string v3)
        {
            m_text = v1;
            m_Image1 = v2;
            m_Image2 = v3;
            drawValue();
        }

        public void Set(string v1)
        {
            m_text = v1;
            drawValue();
        }

        public void Set(double v1)
        {
            m_value1 = v1;

            drawValue();
        }

        public void Set(int v1)
        {
            Set((double)v1);
        }

        public void Set(float v1)
        {
            Set((double)v1);
        }

        /// <summary>
        /// Max is assigned before value so the single redraw sees both.
        /// </summary>
        public void Set(double v1, double m1)
        {
            m_max1 = m1;
            m_value1 = v1;
            drawValue();
        }

        public void Set(int v1, int m1)
        {
            Set((double)v1, (double)m1);
        }

        public void Set(float v1, float m1)
        {
            Set((double)v1, (double)m1);
        }

        public void Set2(double v1, double v2)
        {
            m_value1 = v1;
            m_value2 = v2;

            drawValue();
        }

        public void Set2(int v1, int v2)
        {
            Set2((double)v1, (double)v2);
        }

        public void Set2(float v1, float v2)
        {
            Set2((double)v1, (double)v2);
        }

        public void Set2(double v1, double m1, double v2, double m2)
        {
            m_max1 = m1;
            m_value1 = v1;
            m_max2 = m2;
            m_value2 = v2;

            drawValue();
        }

        public void Set2(int v1, int m1, int v2, int m2)
        {
            Set2((double)v1, (double)m1, (double)v2, (double)m2);
        }

        public void Set2(float v1, float m1, float v2, float m2)
        {
            Set2((double)v1, (double)m1, (double)v2, (double)m2);
        }

        public void SetMin()
        {
            m_value1 = m_max1;

            drawValue();
        }

        public void SetMax()
        {
            m_value1 = m_min1;

            drawValue();
        }

        public void SetActive(bool fl)
        {
            gameObject.SetActive(fl);
        }

        /// <summary>
        /// Redraws only when the value differs exactly, and returns whether it did. Callers that
        /// update every frame avoid redundant redraws this way.
        /// </summary>
        public bool Check(double v1)
        {
            if (m_value1 != v1)
            {
                m_value1 = v1;
                drawValue();
                return true;
            }
            return false;
        }

        public bool Check(int v1)
        {
            return Check((double)v1);
        }

        public bool Check(float v1)
        {
            return Check((double)v1);
        }

        public bool Check2(double v1)
        {
            if (m_value2 != v1)
            {
                m_value2 = v1;
                drawValue();
                return true;
            }
            return false;
        }

        public bool Check2(int v1)
        {
            return Check2((double)v1);
        }

        public bool Check2(float v1)
        {
            return Check2((double)v1);
        }

        /// <summary>
        /// A new value or a new max each count as a change.
        /// </summary>
        public bool Check(double v1, double m1)
        {
            if (m_value1 != v1 || m_max1 != m1)
            {
                m_max1 = m1;
                m_value1 = v1;
                drawValue();
                return true;
            }

            return false;
        }

        public bool Check(int v1, int m1)
        {
            return Check((double)v1, (double)m1);
        }

        public bool Check(float v1, float m1)
        {
            return Check((double)v1, (double)m1);
        }

        public static bool CheckText(Text txt, string str)
        {
            return CheckText(txt, true, str);
        }

        /// <summary>
        /// When the text differs, b chooses between writing str and clearing the text. A text
        /// already equal to str is left alone and false is returned.
        /// </summary>
        public static bool CheckText(Text txt, bool b, string str)
        {
            if (txt.text != str)
            {
                if (b)
                {
                    txt.text = str;
                }
                else
                {
                    txt.text = string.Empty;
                }
                return true;
            }
            return false;
        }

        #region Value1

        /// <summary>
        /// Tweens value1 linearly to end over t seconds. Each step goes through the value1 setter,
        /// so drawValue runs on every tween update. The Tweener is kept in DoValue1 for StopValue1.
        /// </summary>
        public void StartValue1(double end, float t)
        {
            DoValue1 =
            DOTween.To(() => value1, x => { value1 = x; }, end, t).SetEase(Ease.Linear);
        }

        public void StartValue1(float t)
        {
            // max1 is read when the tween starts, so changing max1 later does not retarget the
            // tween.
            DoValue1 =
            DOTween.To(() => value1, x => { value1 = x; }, max1, t).SetEase(Ease.Linear);
        }

        public void StopValue1()
        {
            if (DoValue1 != null)
            {
                // Asks DOTween to complete the tween without callbacks, then drops the reference.
                DOTween.Complete(DoValue1, false);
                DoValue1 = null;
            }
        }

        private Tweener DoValue1;
        #endregion

        #region Value2

        /// <summary>
        /// Same as the value1 tweens, driving value2 through its setter.
        /// </summary>
        public void StartValue2(double end, float t)
        {
            DoValue2 =
            DOTween.To(() => value2, x => { value2 = x; }, end, t).SetEase(Ease.Linear);
        }

        public void StartValue2(float t)
        {
            DoValue2 =
            DOTween.To(() => value2, x => { value2 = x; }, max2, t).SetEase(Ease.Linear);
        }

        public void StopValue2()
        {
            if (DoValue2 != null)
            {
                DOTween.Complete(DoValue2, false);
                DoValue2 = null;
            }
        }

        private Tweener DoValue2;
        #endregion

        #region country
        /// <summary>
        /// Stops a running count-up and zeroes the offset, so the next draw shows the final value1
        /// at once.
        /// </summary>
        public void StopAnimeted()
        {
            if (countupCoroutine != null)
            {
                StopCoroutine(countupCoroutine);
                aniCount = 0;
                maxCount = 0;
                drawValue();
            }
        }

        /// <summary>
        /// Starts a count-up: value1 jumps to num immediately, while aniCount starts at the full
        /// difference and shrinks to zero over tm seconds. Subclasses draw value1 minus aniCount,
        /// so going from 40 to 100 starts near 40 and climbs. Any running count-up is stopped
        /// first, and a call with the current value then does nothing more.
        /// </summary>
        public void SetAnimeted(double num, float tm)
        {
            if (countupCoroutine != null)
            {
                StopAnimeted();
            }
            if (m_value1 == num)
            {
                return;
            }
            times = tm;
            // Signed difference, so counting down works the same way: 100 to 40 gives -60, and the
            // display starts at 100.
            maxCount = num - m_value1;
            aniCount = 0;
            m_value1 = num;

            countupCoroutine = execTransScene();
            StartCoroutine(countupCoroutine);
        }

        /// <summary>
        /// Shared with subclasses: aniCount is the amount still to subtract from value1 when
        /// drawing.
        /// </summary>
        protected IEnumerator countupCoroutine;
        protected double aniCount;
        protected double maxCount;
        protected float times = 0.5f;

        /// <summary>
        /// The first yield waits one frame. After that, each frame adds deltaTime and sets aniCount
        /// to maxCount * (1 - t). With times 0.5 and maxCount 60, at 0.25 s t is 0.5 and aniCount
        /// is 30, so 40 to 100 shows 70.
        /// </summary>
        protected IEnumerator execTransScene()
        {
            var time = 0.0f;
            yield return 0;

            while (time <= times)
            {
                time += Time.deltaTime;

                var t = time / times;
                // The clamp keeps the last frame from overshooting, which would flip the sign of
                // aniCount.
                if (t > 1.0f)
                {
                    t = 1.0f;
                }
                aniCount = maxCount * (1 - t);
                drawValue();
                yield return 0;
            }
            // A final draw with zero offset lands exactly on value1, however the frame timing
            // fell.
            aniCount = 0;
            maxCount = 0;

            drawValue();
        }
        #endregion

        #region action

        /// <summary>
        /// Clears both values but keeps the bounds; ValueResetMax also zeroes both maxima.
        /// </summary>
        public void ValueReset()
        {
            m_value1 = 0;
            m_value2 = 0;

            drawValue();
        }

        public void ValueResetMax()
        {
            m_value1 = 0f;
            m_value2 = 0f;
            m_max1 = 0f;
            m_max2 = 0f;

            drawValue();
        }

        /// <summary>
        /// Rounds down rather than truncating, so -1.5 gives -2.
        /// </summary>
        public int GetInt(double v)
        {
            return (int)Math.Floor(v);
        }

        /// <summary>
        /// Max is applied before min, so when min exceeds max the result is min: GetClamp(5, 10, 3)
        /// returns 10.
        /// </summary>
        public double GetClamp(double v, double min, double max)
        {
            if (max < v)
            {
                v = max;
            }
            if (min > v)
            {
                v = min;
            }
            return v;
        }

        /// <summary>
        /// When b is set, the exact placeholders {0} to {3} are removed first, leaving only the
        /// literal parts of fix. Placeholders with format specifiers, such as {0:N0}, do not match.
        /// </summary>
        public string GetString(string fix, double v1, double v2, double v3, double v4, bool b)
        {
            if (string.IsNullOrEmpty(fix))
            {
                return string.Empty;
            }
            if (b)
            {
                fix = fix.Replace("{0}", string.Empty);
                fix = fix.Replace("{1}", string.Empty);
                fix = fix.Replace("{2}", string.Empty);
                fix = fix.Replace("{3}", string.Empty);
            }
            return GetString(fix, v1, v2, v3, v4);
        }

        public string GetString(string fix, double v1, double v2, double v3, double v4)
        {
            string str = string.Empty;

            if (string.IsNullOrEmpty(fix))
            {
                return string.Empty;
            }

            try
            {
                // The number of arguments depends on which placeholder prefixes appear, so
                // "{0:N0}" counts as {0}. Values are floored first: "{0}/{1}" with 12.7 and 50
                // yields "12/50".
                if (fix.IndexOf("{0") != -1 && fix.IndexOf("{1") != -1 && fix.IndexOf("{2") != -1 && fix.IndexOf("{3") != -1)
                {
                    str = string.Format(fix, Math.Floor(v1), Math.Floor(v2), Math.Floor(v3), Math.Floor(v4));
                }
                else if (fix.IndexOf("{0") != -1 && fix.IndexOf("{1") != -1 && fix.IndexOf("{2") != -1)
                {
                    str = string.Format(fix, Math.Floor(v1), Math.Floor(v2), Math.Floor(v3));
                }
                else if (fix.IndexOf("{0") != -1 && fix.IndexOf("{2") != -1)
                {
                    str = string.Format(fix, Math.Floor(v1), Math.Floor(v2), Math.Floor(v3));
                }
                else if (fix.IndexOf("{0") != -1 && fix.IndexOf("{1") != -1)
                {
                    str = string.Format(fix, Math.Floor(v1), Math.Floor(v2));
                }
                else if (fix.IndexOf("{0") != -1)
                {
                    str = string.Format(fix, Math.Floor(v1));
                }
                else
                {
                    // A string without "{0" is returned unchanged, even if it contains other
                    // placeholders.
                    str = fix;
                }
            }
            catch (FormatException) { }

            return str;
        }

        /// <summary>
        /// Floors each value and formats it with the numeric format pp before substitution, so
        /// "{0}" with 12.6 and pp "0000" gives "0012". Any placeholder triggers formatting with all
        /// four arguments.
        /// </summary>
        public string GetStringP(string fix, double v1, double v2, double v3, double v4, string pp)
        {
            string str = string.Empty;

            if (string.IsNullOrEmpty(fix))
            {
                return string.Empty;
            }

            try
            {
                if (fix.IndexOf("{0") != -1 || fix.IndexOf("{1") != -1 || fix.IndexOf("{2") != -1 || fix.IndexOf("{3") != -1)
                {
                    str = string.Format(fix, Math.Floor(v1).ToString(pp), Math.Floor(v2).ToString(pp), Math.Floor(v3).ToString(pp), Math.Floor(v4).ToString(pp));
                }
                else
                {
                    str = fix;
                }
            }
            catch (FormatException) { }
            return str;
        }

        /// <summary>
        /// Ten-value form of the same rule, for placeholders {0} to {9}.
        /// </summary>
        public string GetStringP(string fix, double v1, double v2, double v3, double v4, double v5, double v6, double v7, double v8, double v9, double v10, string pp)
        {
            string str = string.Empty;

            if (string.IsNullOrEmpty(fix))
            {
                return string.Empty;
            }

            try
            {
                if (fix.IndexOf("{0") != -1 || fix.IndexOf("{1") != -1 || fix.IndexOf("{2") != -1 || fix.IndexOf("{3") != -1 || fix.IndexOf("{4") != -1 || fix.IndexOf("{5") != -1 || fix.IndexOf("{6") != -1 || fix.IndexOf("{7") != -1 || fix.IndexOf("{8") != -1 || fix.IndexOf("{9") != -1)
                {
                    str = string.Format(fix, Math.Floor(v1).ToString(pp), Math.Floor(v2).ToString(pp), Math.Floor(v3).ToString(pp), Math.Floor(v4).ToString(pp), Math.Floor(v5).ToString(pp), Math.Floor(v6).ToString(pp), Math.Floor(v7).ToString(pp), Math.Floor(v8).ToString(pp), Math.Floor(v9).ToString(pp), Math.Floor(v10).ToString(pp));
                }
                else
                {
                    str = fix;
                }
            }
            catch (FormatException) { }
            return str;
        }

        /// <summary>
        /// Returns true and records v1 and v2 as current when they name a different sprite than the
        /// stored pair. An empty v1 always returns false, and an empty v2 means only v1 is
        /// compared.
        /// </summary>
        public bool TestImage(string v1, string v2)
        {
            bool b = false;

            if (!string.IsNullOrEmpty(v1))
            {
                if (!string.IsNullOrEmpty(v2))
                {
                    b = this.m_Image1 != v1 || this.m_Image2 != v2;
                }
                else
                {
                    b = this.m_Image1 != v1;
                }

                if (b)
                {
                    this.m_Image1 = v1;
                    this.m_Image2 = v2;
                }
            }

            return b;
        }

        public void SetImage(string v1)
        {
            if (m_targetImage != null)
            {
                SetImage(v1, string.Empty);
            }
        }

        /// <summary>
        /// Loads only when the name pair changed. With a second name, the key passed to
        /// AssetLoad.Load is "first:second".
        /// </summary>
        public void SetImage(string v1, string v2)
        {
            if (m_targetImage != null && TestImage(v1, v2))
            {
                this.m_Image1 = v1;
                this.m_Image2 = v2;
                Sprite sprite = null;
                if (!string.IsNullOrEmpty(this.m_Image2))
                {
                    sprite = AssetLoad.Load<Sprite>(m_Image1 + ":" + m_Image2);
                }
                else
                {
                    sprite = AssetLoad.Load<Sprite>(m_Image1);
                }

                if (m_toOverride)
                {
                    m_targetImage.overrideSprite = sprite;
                }
                else
                {
                    m_targetImage.sprite = sprite;
                }
            }
        }

        /// <summary>
        /// Clears the stored names along with the sprite, so the next SetImage loads again for any
        /// name.
        /// </summary>
        public void ResetImage()
        {
            if (null == m_targetImage)
            {
                return;
            }

            this.m_Image1 = string.Empty;
            this.m_Image2 = string.Empty;

            if (m_toOverride)
            {
                m_targetImage.overrideSprite = null;
            }
            else
            {
                m_targetImage.sprite = null;
            }
        }

        public void enableImage(bool b)
        {
            if (m_targetImage != null)
            {
                m_targetImage.enabled = b;
            }
        }

        public void enableImage2(bool b)
        {
            if (m_targetImage2 != null)
            {
                m_targetImage2.enabled = b;
            }
        }

        /// <summary>
        /// Shows exactly one of the two images, the second when b is true. Does nothing unless both
        /// images are assigned.
        /// </summary>
        public void SetImageShift(bool b)
        {
            if (m_targetImage != null && m_targetImage2 != null)
            {
                m_targetImage.enabled = !b;
                m_targetImage2.enabled = b;
            }
        }
        #endregion

        #region Unity Event
        /// <summary>
        /// When no text target is set, takes a TextMeshProUGUI from this object or from a child
        /// named "Value". It then redraws, so inspector edits show immediately.
        /// </summary>
        protected virtual void OnValidate()
        {
            if (m_TextTarget == null)
            {
                TextMeshProUGUI tmp = GetComponent<TextMeshProUGUI>();
                if (tmp != null)
                {
                    m_TextTarget = tmp;
                }
                else
                {
                    Transform target = transform.Find("Value");
                    if (target != null)
                    {
                        tmp = target.GetComponent<TextMeshProUGUI>();
                        if (tmp != null)
                        {
                            m_TextTarget = tmp;
                        }
                    }
                }
            }

            drawValue();
        }

        /// <summary>
        /// Editor defaults: both ranges become 0 to 999999. Existing text on the text target is
        /// copied into m_text when m_text is empty.
        /// </summary>
        protected virtual void Reset()
        {
            m_value1 = 0;
            m_max1 = 999999;
            m_min1 = 0;
            m_value2 = 0;
            m_max2 = 999999;
            m_min2 = 0;

            m_TextTarget = GetComponent<TextMeshProUGUI>();
            if (m_TextTarget != null && !string.IsNullOrEmpty(m_TextTarget.text) && string.IsNullOrEmpty(m_text))
            {
                m_text = m_TextTarget.text;
            }
        }
        #endregion
    }
}
