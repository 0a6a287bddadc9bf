/*
 * Runs a splash screen from static settings: it shows an optional image loaded from an asset
 * bundle, plays an optional sound, waits duration seconds and then leaves the current node by its
 * next branch.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem.SoundManager;

namespace CoreSystem.GameScript
{
	/// <summary>
	/// スプラッシュシーン：画像を表示時間だけ出して、音を鳴らし、次のノードへ進む
	/// 値は Splash ノードのオプションから DefaultRootClass.SetSplashSceneStarter が入れる
	/// </summary>
	public class SplashSceneControl : MonoBehaviour
	{
		/// <summary> 表示する画像（アセットバンドル名） </summary>
		public static string imageFile = string.Empty;
		/// <summary> 表示時間（秒） </summary>
		public static float duration = 0f;
		/// <summary> 鳴らす音（アセットバンドル名、空なら鳴らさない） </summary>
		public static string soundFile = string.Empty;

		[SerializeField]
		RawImage _image = null;

		void Start()
		{
			StartCoroutine(Show());
		}

		IEnumerator Show()
		{
			if (!string.IsNullOrEmpty(imageFile))
			{
				// The coroutine waits for the bundle to be mounted before the texture is read.
				yield return AssetLoad.AssetBundleMount(imageFile);
				Texture2D tex = AssetLoad.LoadToUnMount<Texture2D>(imageFile);
				if (tex != null && _image != null)
				{
					_image.texture = tex;
				}
			}
			if (!string.IsNullOrEmpty(soundFile))
			{
				SoundManager5.Instance.PlaySound(string.Empty, soundFile, 0f);
			}
			yield return new WaitForSeconds(duration);
			RootManager.RootManager.GoNode();
		}
	}
}
