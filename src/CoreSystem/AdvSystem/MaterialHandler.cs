/*
 * Wraps an Image or RawImage used for screen transitions and still pictures. It gives the graphic
 * its own material copy, created on first access, so shader values set through it do not change
 * the material it was copied from.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// 画面切替・一枚絵用の画像 (Image か RawImage) とその専用のマテリアル
    /// </summary>
    public class MaterialHandler : CoreMonoBehaviour
    {
        [SetComponent("this")]
        public Image image;

        [SetComponent("this")]
        public RawImage rawimage;

        Material _material;

        /// <summary>
        /// 画像のマテリアル (このオブジェクト専用の複製)
        /// </summary>
        public Material material
        {
            get
            {
                if (_material == null)
                {
                    // RawImage is used as the source when both are set. The copy is then assigned
                    // to both graphics, so they render with the same material.
                    Graphic g = rawimage != null ? (Graphic)rawimage : image;
                    _material = new Material(g.material);
                    if (rawimage != null) rawimage.material = _material;
                    if (image != null) image.material = _material;
                }
                return _material;
            }
        }

        /// <summary>
        /// 画像の表示
        /// </summary>
        public bool targetEnabled
        {
            // Reads the RawImage first. With no RawImage it reports the Image, and returns false
            // when neither exists. The setter writes to whichever graphics are present.
            get { return rawimage != null ? rawimage.enabled : image != null && image.enabled; }
            set
            {
                if (rawimage != null) rawimage.enabled = value;
                if (image != null) image.enabled = value;
            }
        }
    }
}
