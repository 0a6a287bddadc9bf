/*
 * Drives the ADV main camera. It exposes a MoveHandler for position and motion, and sends both the
 * color effects and a screen distortion into one shared material. SetCameraEfx and SetEfx each
 * write their own group of shader properties. OnRenderImage blits through the material while
 * either group is active. SetClear returns the position and both groups to their idle state.
 */
using UnityEngine;

namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// ADVのメインカメラ: 位置と移動 (moveControl)、画面効果・歪みを掛ける
    /// </summary>
    public class MainCameraHandler : CoreMonoBehaviour
    {
        [SetComponent("this")]
        public MoveHandler moveControl;

        [SetComponent("this")]
        public Camera targetCamera;

        [SerializeField]
        Material _efxMaterial;

        ViewCameraEffectData _cameraEfx;
        ViewEffectData _efx;

        /// <summary>
        /// カメラ効果 (effect.cam_efx、null なら無し)
        /// </summary>
        public void SetCameraEfx(ViewEffectData effect)
        {
            // Only effect.cam_efx is read here. A null effect or a disabled cam_efx stores null,
            // and the shared helper then writes zeros to every color-effect property.
            _cameraEfx = effect != null && effect.cam_efx.enable ? new ViewCameraEffectData(effect.cam_efx) : null;
            FaceCameraHandler.SetMaterialEfx(FaceCameraHandler.GetMaterial(ref _efxMaterial), _cameraEfx);
        }

        /// <summary>
        /// 画面の歪み (effect.fixdis_*、null なら無し)
        /// </summary>
        public void SetEfx(ViewEffectData effect)
        {
            // The distortion values are written directly. When the distortion is off: type, time
            // and speed go to 0, position and rotation to zero, scale to one and color to white.
            _efx = effect != null && effect.fixdis_enabled ? new ViewEffectData(effect) : null;
            Material m = FaceCameraHandler.GetMaterial(ref _efxMaterial);
            m.SetFloat("_DisType", _efx != null ? _efx.fixdis_type : 0);
            m.SetFloat("_DisTime", _efx != null ? _efx.fixdis_time : 0f);
            m.SetFloat("_DisSpeed", _efx != null ? _efx.fixdis_speed : 0f);
            m.SetVector("_DisPosition", _efx != null ? _efx.fixdis_trans.position.ToVector3() : Vector3.zero);
            m.SetVector("_DisRotation", _efx != null ? _efx.fixdis_trans.rotation.ToVector3() : Vector3.zero);
            m.SetVector("_DisScale", _efx != null ? _efx.fixdis_trans.scale.ToVector3() : Vector3.one);
            m.SetColor("_DisColor", _efx != null ? _efx.fixdis_color.ToColor() : Color.white);
        }

        /// <summary>
        /// 位置と効果を初期に戻す
        /// </summary>
        public void SetClear()
        {
            // Reset the move handler first: it kills any running tween, so nothing moves the
            // camera again after the transform is zeroed below.
            moveControl.moveInit();
            transform.localPosition = Vector3.zero;
            transform.localEulerAngles = Vector3.zero;
            SetCameraEfx(null);
            SetEfx(null);
        }

        void OnRenderImage(RenderTexture src, RenderTexture dest)
        {
            // Both groups share one material, so either being active routes the frame through it.
            // The inactive group's properties are already at their off values from its own setter.
            if (_cameraEfx != null || _efx != null)
            {
                Graphics.Blit(src, dest, _efxMaterial);
            }
            else
            {
                Graphics.Blit(src, dest);
            }
        }
    }
}
