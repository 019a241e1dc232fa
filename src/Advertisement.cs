/*
 * Static wrapper that configures the ADG banner and interstitial SDKs once and exposes calls to
 * show them. Initialize sets the banner options, creates the banner and hides it at once, then
 * sets up and preloads the interstitial. A flag makes repeat calls do nothing. Both SDKs are given
 * ADGReceiver as their message object name.
 */
using UnityEngine;

/// <summary>
/// 広告を制御するクラスです
/// バナー/インタースティシャルの設定/制御のラップクラスになります
/// </summary>
public class Advertisement
{
	private const string ADG_BANNER_IOS_LOCATION_ID = "YOUR_ADG_BANNER_IOS_LOCATION_ID";                   // iOSのロケーションID
	private const string ADG_BANNER_ANDROID_LOCATION_ID = "YOUR_ADG_BANNER_ANDROID_LOCATION_ID";           // Androidのロケーションid
	private const string ADG_INTERSTITIAL_IOS_LOCATION_ID = "YOUR_ADG_INTERSTITIAL_IOS_LOCATION_ID";       // interstitialのロケーションID
	private const string ADG_INTERSTITIAL_ANDROID_LOCATION_ID = "YOUR_ADG_INTERSTITIAL_ANDROID_LOCATION_ID"; // interstitialのロケーションID
    /// <summary>
    /// Set only after both setups have run, and never reset.
    /// </summary>
    private static bool initialized;

	/// <summary>
	/// 初期化を行います
	/// </summary>
	public static void Initialize()
	{
		if (initialized)
		{
			return;
		}
		SetBannerSetting();
		SetInterstitial();
		initialized = true;
	}

	/// <summary>
	/// バナー広告の設定を行います
	/// </summary>
	private static void SetBannerSetting()
	{
		// Widths above 1080 pixels count as a tablet, which selects the TABLET ad type and a 1.9
		// scale; for example, a 1536-wide screen gets TABLET.
		bool tablet = (Screen.width > 1080);

		ADGUnitySDK.IOSLocationID = ADG_BANNER_IOS_LOCATION_ID;
		ADGUnitySDK.AndroidLocationID = ADG_BANNER_ANDROID_LOCATION_ID;
		ADGUnitySDK.AdType = tablet ? "TABLET" : "SP";
		ADGUnitySDK.X = 0;
		ADGUnitySDK.Y = 0;
		ADGUnitySDK.Scale = tablet ? 1.9f : 1f;
		ADGUnitySDK.Horizontal = "CENTER";
		ADGUnitySDK.Vertical = "TOP";
		ADGUnitySDK.MessageObjName = "ADGReceiver";
		// All four margins are zero.
		ADGUnitySDK.Margin = new int[4];
		ADGUnitySDK.initADG();
		// The banner stays hidden until ShowBannaer is called.
		ADGUnitySDK.hideADG();
	}
	
	/// <summary>
	/// インタースティシャル広告の設定を行います
	/// </summary>
	private static void SetInterstitial()
	{
		ADGUnitySDK2.IOSInterLocationID = ADG_INTERSTITIAL_IOS_LOCATION_ID;
		ADGUnitySDK2.AndroidInterLocationID = ADG_INTERSTITIAL_ANDROID_LOCATION_ID;
		ADGUnitySDK2.BackgroundType = 3;
		ADGUnitySDK2.CloseButtonType = 3;
		ADGUnitySDK2.Span = 0;
		ADGUnitySDK2.IsPercentage = false;
		ADGUnitySDK2.IsPreventAccidentClick = false;
		ADGUnitySDK2.MessageObjName = "ADGReceiver";
		ADGUnitySDK2.initInterADG();
		ADGUnitySDK2.loadInterADG();
	}

	/// <summary>
	/// バナー表示を行います
	/// </summary>
	public static void ShowBannaer()
	{
		ADGUnitySDK.showADG();
	}

	/// <summary>
	/// インタースティシャル表示を行います
	/// 各メニュー画面にいるときは表示しない
	/// </summary>
	public static void ShowInterstitial()
	{
		// The interstitial is skipped while the shop or collection item screen is displayed.
		if (HomeSceneScreenManager.Instance.IsDisplayed<ShopScreen>())
		{
			return;
		}
		if (HomeSceneScreenManager.Instance.IsDisplayed<CollectionItemScreen>())
		{
			return;
		}
		ADGUnitySDK2.showInterADG();
	}
}
