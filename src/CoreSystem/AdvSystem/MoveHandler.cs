/*
 * Places a sprite, light or camera according to a ViewImageData and animates it with DOTween. The
 * update methods load a new sprite only when the file changes. SetDataState then puts the object
 * either at the first move's start state or straight at the final state. The tween methods animate
 * from there toward the final transform and color. An optional child handler shows the overlay
 * image and receives every color change. _target remembers the last data, so stopTweenNext can
 * jump to its final state.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// ADVの画像 (背景・立ち絵)・ライト・カメラを ViewImageData の通りに置き、動かす
    /// 移動 (ViewImageData.moveData) は開始の状態から ViewImageData の状態へ動く
    /// </summary>
    public class MoveHandler : CoreMonoBehaviour
    {
        [SetComponent("this")]
        public SpriteRenderer spriteRenderer;

        [SetComponent("this")]
        public SpriteBillboard spriteBillboard;

        /// <summary> 表示中の画像 </summary>
        [NonSerialized]
        public string _mainImage = string.Empty;

        Light _lights;
        /// <summary>
        /// Child handler for addimage[0]. When set, updateSpriteData loads its sprite and SetColor
        /// tints it together with this one.
        /// </summary>
        MoveHandler _subSprite;
        /// <summary>
        /// Data whose final state stopTweenNext restores. moveInit and imageClear reset it to null.
        /// </summary>
        ViewImageData _target;
        /// <summary>
        /// The single running tween or sequence. Every new tween kills it first, so at most one
        /// animation drives this object at a time.
        /// </summary>
        Tween _tween;

        /// <summary>
        /// ライト (ライトのオブジェクト)
        /// </summary>
        public Light lights
        {
            get
            {
                // Uses a Light already on the object, or adds one on first access, then caches it.
                if (_lights == null)
                {
                    _lights = GetComponent<Light>();
                    if (_lights == null)
                    {
                        _lights = gameObject.AddComponent<Light>();
                    }
                }
                return _lights;
            }
        }

        /// <summary>
        /// 重ねる画像 (addimage[0]) を出す子の画像
        /// </summary>
        public void SetSpriteParent(MoveHandler sub)
        {
            _subSprite = sub;
        }

        public void moveInit()
        {
            // Keeps the current sprite and renderer, unlike imageClear. Emptying _mainImage still
            // forces the next updateSpriteData to reload, unless the new image name is also empty.
            stopTween();
            _target = null;
            _mainImage = string.Empty;
            spriteBillboard.enabled = false;
        }

        public void imageClear()
        {
            stopTween();
            _target = null;
            _mainImage = string.Empty;
            spriteRenderer.sprite = null;
            // Also disables the renderer. In this file, only updateSpriteData turns a renderer
            // back on, and only the child overlay's.
            spriteRenderer.enabled = false;
        }

        /// <summary>
        /// 画像と状態を設定する
        /// </summary>
        /// <param name="data">画像</param>
        /// <param name="ed">移動を飛ばす (true:最終の状態、false:移動があれば開始の状態)</param>
        /// <param name="setImage">画像を読み込む</param>
        public void updateSpriteData(ViewImageData data, bool ed, bool setImage)
        {
            // The sprite is reloaded only when the file differs from the one shown, so repeating a
            // cut with the same image keeps the existing sprite.
            if (setImage && data.image != _mainImage)
            {
                SetSprite(LoadSprite(data.image), data.pivot);
                _mainImage = data.image;
            }
            // The overlay is touched only when addimage[0] is non-empty. An empty entry leaves the
            // child renderer as it was.
            if (_subSprite != null && !string.IsNullOrEmpty(data.addimage[0]))
            {
                if (data.addimage[0] != _subSprite._mainImage)
                {
                    _subSprite.SetSprite(LoadSprite(data.addimage[0]), data.pivot);
                    _subSprite._mainImage = data.addimage[0];
                }
                _subSprite.spriteRenderer.enabled = true;
            }
            SetDataState(data, ed);
        }

        /// <summary>
        /// 読み込んだ画像 (null なら今の画像のまま) と状態を設定する
        /// </summary>
        public void UpdateSpriteDataImage(ViewImageData data, float px, float py, bool ed, Sprite sp)
        {
            // A loaded sprite replaces the current one. Without one, a changed file name clears
            // the renderer, while the same name keeps what is shown.
            if (sp != null)
            {
                SetSprite(sp, new Vector2(px, py));
                _mainImage = data.image;
            }
            else if (data.image != _mainImage)
            {
                spriteRenderer.sprite = null;
                _mainImage = data.image;
            }
            SetDataState(data, ed);
        }

        public void setData2Transform(ViewImageData data)
        {
            data.transform.SetTransform(transform);
        }

        public void setData2Color(ViewImageData data)
        {
            SetColor(data.color);
        }

        /// <summary>
        /// カメラ: 移動があれば開始の位置、無ければ最終の位置に置く
        /// </summary>
        public void updateCam2Transform(ViewImageData data)
        {
            _target = data;
            // Unlike SetDataState there is no skip flag and no color. The camera starts at the
            // first move's state whenever GetStartMove finds one.
            ViewImageMoveData m = GetStartMove(data);
            (m != null ? m.transform : data.transform).SetTransform(transform);
        }

        /// <summary>
        /// 移動を始める
        /// </summary>
        public void setMoveTween(ViewImageData data)
        {
            SetMoveTween(data, true);
        }

        /// <summary>
        /// カメラの移動を始める (色は無し)
        /// </summary>
        public void setCamMoveTween(ViewImageData data)
        {
            SetMoveTween(data, false);
        }

        /// <summary>
        /// 色だけ動かす (立ち絵の重ね画像)
        /// </summary>
        public void setColorTween(ViewImageData data)
        {
            // Only the first move from GetStartMove is used. The color jumps to its start value,
            // then tweens to data.color over moveTime after moveDelay. A missing, zero-time or
            // shake first move leaves the color unchanged.
            stopTween();
            ViewImageMoveData m = GetStartMove(data);
            if (m == null)
            {
                return;
            }
            SetColor(m.color);
            _tween = spriteRenderer.DOColor(data.color.ToColor(), m.moveTime)
                .SetDelay(m.moveDelay)
                .SetEase(GetEase(m.moveMode));
        }

        /// <summary>
        /// 移動を止める (その場で)
        /// </summary>
        public void stopTween()
        {
            if (_tween != null)
            {
                // Kill leaves the object where it currently is. stopTweenNext adds the jump to the
                // final state.
                _tween.Kill();
                _tween = null;
            }
        }

        /// <summary>
        /// 移動を止めて最終の状態にする
        /// </summary>
        public void stopTweenNext()
        {
            // The tween is killed first so it cannot write over the final transform on a later
            // frame.
            stopTween();
            if (_target != null)
            {
                setData2Transform(_target);
                setData2Color(_target);
            }
        }

        /// <summary>
        /// Builds one sequence from every move with positive time. Each move starts at its delay,
        /// or at the previous move's end plus its delay when moveNext is set. At that time it snaps
        /// to its start state through a callback, then tweens position, rotation, scale and, if
        /// color is true, sprite color to the data's final values.
        /// </summary>
        void SetMoveTween(ViewImageData data, bool color)
        {
            stopTween();
            _target = data;
            Sequence seq = DOTween.Sequence().SetTarget(this);
            // End time of the last inserted move. It is used as the start point for moves with
            // moveNext.
            float prevEnd = 0f;
            int loop = -1;
            for (int i = 0; i < data.moveData.Count; i++)
            {
                ViewImageMoveData m = data.moveData[i];
                // Moves with zero or negative time are skipped entirely: no snap, no tween, and
                // prevEnd does not advance.
                if (m.moveTime <= 0f)
                {
                    continue;
                }
                // Example: move A with time 1 and delay 0.5 begins at 0.5 and ends at 1.5. Move B
                // with moveNext, delay 0.2 and time 2 then begins at 1.7 and ends at 3.7. Without
                // moveNext, B would begin at 0.2.
                float begin = (m.moveNext ? prevEnd : 0f) + m.moveDelay;
                prevEnd = begin + m.moveTime;
                // The loop mode comes only from the first move with positive time. Later moves'
                // moveLoop values are not read.
                if (loop < 0)
                {
                    loop = m.moveLoop;
                }
                if (IsShake(m))
                {
                    // Shake and punch moves shake the position, using the move's position as the
                    // strength. They skip the start-state snap and the final-state tweens, but
                    // still advance prevEnd.
                    seq.Insert(begin, transform.DOShakePosition(m.moveTime, m.transform.position.ToVector3()));
                    continue;
                }
                // The callback applies the start state at the begin time. The lambda captures this
                // iteration's m, so each move snaps to its own start.
                seq.InsertCallback(begin, () =>
                {
                    m.transform.SetTransform(transform);
                    if (color) SetColor(m.color);
                });
                Ease ease = GetEase(m.moveMode);
                // Every move tweens toward the same final transform in data, not toward the next
                // move's start. A later move snaps to its own start and then heads for that same
                // target.
                seq.Insert(begin, transform.DOLocalMove(data.transform.position.ToVector3(), m.moveTime).SetEase(ease));
                seq.Insert(begin, transform.DOLocalRotate(data.transform.rotation.ToVector3(), m.moveTime).SetEase(ease));
                seq.Insert(begin, transform.DOScale(data.transform.scale.ToVector3(), m.moveTime).SetEase(ease));
                if (color)
                {
                    seq.Insert(begin, spriteRenderer.DOColor(data.color.ToColor(), m.moveTime).SetEase(ease));
                }
            }
            // Loop repeats the sequence endlessly from the start, and pingPong plays it forward
            // and back. Any other value, including -1 when no move had positive time, plays the
            // sequence once.
            if (loop == (int)XmlDecoder.loopString.loop)
            {
                seq.SetLoops(-1, LoopType.Restart);
            }
            else if (loop == (int)XmlDecoder.loopString.pingPong)
            {
                seq.SetLoops(-1, LoopType.Yoyo);
            }
            _tween = seq;
        }

        /// <summary>
        /// 移動を飛ばさないときの最初の状態 (揺れ以外の最初の移動)
        /// </summary>
        static ViewImageMoveData GetStartMove(ViewImageData data)
        {
            // Only the first entry is checked. A zero-time or shake first move means there is no
            // start state, so callers use the final state even if later moves have one.
            if (data.moveData.Count > 0 && data.moveData[0].moveTime > 0f && !IsShake(data.moveData[0]))
            {
                return data.moveData[0];
            }
            return null;
        }

        void SetDataState(ViewImageData data, bool ed)
        {
            _target = data;
            spriteRenderer.flipX = data.flip;
            // With ed set the start state is skipped, so the object lands at the final transform
            // and color at once.
            ViewImageMoveData m = ed ? null : GetStartMove(data);
            if (m != null)
            {
                m.transform.SetTransform(transform);
                SetColor(m.color);
            }
            else
            {
                setData2Transform(data);
                setData2Color(data);
            }
        }

        void SetColor(ColorSerializer c)
        {
            spriteRenderer.color = c.ToColor();
            // The overlay child always gets the same tint as the main sprite.
            if (_subSprite != null)
            {
                _subSprite.spriteRenderer.color = c.ToColor();
            }
        }

        void SetSprite(Sprite sp, Vector2 pivot)
        {
            // Builds a new sprite from the same texture, rect and pixels per unit, only to apply
            // the data's pivot. Sprite.Create takes the pivot as a fraction of the rect, so (0.5,
            // 0.5) centers it.
            if (sp != null && sp.texture != null)
            {
                sp = Sprite.Create(sp.texture, sp.rect, pivot, sp.pixelsPerUnit);
            }
            spriteRenderer.sprite = sp;
        }

        static Sprite LoadSprite(string file)
        {
            // An empty name gives null, which SetSprite passes on to clear the renderer's sprite.
            return string.IsNullOrEmpty(file) ? null : AssetLoad.Load<Sprite>(file);
        }

        static bool IsShake(ViewImageMoveData m)
        {
            // Punch counts as a shake here, so it is handled by the same shake branch and never
            // gives a start state.
            return m.moveMode == (int)XmlDecoder.typeString.shake || m.moveMode == (int)XmlDecoder.typeString.punch;
        }

        /// <summary>
        /// XmlDecoder.typeString ("easeInQuad" など) の補間
        /// </summary>
        public static Ease GetEase(int mode)
        {
            // Maps the decoder's enum name to DOTween's Ease. For example, "easeInQuad" loses its
            // "ease" prefix, and "InQuad" parses case-insensitively to Ease.InQuad. A name that
            // matches no Ease member falls back to OutQuad.
            string name = ((XmlDecoder.typeString)mode).ToString();
            if (name.StartsWith("ease"))
            {
                name = name.Substring(4);
            }
            Ease ease;
            return Enum.TryParse(name, true, out ease) ? ease : Ease.OutQuad;
        }
    }

    /// <summary>
    /// 画像をカメラに向ける
    /// </summary>
    public class SpriteBillboard : MonoBehaviour
    {
        void LateUpdate()
        {
            // Runs in LateUpdate, so it copies the main camera's rotation after Update-time
            // movement. Without a camera tagged as main, it does nothing.
            Camera cam = Camera.main;
            if (cam != null)
            {
                transform.rotation = cam.transform.rotation;
            }
        }
    }
}
