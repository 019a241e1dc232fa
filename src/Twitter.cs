using System.IO;
using UnityEngine;
using UnityEngine.Events;
using SocialConnector;

/// <summary>
/// Posts to Twitter through SocialConnector; IsSucceeded holds the last post's result.
/// </summary>
public class Twitter
{
	private static Twitter instance;
	private bool isSucceeded;

	public static Twitter Instance {
		get {
			if (instance == null) {
				instance = new Twitter();
			}
			return instance;
		}
	}

	/// <summary>
	/// 投稿に成功したか
	/// </summary>
	public bool IsSucceeded {
		get { return isSucceeded; }
	}

	/// <summary>
	/// 投稿する
	/// </summary>
	public void Post(string message, Texture2D image, UnityAction callback)
	{
		// The image is handed over as a file, so it is written under the persistent data path.
		string imagePath = Path.Combine(Application.persistentDataPath, "twitter.png");
		File.WriteAllBytes(imagePath, image.EncodeToPNG());

		isSucceeded = SocialConnectorManager.Socials.TwitterSocialConnector.Post(message, "", imagePath);
		Debug.Log("Twitter Post result " + isSucceeded);

		if (callback != null) {
			callback();
		}
	}

	/// <summary>
	/// 投稿結果をクリアする
	/// </summary>
	public void Clear()
	{
		isSucceeded = false;
	}
}
