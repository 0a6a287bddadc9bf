/*
 * Loops a UI Graphic's alpha with DOTween and, when their durations are above zero, also loops its
 * RectTransform's scale, anchored position and rotation. Awake records the rest scale, position
 * and angle. StartFlash resets each animated channel to its starting value and launches endless
 * loops. StopFlash kills the tweens and writes the rest values back. The _startmode flag keeps
 * StartFlash from restarting loops that are already running, and when _sync is set, Update follows
 * that object's active state by starting or stopping.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace CoreSystem
{
    using ndo = DG.Tweening;
    [AddComponentMenu("Core/Class/FlashObject")]
    public class FlashObject : MonoBehaviour
    {
        [SerializeField] private Graphic _image;
        [SerializeField] private Image _imageEnb;
        [SerializeField] private float _time = 1f;
        [SerializeField] private float _start = 1f;
        [SerializeField] private float _end;
        [SerializeField] private float _scaltime;
        [SerializeField] private Vector3 _scalend = Vector2.one;
        /// <summary>
        /// Rest scale captured in Awake; both StartFlash and StopFlash reset the transform to it
        /// before tweening or after killing.
        /// </summary>
        private Vector3 _scalstart;
        [SerializeField] private float _movetime;
        [SerializeField] private Vector2 _moveend = Vector2.zero;
        private Vector2 _movestart;
        [SerializeField] private float _angletime;
        [SerializeField] private Vector3 _angleend = Vector3.zero;
        private Vector3 _anglestart;
        [SerializeField] private ndo.Ease _ease = ndo.Ease.Linear;
        [SerializeField] private ndo.LoopType _loopType = ndo.LoopType.Yoyo;

        public bool OnStart = true;
        /// <summary>
        /// True between StartFlash and StopFlash, so Update's per-frame calls start the tweens only
        /// once.
        /// </summary>
        bool _startmode = false;

        [SerializeField] GameObject _sync;
        void Awake()
        {
            // Awake runs before Start, so the rest values are read before any tween has moved the
            // transform; if there is no RectTransform they stay at their defaults.
            var rect = _image.GetComponent<RectTransform>();
            if ( rect != null )
            {
                _scalstart = rect.localScale;
                _movestart = rect.anchoredPosition;
                _anglestart = rect.localEulerAngles;
            }
        }
        void Start()
        {
            if(OnStart)
            {
                StartFlash(true);
            }
        }

        void Update()
        {
            if (_sync != null)
            {
                if ( _sync.activeSelf )
                {
                    if ( !_startmode ) StartFlash(true);
                }
                else
                {
                    if ( _startmode ) StopFlash(true);
                }
            }
        }
        public void StartFlash(bool b)
        {
            if ( !_startmode )
            {
                _startmode = true;
                if ( _imageEnb != null ) _imageEnb.enabled = b;
                // Kills any fade still running so a second set of loops is not stacked on top of
                // it.
                _image.DOKill();
                if (_time > 0)
                {
                    var col = _image.color;
                    col.a = _start;
                    _image.color = col;
                    // SetLoops(-1) repeats forever; for example, _start 1, _end 0 and _time 1 with
                    // Yoyo fades to transparent in one second and back again.
                    _image.DOFade(_end, _time).SetEase(_ease).SetLoops(-1,_loopType);
                }
                var rect = _image.GetComponent<RectTransform>();
                if ( rect != null )
                {
                    rect.DOKill();
                    if ( _scaltime > 0 )
                    {
                        rect.localScale = _scalstart;
                        rect.DOScale(_scalend,_scaltime).SetEase(_ease).SetLoops(-1,_loopType);
                    }
                    if ( _movetime > 0 )
                    {
                        rect.anchoredPosition = _movestart;
                        // The target is relative to the rest position: rest (10,0) with _moveend
                        // (0,5) moves to (10,5).
                        rect.DOAnchorPos(_movestart + _moveend , _movetime).SetEase(_ease).SetLoops(-1,_loopType);
                    }
                    if ( _angletime > 0 )
                    {
                        rect.localEulerAngles = _anglestart;
                        // Rotation ignores _loopType and always restarts, snapping back to
                        // _anglestart each cycle.
                        rect.DORotate(_angleend,_angletime).SetEase(_ease).SetLoops(-1,DG.Tweening.LoopType.Restart);
                    }
                }
            }
        }
        public void StopFlash(bool b)
        {
            if ( _imageEnb != null ) _imageEnb.enabled = b;
            // Unlike StartFlash, this runs even when not flashing; alpha is restored to _start,
            // not to the colour it had before flashing.
            _image.DOKill();
                    var col = _image.color;
                    col.a = _start;
                    _image.color = col;
            var rect = _image.GetComponent<RectTransform>();
            if ( rect != null )
            {
                rect.DOKill();
                rect.localScale = _scalstart;
                rect.anchoredPosition = _movestart;
                rect.localEulerAngles = _anglestart;
            }
            _startmode = false;
        }
        /// <summary>
        /// Starting shows _imageEnb and stopping hides it, because the flag passed through is true
        /// or false respectively.
        /// </summary>
        public void SetEnabled(bool b)
        {
            if ( b ) StartFlash(true);
            else StopFlash(false);
        }
    }
}
