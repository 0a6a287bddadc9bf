/*
 * Keeps the window resolution and frame rate in line with two indices stored in PlayerPrefs.
 * windowSize selects a width/height pair from ScreenSizeValue and targetFrameRate selects from
 * SetFps. Check and CheckFps apply these only when they differ from the current values. Because of
 * the Conditional attributes, calls to CheckGL, Check and CheckFps are left out unless the calling
 * build defines one of the listed symbols.
 */
using System.Diagnostics;
using UnityEngine;

namespace CoreSystem
{
///<summary>フルスクリーン</summary>
public class FullScreenSet
{
	/// <summary>
	/// Flattened pairs: index i uses elements 2i and 2i+1, so windowSize 2 gives 1920x1080 and
	/// valid indices are 0 to 5.
	/// </summary>
	public static readonly int[] ScreenSizeValue =
{1280,720    ,1600, 900    ,1920, 1080   ,2560, 1440,3200, 1800,3840, 2160 };
	/// <summary>
	/// Indexed by targetFrameRate; its default of 1 selects 60.
	/// </summary>
	public static readonly int[] SetFps = {30, 60, 480};
	///<summary>現在指しているインデックス</summary>
	public static int windowSize
	{
		get{return PlayerPrefs.GetInt("GameSystemWindowSize", 0);}
		set{PlayerPrefs.SetInt("GameSystemWindowSize", value);}
	}

	///<summary>現在指しているフレームレートのインデックス</summary>
	public static int targetFrameRate
	{
		get{return PlayerPrefs.GetInt("GameSystemTargetFrameRate", 1);}
		set{PlayerPrefs.SetInt("GameSystemTargetFrameRate", value);}
	}

	///<summary>ウインドウサイズをチェック。</summary>
	[Conditional("UNITY_WEBGL"),Conditional("UNITY_ANDROID")]

	public static void CheckGL()
	{
		// -1 leaves the frame rate to the platform default.
		Application.targetFrameRate = -1;
		if ( Screen.currentResolution.width != 1280 || Screen.currentResolution.height != 720 )
		{
			Screen.SetResolution(1280,720, false);
		}
	}

	///<summary>スクリーンサイズの是正</summary>
	[Conditional("UNITY_EDITOR"),Conditional("UNITY_STANDALONE_WIN")]

	public static void Check()
	{int win = 0;
		win = windowSize;
		int fps = targetFrameRate;
		if ( Application.targetFrameRate != SetFps[fps])
		{
			Application.targetFrameRate = SetFps[fps];
		}
		int width = ScreenSizeValue[win * 2];
		int height = ScreenSizeValue[win * 2 + 1];
		// A windowed display narrower than the chosen size, or any display shorter than it, falls
		// back to 1280x720 windowed.
		if ( (!Screen.fullScreen && Screen.currentResolution.width < width) || Screen.currentResolution.height < height )
		{
			Screen.SetResolution(ScreenSizeValue[0], ScreenSizeValue[1], false);
		}
		else if ( Screen.width != width || Screen.height != height )
		{
			Screen.SetResolution(width, height, Screen.fullScreen);
		}
	}
	///<summary>フレームレートの是正</summary>
	[Conditional("UNITY_EDITOR"),Conditional("UNITY_STANDALONE_WIN")]

	public static void CheckFps()
	{
		int fps = targetFrameRate;
		if ( Application.targetFrameRate != SetFps[fps])
		{
			Application.targetFrameRate = SetFps[fps];
		}
	}
	public static bool IsMinSize()
	{
		int width = ScreenSizeValue[0];
		int height = ScreenSizeValue[1];
		// True when the display is smaller than the smallest entry, 1280x720.
		return Screen.currentResolution.width < width || Screen.currentResolution.height < height;
	}
	///<summary>ウィンドウズPCの通常画面フレームにもどす</summary>
	public static void ResetFramerate()
	{
		Application.targetFrameRate = FullScreenSet.SetFps[FullScreenSet.targetFrameRate];
	}
	///<summary>ウィンドウズPCの超画面フレームにもどす</summary>
	public static void MaxFramerate()
	{
		// Index 2 is the highest entry, 480.
		Application.targetFrameRate = FullScreenSet.SetFps[2];
	}
}
}
