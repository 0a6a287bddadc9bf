/*
 * Defines the per-cut message-window state and screen-effect state of an ADV scene as plain
 * serializable data. ViewWindowData holds the name, body text, extra strings, window image index,
 * text size and face-window image, and owns a ViewCameraEffectData for the face camera.
 * ViewEffectData owns a second one for the main camera. Each class's copy constructor builds new
 * nested objects and arrays instead of sharing the source's references, so a copied cut can be
 * edited without changing the original. The Reset methods of the window and effect classes clear
 * only their per-cut fields and leave the longer-lived settings for the next cut.
 */
namespace CoreSystem.AdvSystem
{
    /// <summary>
    /// ADVのメッセージウィンドウ (名前・本文・顔窓)
    /// </summary>
    public class ViewWindowData
    {
        public string name = string.Empty;
        /// <summary> 本文 (";"で改行) </summary>
        public string text = string.Empty;
        /// <summary> 追加の文字列 (String0～2) </summary>
        public string[] str = new string[] { string.Empty, string.Empty, string.Empty };
        public string option = string.Empty;
        /// <summary> ウィンドウ画像の番号 (AdvImageObject.windowImage) </summary>
        public int windowimage;
        public float textsize = 28f;
        public bool faceimage_enable;
        /// <summary> 顔窓の画像 </summary>
        public ViewImageData face = new ViewImageData();
        /// <summary> 顔窓のカメラ効果 </summary>
        public ViewCameraEffectData faceeffect = new ViewCameraEffectData();

        public ViewWindowData()
        {
        }

        public ViewWindowData(ViewWindowData d)
        {
            name = d.name;
            text = d.text;
            // Builds a new three-slot array instead of sharing d.str, so the copy's strings can
            // change on their own. This reads exactly indexes 0 to 2, so the source array must
            // have at least three entries, and anything past the third is dropped.
            str = new string[] { d.str[0], d.str[1], d.str[2] };
            option = d.option;
            windowimage = d.windowimage;
            textsize = d.textsize;
            faceimage_enable = d.faceimage_enable;
            // The face image and face effect are also rebuilt through their own copy constructors
            // rather than shared with d.
            face = new ViewImageData(d.face);
            faceeffect = new ViewCameraEffectData(d.faceeffect);
        }

        /// <summary>
        /// カットごとの内容を消す (ウィンドウ画像・文字サイズ・顔窓の効果は残す)
        /// </summary>
        public void Reset()
        {
            name = string.Empty;
            text = string.Empty;
            // A fresh array is assigned instead of clearing the old one in place, so any array
            // reference taken before the reset still holds the old strings.
            str = new string[] { string.Empty, string.Empty, string.Empty };
            option = string.Empty;
            // Window image, text size and faceeffect are not touched, so a face camera effect set
            // in one cut stays on for the next unless a cut changes it.
            faceimage_enable = false;
            face = new ViewImageData();
        }
    }

    /// <summary>
    /// カメラの画面効果 (メインカメラ・顔窓カメラ)
    /// </summary>
    public class ViewCameraEffectData
    {
        /// <summary>
        /// 効果1つ分
        /// </summary>
        public class ValueData
        {
            public bool enable;
            public float value0;
            public float value1;

            public ValueData()
            {
            }

            public ValueData(ValueData d)
            {
                enable = d.enable;
                value0 = d.value0;
                value1 = d.value1;
            }
        }

        public bool enable;
        /// <summary> 顔窓: メインカメラと同じ効果にする </summary>
        public bool sync;
        public ValueData blur = new ValueData();
        public ValueData gray = new ValueData();
        public ValueData sepia = new ValueData();
        public ValueData nega = new ValueData();
        public ValueData glow = new ValueData();
        public ValueData sunshafts = new ValueData();

        public ViewCameraEffectData()
        {
        }

        /// <summary>
        /// Rebuilds all six ValueData entries, so changing an effect on the copy never changes the
        /// source's effect.
        /// </summary>
        public ViewCameraEffectData(ViewCameraEffectData d)
        {
            enable = d.enable;
            sync = d.sync;
            blur = new ValueData(d.blur);
            gray = new ValueData(d.gray);
            sepia = new ValueData(d.sepia);
            nega = new ValueData(d.nega);
            glow = new ValueData(d.glow);
            sunshafts = new ValueData(d.sunshafts);
        }

