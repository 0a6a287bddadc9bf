/*
 * Holds the stage, camera, UI and choice handlers and resets them to a blank state before playback
 * begins. InitProcess, called from AdventureControl.Start, clears each handler, then shows the
 * static background texture if one is set or falls back to a black camera background, and finally
 * hides the text window and applies the option window alpha. Static helpers reset the shared
 * control locks.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem.Expander;

namespace CoreSystem.AdvSystem
{
    public class AdventureDataControl : CoreMonoBehaviour
    {
        [SetComponent("BackStageHandler")] public BackStageHandler BackStage;
        [SetComponent("CharsStageHandler")] public CharsStageHandler CharsStage;
        [SetComponent("MainCameraHandler")] public MainCameraHandler MainCamera;
        [SetComponent("UiControl")] public AdventureUiControl UiBase;
        [SetComponent("SelectHandler")] public CanvasSelectHandler CanvasSelect;
        [SetComponent("CanvasLogControl3")] public CanvasLogControl3 AdvCanvasLogHandler;
        [SerializeField, SetComponent("Stage/RawImage")] RawImage _RawImage;
        [SerializeField, SetComponent("AdvPlayer")] public AdventureDataModel avgDataModel;

        /// <summary>
        /// InitProcess uses this once and then clears it, so a value affects only the next init.
        /// </summary>
        public static Texture2D staticBackGround = null;
        public bool standby;

        void Awake()
        {
            Debug.Log("AdventureDataControl.Awake".Magenta());
        }

        void Start()
        {
            GameDataSaveSet.Instance.advDataControlUser.stageStatus = AdvStageStatus.start;
            Debug.Log("AdventureDataControl.Start".Magenta());
        }

        public void InitProcess()
        {
            BackStage.SetClear();
            CharsStage.SetClear();
            MainCamera.SetClear();
            UiBase.SetClear();
            CanvasSelect.SelectReset();

            if( staticBackGround != null)
            {
                _RawImage.enabled   = true;
                _RawImage.color     = new Color( 1, 1, 1, 1);
                _RawImage.texture   = staticBackGround;
                // The camera clears to transparent so the texture shows through; without a texture
                // the image is disabled and the camera clears to black.
                MainCamera.targetCamera.backgroundColor = Color.clear;
            }
            else
            {
                _RawImage.enabled = false;
                _RawImage.color   = new Color( 0, 0, 0, 1);
                _RawImage.texture = null;
                MainCamera.targetCamera.backgroundColor = Color.black;
            }
            staticBackGround    = null;

            // Runs after the stage setup so the window is hidden with the alpha from the options.
            UiBase.NoneWaits();
            UiBase.windowHide();
            UiBase.SetWindowAlpha(avgDataModel.options.windowAlpha);
        }
        void Update()
        {
        }

        /// <summary>
        /// Overwrites every pixel of t with opaque black and uploads it with Apply; t must be
        /// readable for GetPixels.
        /// </summary>
        public void FillColor( Texture2D t)
        {
            Color[] colorBuffer  = t.GetPixels();

            for (int i = 0; i < colorBuffer.Length; i++)
            {
                colorBuffer[i] = Color.black;
            }
            t.SetPixels(colorBuffer);
            t.Apply();
        }

        /// <summary>
        /// Releases the locks on the shared user control data; needs GameDataSaveSet.Instance to
        /// exist.
        /// </summary>
        public static void OnResetControl()
        {
            GameDataSaveSet.Instance.advDataControlUser.SetLockRelease();
        }
    }
}
