// Stand-in for the Lobi SDK (Kayac.Lobi.SDK): ranking sign-up, sign-in state, score sending and the
// ranking view. Each call logs; sign-up and score sending call the game's callback
// (GameObject.Find(name).SendMessage(method, message)) with success.
using UnityEngine;

namespace Kayac.Lobi.SDK
{
	public static class LobiCoreAPIBridge
	{
		public static void SignupWithBaseName(string gameObjectName, string callbackMethodName, string baseName)
		{
			Debug.Log("Lobi SignupWithBaseName " + baseName);
			LobiCoreBridge.signedIn = true;
			GameObject.Find(gameObjectName).SendMessage(callbackMethodName, "{\"result\":\"success\"}");
		}
	}

	public static class LobiCoreBridge
	{
		internal static bool signedIn;

		public static bool IsSignedIn()
		{
			return signedIn;
		}
	}

	public static class LobiRankingBridge
	{
		public static void PresentRanking()
		{
			Debug.Log("Lobi PresentRanking");
		}
	}

	public static class LobiRankingAPIBridge
	{
		public static void SendRanking(string gameObjectName, string callbackMethodName, string rankingId, long score)
		{
			Debug.Log("Lobi SendRanking " + rankingId + " " + score);
			GameObject.Find(gameObjectName).SendMessage(callbackMethodName, "{\"result\":\"success\"}");
		}
	}
}
