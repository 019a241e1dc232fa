// Stand-in for the GameFeat offerwall SDK: showing the offerwall logs.
using UnityEngine;

public class GameFeatObserver
{
	private static GameFeatObserver instance;

	public static GameFeatObserver Instance
	{
		get { return instance ?? (instance = new GameFeatObserver()); }
	}

	public void ShowOfferwall()
	{
		Debug.Log("GameFeat ShowOfferwall");
	}
}
