using UnityEngine;


public partial class Line
{
#if UNITY_ANDROID
	private static bool installed = false;

	/// <summary>
	/// アプリがLINEアプリがインストールされているかどうか
	/// </summary>
	public static bool Installed
	{
		// Cached by Initialize; stays false until Initialize runs.
		get { return installed; }
	}
	
	/// <summary>
	/// 初期化します
	/// </summary>
	public static void Initialize()
	{
		installed = IsLineInstall();
	}
	
	/// <summary>
	/// テキストを送信する
	/// </summary>
	/// <param name='message'>
	/// 送信テキスト
	/// </param>
	public static void SendText (string message, string dialogTitle = "", string dialogMessage = "")
	{
		// Uses Android Java classes, so this only works in an Android player.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using (AndroidJavaObject packageManager = jo.Call<AndroidJavaObject>("getPackageManager"))
				{
					AndroidJavaObject intent = null;
					try
					{	// インストールされてないとここで例外が発生する
						// The package manager may return null instead of throwing, so both cases
						// are treated as not installed.
						intent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", "jp.naver.line.android");
					}
					catch (System.Exception e)
					{
						Debug.Log(""+e.Message);
						return;
					}
					if (intent == null)
					{
						return;
					}
					intent.Dispose();
					// The text is URL-escaped so spaces and symbols survive inside the URL.
					Application.OpenURL("line://msg/text/" + WWW.EscapeURL(message));
				}
			}
		}
	}

	/// <summary>
	/// Lineアプリがインストールされているかどうか
	/// </summary>
	/// <returns>
	/// インストールされているかどうか
	/// </returns>
	/// <param name='message'>
	/// メッセージ
	/// </param>
	private static bool IsLineInstall(string message = "")
	{
		// Same lookup as SendText, returning the result instead of opening the app.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using (AndroidJavaObject packageManager = jo.Call<AndroidJavaObject>("getPackageManager"))
				{
					AndroidJavaObject intent = null;
					try
					{	// インストールされてないとここで例外が発生する
						intent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", "jp.naver.line.android");
					}
					catch (System.Exception e)
					{
						Debug.Log(""+e.Message);
						return false;
					}
					if (intent == null)
					{
						return false;
					}
				}
			}
		}
		return true;
	}
#endif
}
