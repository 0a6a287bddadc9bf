/*
 * Draws a map link between lineData.from and lineData.dest as one stretched sprite. The sprite
 * sits at the midpoint plus _offset, its width equals the distance and it is turned to the link's
 * angle on the x/z plane. lineData.number picks the sprite, and number 3 blinks. A mark sprite
 * appears when type is above 0 and number is above 1.
 */
using CoreSystem;
using DataSet;
using DG.Tweening;
using UnityEngine;

public class SpriteLine : ComponentsBase
{
    [SerializeField] private SpriteRenderer _object;
    [SerializeField] private SpriteRenderer _markobject;
    [SerializeField] private SpriteRenderer[] _arrow;
    [SerializeField] private Sprite[]   _sprite;
    public           LineDrawer.LineData lineData;
    [SerializeField] private Vector3    _offset;
    [SerializeField] private LandImageObject _marks;

    public int flink;
    // Use this for initialization
    private void Start()
    {
    }

    private void Update()
    {
        // flink copies lineData.type every frame.
        if (lineData != null) flink = lineData.type;
    }

    public void SetMaterial(Material ma)
    {
    }

    /// <summary>
    /// f and d are ignored; the position comes from the stored lineData.
    /// </summary>
    public void SetTransform(Vector3 f, Vector3 d)
    {
        UpdatePosition();
    }

    public void SetTransform(LineDrawer.LineData l)
    {
        lineData = l;
        UpdatePosition();
    }

    public void SetColor(Color c)
    {
        _object.color = c;
    }

    /// <summary>
    /// Changes only alpha on both the line and the mark and keeps their colours.
    /// </summary>
    public void SetAlpha(float f)
    {
        Color c = _object.color;
        c.a       = f;
        _object.color = c;

        c              = _markobject.color;
        c.a            = f;
        _markobject.color = c;
    }

    /// <summary>
    /// Stops any fade and restores white before, when b is set, starting an endless yoyo between
    /// alpha 1 and 0.3 every half second.
    /// </summary>
    public void SetFlash(bool b)
    {
        _object.DOKill();
        _object.color = Color.white;
        if (b)
        {
            _object.DOFade(0.3f, 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }
    }

    public void UpdatePosition()
    {
        _object.sprite = _sprite[lineData.number];
        _object.flipX  = lineData.flip;
        _object.DOKill();
        _object.color = Color.white;
        if (lineData.number == 3)
        {
            _object.DOFade(0.3f, 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }

        // For example, from (0,0,0) to (3,0,4) gives centre (1.5,0,2) plus _offset, width 5 and an
        // angle of about 53.13 degrees.
        transform.position = Vector3.Lerp(lineData.from, lineData.dest, 0.5f) + _offset;
        Vector2 si = _object.size;
        si.x           = Vector3.Distance(lineData.from, lineData.dest);
        _object.size = si;

        float ax = lineData.dest.x - lineData.from.x;
        float az = lineData.dest.z - lineData.from.z;
        Vector3 p = transform.localEulerAngles;
        p.x              = 0;
        p.y              = 0;
        // Atan2 of the z and x differences gives the direction on the ground plane in degrees.
        p.z = (Mathf.Atan2(az, ax) * Mathf.Rad2Deg);
        _object.transform.localEulerAngles = p;
        if (lineData.type > 0 && lineData.number > 1)
        {
            _markobject.enabled = true;
            // The mark sprite index is type plus 4, so type 1 uses sprite 5.
            _markobject.sprite  = _marks.sprites[lineData.type+4];
            _markobject.color = Color.white;
        }
        else _markobject.enabled = false;
    }
}
