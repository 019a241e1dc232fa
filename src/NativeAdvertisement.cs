/*
 * Places an AMoAd native ad over the on-screen frame Image and toggles it together with this
 * GameObject. On first Awake it converts the frame's corner and size into native units, loads the
 * ad on Android or iOS, sets the shared initialized flag and deactivates itself; later instances
 * return at once. Show activates the object and starts the ad with rotation unless the tutorial is
 * running. Hide deactivates it and hides the ad. Plugin calls are skipped in the editor.
 */
using UnityEngine;
using UnityEngine.UI;


public class NativeAdvertisement : MonoBehaviour
{
	// amoad.com -> 広告管理 -> アプリ一覧 -> 画像広告 -> SID
	private static string amoadSid = "YOUR_AMOAD_SID";
	/// <summary>
	/// Passed as the rotation interval to StartRotation.
	/// </summary>
	private const int amoadNativeupRotationTime = 30;
	private const string amoadTag = "HetohetoNative";
	/// <summary>
	/// インスタンス
	/// </summary>
	private static NativeAdvertisement instance;
    /// <summary>
    /// 初期化済みかどうか
    /// </summary>
    private static bool initialized;
	/// <summary>
	/// CanvasScaler
	/// </summary>
	[SerializeField]
	private CanvasScaler canvasScaler;
	/// <summary>
	/// 縁
	/// </summary>
	[SerializeField]
	private Image frame;
	
	public static NativeAdvertisement Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (NativeAdvertisement)FindObjectOfType(typeof(NativeAdvertisement));
			}
			return instance;
		}
	}

    public void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        Initialize();
    }

	/// <summary>
	/// 初期化
	/// </summary>
	private void Initialize()
	{
		Debug.Log("Initialize Application.isEditor=" + Application.isEditor + " initialized=" + initialized);
		if (initialized)
		{
			return;
		}
		if (Application.platform == RuntimePlatform.Android)
		{
			LoadAndroid();
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			LoadIOS();
		}
		initialized = true;
		// The object stays hidden until Show is called.
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// IOS広告の初期化
	/// </summary>
	private void LoadIOS()
	{
		Vector2 sizeDelta = frame.rectTransform.sizeDelta;
		// Subtracts half the width from x and adds half the height to y, which gives the top-left
		// corner when the pivot is centred.
		Vector3 pos = new Vector3(
			frame.transform.position.x - sizeDelta.x / 2, 
			frame.transform.position.y + sizeDelta.y / 2
		);

		Vector3 p = Camera.main.WorldToScreenPoint(pos);
		Debug.Log("frameScreenPosition =" + p);
		
		// Screen y grows upward, so it is flipped to measure from the top edge; for example, p.y
		// 1800 on a 1920-high screen becomes 120.
		pos = new Vector3(p.x, Screen.height - p.y);
		
		Debug.Log("広告用 position=" + pos);

		// Scales the canvas-unit size to pixels by the ratio of screen height to reference height;
		// for example, 1920 / 1280 turns a 300-wide frame into 450.
		sizeDelta *= Screen.height / this.canvasScaler.referenceResolution.y;
		
		iOSScreenPoint iosp = new iOSScreenPoint();
		pos = iosp.To(pos);
		sizeDelta = iosp.To(sizeDelta);
		if (!Application.isEditor)
		{
			AMoAdNativeUnityPlugin.Load (amoadSid, amoadTag,
			                             (int)pos.x, (int)pos.y, (int)sizeDelta.x, (int)sizeDelta.y);
		}
	}
	
	/// <summary>
	/// Android広告の初期化
	/// </summary>
	private void LoadAndroid()
	{
		Vector2 sizeDelta = frame.rectTransform.sizeDelta;
		Vector3 pos = new Vector3(
			frame.transform.position.x - (sizeDelta.x / 2), 
			(frame.transform.position.y + sizeDelta.y / 2)
		);

		Vector3 p = Camera.main.WorldToScreenPoint(pos);
		Debug.Log("frameScreenPosition =" + p);

		pos = new Vector3(p.x, Screen.height - p.y);
		
		Debug.Log("広告用 position=" + pos);
		DIP dip = new DIP();
		// On Android, position and size are converted to dp before loading.
		Vector2 dpPos = dip.ToDPPosition(pos);
		Debug.Log("dpPosition:" + dpPos);
		
		sizeDelta *= Screen.height / this.canvasScaler.referenceResolution.y;
		Vector2 dpSize = dip.ToDPPosition(sizeDelta);

		Debug.Log("dpSize:" + dpSize);
		if (!Application.isEditor)
		{
			AMoAdNativeUnityPlugin.Load (amoadSid, amoadTag, (int)dpPos.x, (int)dpPos.y, (int)dpSize.x, (int)dpSize.y);
		}
	}

    public void Show()
    {
        if (Tutorial.Instance.IsRuning())
        {   // チュートリアル中は表示しない
            return;
        }
        gameObject.SetActive(true);
		if (!Application.isEditor && initialized)
		{
			AMoAdNativeUnityPlugin.Show(amoadSid, amoadTag);
			AMoAdNativeUnityPlugin.StartRotation(amoadSid, amoadTag, amoadNativeupRotationTime);
		}
	}

	public void Hide()
    {
		gameObject.SetActive(false);
		if (!Application.isEditor && initialized)
		{
			AMoAdNativeUnityPlugin.Hide(amoadSid, amoadTag);
		}
    }
}
