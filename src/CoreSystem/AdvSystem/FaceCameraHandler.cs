/*
 * Applies blur, gray, sepia, negative, glow and sun-shaft values to a material built from the
 * hidden camera effect shader, and blits each rendered frame through that material while an effect
 * is active. SetCameraEfx keeps a copy of the enabled effect and writes its values into the
 * material. OnRenderImage only checks whether that copy exists to choose between the material and
 * a plain copy. The two static helpers are shared with the main camera, which fills its own
 * material the same way.
 */
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// 顔窓のカメラ: 画面効果 (ぼかし・グレー・セピア・ネガ) を掛ける
    /// </summary>
    public class FaceCameraHandler : CoreMonoBehaviour
    {
        /// <summary> 画面効果のシェーダー </summary>
        public const string EfxShader = "Hidden/AdvCameraEfx";

        [SerializeField]
        Material _efxMaterial;

        /// <summary>
        /// The last enabled effect, or null. OnRenderImage uses it only as an on/off switch,
        /// because the values are already in the material.
        /// </summary>
        ViewCameraEffectData _cameraEfx;

        /// <summary>
        /// 画面効果 (null か enable が false なら無し)
        /// </summary>
        public void SetCameraEfx(ViewCameraEffectData efx)
        {
            // A disabled effect is stored as null, so later frames use the plain blit and the
            // material values are written as zero below.
            _cameraEfx = efx != null && efx.enable ? new ViewCameraEffectData(efx) : null;
            SetMaterialEfx(GetMaterial(ref _efxMaterial), _cameraEfx);
        }

        void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            if (_cameraEfx != null)
            {
                Graphics.Blit(src, dest, _efxMaterial);
            }
            else
            {
                Graphics.Blit(src, dest);
            }
        }

        /// <summary>
        /// 画面効果のマテリアル (無ければ作る)
        /// </summary>
        public static Material GetMaterial(ref Material m)
        {
            if (m == null)
            {
                // The material is created on first use. The ref parameter writes the new material
                // back into the caller's field, so later calls reuse it.
                m = new Material(Shader.Find(EfxShader));
            }
            return m;
        }

        /// <summary>
        /// 画面効果の値をマテリアルに書く (無しなら全て0)
        /// </summary>
        public static void SetMaterialEfx(Material m, ViewCameraEffectData efx)
        {
            // A property falls to 0 when either the whole effect or its own entry is off, so a
            // null efx clears every value. Sepia and nega are plain 1/0 flags, while the other
            // effects take value0.
            bool on = efx != null && efx.enable;
            m.SetFloat("_Blur", on && efx.blur.enable ? efx.blur.value0 : 0f);
            m.SetFloat("_Gray", on && efx.gray.enable ? efx.gray.value0 : 0f);
            m.SetFloat("_Sepia", on && efx.sepia.enable ? 1f : 0f);
            m.SetFloat("_Nega", on && efx.nega.enable ? 1f : 0f);
            m.SetFloat("_Glow", on && efx.glow.enable ? efx.glow.value0 : 0f);
            m.SetFloat("_SunShafts", on && efx.sunshafts.enable ? efx.sunshafts.value0 : 0f);
            // The radius comes from value1 of the same sun-shaft entry and is zeroed together with
            // the shaft strength.
            m.SetFloat("_SunShaftsRadius", on && efx.sunshafts.enable ? efx.sunshafts.value1 : 0f);
        }
    }
}
