using UnityEngine;


/// <summary>
/// フィーバー準備完了のエフェクト
/// </summary>
public class FeverReadyEffect : BaseEffect
{
	/// <summary>フィールドパートナー </summary>
	[SerializeField]
	private FieldPartner partner;
	
	/// <summary>
	/// 初期化
	/// </summary>
	public override void Initialize()
	{
		base.Initialize();
		// The event name "read" must match the one Fever dispatches.
		Fever.Instance.AddListener("read", new Generic.Events.EventListener(this.OnReady));
	}

	private void OnDestroy()
	{
		// Fever outlives this object, so its listener comes off with it.
		Fever.Instance.RemoveListener("read", new Generic.Events.EventListener(this.OnReady));
	}

	/// <summary>
	/// 準備完了時
	/// </summary>
	/// <param name="e"></param>
	private void OnReady(Generic.Events.IEvent e)
	{
		// A ready signal that comes while the shop or story screen is shown is dropped, not played
		// later.
		if(HomeSceneScreenManager.Instance.IsDisplayed<ShopScreen>())
		{
			return;
		}

		if(HomeSceneScreenManager.Instance.IsDisplayed<StoryScreen>())
		{
			return;
		}
		this.Play();
	}

	/// <summary>
	/// 再生する
	/// </summary>
	public override void Begin()
	{
		// Plays nothing until tutorial 2 is complete.
		if(!Tutorial.Instance.IsComplete(2))
		{
			return;
		}

		SE.Play("Sound/SE/Se019", true);
		this.partner.PlayMax();
	}
}
