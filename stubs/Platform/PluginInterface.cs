// Stand-in for the game's Android plug-in bridge (PluginInterface): the phone's SD card (files under
// <data>/sdcard), network type and signal, quality and carrier (CMCC) flags (static settings the host sets),
// carrier billing (DoFee: answers unpaid unless a test sets PayNextFee) and the Weibo SDK's login and post
// (through the board in WeiboBoard.cs). Answers arrive on the next frame.
using System;
using System.IO;
using UnityEngine;
using JalriTo.Board;

public class PluginInterface : MonoBehaviour
{
	public delegate void PLUGIN_PAY_RELEASE_LOCK_CALLBACK(int type, int status, object callbackArg);
	public delegate void PLUGIN_WEIBO_LOGIN_CALLBACK(int status, object callbackArg);
	public delegate void PLUGIN_WEIBO_POST_CALLBACK(int status, object callbackArg);

	public enum PLUGIN_FEE_ID
	{
		PLUGIN_FEE_ID_RELEASE_LOCK = 9
	}

	public enum PLUGIN_RESULT_TYPE
	{
		PLUGIN_RESULT_SUCCESS = 0,
		PLUGIN_RESULT_FAILED = 1
	}

	// Host settings.
	public static int NetworkType = 1;
	public static int NetSignal = 1;
	public static bool QualityHigh = true;
	public static bool CmccVersion = false;
	public static int CmccMusic = 1;

	// Test hook: the next DoFee answers paid. Never set by the game or the host.
	public static bool PayNextFee;

	static string SdCardFile(string name)
	{
		return Path.Combine(Application.persistentDataPath, "sdcard", name);
	}

	public static string ReadSDCardFile(string name)
	{
		string path = SdCardFile(name);
		return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
	}

	public static void WriteSDCardFile(string name, string content)
	{
		string path = SdCardFile(name);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, content);
	}

	public static int GetNetworkType()
	{
		return NetworkType;
	}

	public static int GetNetSignal()
	{
		return NetSignal;
	}

	public static bool UseQualityHigh()
	{
		return QualityHigh;
	}

	public static bool GAME_VERSION_IS_CMCC()
	{
		return CmccVersion;
	}

	public static int GameMusicIsEnabledOfCMCC_Version()
	{
		return CmccMusic;
	}

	public static void cmccExitGame()
	{
		Application.Quit();
	}

	public static void DoFee(int fee, PLUGIN_PAY_RELEASE_LOCK_CALLBACK cb, object arg)
	{
		bool paid = PayNextFee;
		PayNextFee = false;
		Console.WriteLine("DoFee " + fee + ": " + (paid ? "paid" : "unpaid"));
		int status = (int)(paid ? PLUGIN_RESULT_TYPE.PLUGIN_RESULT_SUCCESS : PLUGIN_RESULT_TYPE.PLUGIN_RESULT_FAILED);
		if (cb != null)
		{
			WeiboBoard.Answer(() => cb(fee, status, arg));
		}
	}

	public static void WeiBoLogin(PLUGIN_WEIBO_LOGIN_CALLBACK cb, object arg)
	{
		int status = WeiboBoard.SignIn();
		if (cb != null)
		{
			WeiboBoard.Answer(() => cb(status, arg));
		}
	}

	public static void RestoreWeiBoLogin()
	{
		WeiboBoard.SignIn();
	}

	public static void WeiboPost(string text, string image, object arg, PLUGIN_WEIBO_POST_CALLBACK cb)
	{
		int status = WeiboBoard.Post(text, image);
		if (cb != null)
		{
			WeiboBoard.Answer(() => cb(status, arg));
		}
	}
}