        /// <summary>
        /// Unlike the window and effect Reset methods, this clears everything, including enable and
        /// sync, back to a freshly constructed state.
        /// </summary>
        public void Reset()
        {
            enable = false;
            sync = false;
            blur = new ValueData();
            gray = new ValueData();
            sepia = new ValueData();
            nega = new ValueData();
            glow = new ValueData();
            sunshafts = new ValueData();
        }
    }

    /// <summary>
    /// カットの画面効果 (切替・一枚絵・歪み・パーティクル・カメラ効果)
    /// </summary>
    public class ViewEffectData
    {
        /// <summary> 一枚絵のフェード (FixImage) </summary>
        public bool fix_enable;
        public string fix_image = string.Empty;
        public string fix_mask = string.Empty;
        public int fix_type;
        public float fix_time = 1f;
        public float fix_delay;
        /// <summary> 1:フェードイン 0:フェードアウト </summary>
        public int fix_alpha = 1;
        public ColorSerializer fix_color = new ColorSerializer();

        /// <summary> 画面切替 (Trans) </summary>
        public bool transfx_enabled;
        public string transfx_mask = string.Empty;
        public float transfx_time = 0.5f;
        public int transfx_type;
        /// <summary> 切替に使う画像 (空なら今の画面) </summary>
        public string fixeffect = string.Empty;

        /// <summary> 画面の歪み (Effects) </summary>
        public bool fixdis_enabled;
        public int fixdis_type;
        public float fixdis_time;
        public float fixdis_speed;
        public TransformSerializer fixdis_trans = new TransformSerializer();
        public ColorSerializer fixdis_color = new ColorSerializer();

        /// <summary> パーティクル (Particles) </summary>
        public bool particle_enabled;
        public int particle_type;
        public float particle_time;

        /// <summary> メインカメラの効果 </summary>
        public ViewCameraEffectData cam_efx = new ViewCameraEffectData();

        public ViewEffectData()
        {
        }

        public ViewEffectData(ViewEffectData d)
        {
            fix_enable = d.fix_enable;
            fix_image = d.fix_image;
            fix_mask = d.fix_mask;
            fix_type = d.fix_type;
            fix_time = d.fix_time;
            fix_delay = d.fix_delay;
            fix_alpha = d.fix_alpha;
            fix_color = new ColorSerializer(d.fix_color);
            transfx_enabled = d.transfx_enabled;
            transfx_mask = d.transfx_mask;
            transfx_time = d.transfx_time;
            transfx_type = d.transfx_type;
            fixeffect = d.fixeffect;
            fixdis_enabled = d.fixdis_enabled;
            fixdis_type = d.fixdis_type;
            fixdis_time = d.fixdis_time;
            fixdis_speed = d.fixdis_speed;
            fixdis_trans = new TransformSerializer(d.fixdis_trans);
            fixdis_color = new ColorSerializer(d.fixdis_color);
            particle_enabled = d.particle_enabled;
            particle_type = d.particle_type;
            particle_time = d.particle_time;
            cam_efx = new ViewCameraEffectData(d.cam_efx);
        }

        /// <summary>
        /// カットごとの効果 (一枚絵・切替) を消す。歪み・パーティクル・カメラ効果は残す
        /// </summary>
        public void Reset()
        {
            // Values match the field initializers (fix_time 1, fix_alpha 1, transfx_time 0.5, all
            // else empty or zero), so after Reset the fade and transition fields look like a new
            // ViewEffectData. The distortion, particle and cam_efx fields keep their values.
            fix_enable = false;
            fix_image = string.Empty;
            fix_mask = string.Empty;
            fix_type = 0;
            fix_time = 1f;
            fix_delay = 0f;
            fix_alpha = 1;
            fix_color = new ColorSerializer();
            transfx_enabled = false;
            transfx_mask = string.Empty;
            transfx_time = 0.5f;
            transfx_type = 0;
            fixeffect = string.Empty;
        }
    }
}
