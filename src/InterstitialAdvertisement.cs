using UnityEngine;
using Generic.Events;

/// <summary>
/// Shows an interstitial on every third screen transition.
/// </summary>
public class InterstitialAdvertisement : EventDispatcher
{
	private static InterstitialAdvertisement instance;
    private int screenTransitionCount = 0;
	private bool returnHomeDisplay = false;

    public InterstitialAdvertisement()
    {
    }

    public static InterstitialAdvertisement Instance {
        get { 
            if(instance == null) {
                instance = new InterstitialAdvertisement ();
            }
            return instance; 
        }
    }

    public void ScreenTransition()
    {
        ++screenTransitionCount;
        if (screenTransitionCount >= 3) {
            Advertisement.ShowInterstitial ();
            screenTransitionCount = 0;
        }
    }

	public void ReturnedHome()
	{
		Debug.Log ("ReturnedHome returnHomeDisplay=" + returnHomeDisplay);
        // A pending return-home request shows an ad at once and does not advance the transition
        // count.
        if(returnHomeDisplay)
        {
            Advertisement.ShowInterstitial();
            returnHomeDisplay = false;
        }
        else
        {
            ScreenTransition();
        }
	}

	public void SetReturnHomeDisplay()
	{
		returnHomeDisplay = true;
	}

    public void ShowLeave()
    {
        // No ad is shown while the story screen is displayed.
        if(HomeSceneScreenManager.Instance.IsDisplayed<StoryScreen>())
        {
            return;
        }
        
        Advertisement.ShowInterstitial();
    }

    public void OnActive()
    {
        //フォアグラウンドになってバナーが見えてしまった時のフォロー
        Advertisement.ShowInterstitial ();
    }
}
