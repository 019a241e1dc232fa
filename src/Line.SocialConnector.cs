using UnityEngine;
using SocialConnector;

public partial class Line
{
#if !UNITY_ANDROID
	public static bool Installed {
		get {
			var status = SocialConnectorManager.Socials.LineSocialConnector.GetAuthorizationStatus ();
			Debug.Log ("Line GetAuthorizationStatus " + status);

			if (status == null || status == LineAuthorizationStatus.NotRegistered) {
				return false;
			}

			return true;
		}
	}

	public static void SendText (string text, string URL, string imageURL)
	{
		var status = SocialConnectorManager.Socials.LineSocialConnector.GetAuthorizationStatus ();
		Debug.Log ("Line GetAuthorizationStatus OUTPUT " + status);
		// Line post!
		SocialConnectorManager.Socials.LineSocialConnector.Post (text, URL, imageURL);
	}
#endif
}
