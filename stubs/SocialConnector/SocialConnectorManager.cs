// Stand-in for the SocialConnector plugin (LINE and Twitter share): LINE reports itself installed
// (Authorized) and both posts log the text; a Twitter post answers true (posted).
using UnityEngine;

namespace SocialConnector
{
	public enum LineAuthorizationStatus { NotRegistered, Authorized }

	public static class SocialConnectorManager
	{
		public static class Socials
		{
			public static class LineSocialConnector
			{
				public static LineAuthorizationStatus GetAuthorizationStatus()
				{
					return LineAuthorizationStatus.Authorized;
				}

				public static void Post(string text, string url, string imageUrl)
				{
					Debug.Log("LINE Post: " + text + " " + url + " " + imageUrl);
				}
			}

			public static class TwitterSocialConnector
			{
				public static bool Post(string text, string url, string imagePath)
				{
					Debug.Log("Twitter Post: " + text + " " + url + " " + imagePath);
					return true;
				}
			}
		}
	}
}
