/*
 * Plays a cut-in with a boss image when a collection item is obtained. SetBossImage places the
 * boss prefab's instance under the cut-in mask, replacing any earlier one. Begin plays the
 * animator and schedules Complete for when the animation ends. The playing flag stops overlapping
 * runs. End stops a run early without raising the complete event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;


/// <summary>
/// コレクションアイテム獲得エフェクト
/// </summary>
public class CollectionItemGetEffect : BaseEffect
{
	/// <summary>アニメーター </summary>
	[SerializeField]
	private Animator animator;

	/// <summary>カットインマスク </summary>
	[SerializeField]
	private GameObject cutinMask;
	
	/// <summary>メッセージ </summary>
	[SerializeField]
	private Text message;

	/// <summary>再生中か </summary>
	private bool playing = false;

	/// <summary>カットインボス </summary>
	private GameObject cutinBoss;

	/// <summary>再生中か </summary>
	public bool IsPlaying
	{
		get
		{
			return this.playing;
		}
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public override void Initialize()
	{
		this.message.text = TextManager.Instance.Get("COLLECTION_ITEM_GET_MESSAGE");
	}

	/// <summary>
	/// ボス画像をセットする
	/// </summary>
	/// <param name="bossId"></param>
	public void SetBossImage(int bossId)
	{
		// 表示中のボスをクリア
		if(this.cutinBoss != null)
		{
			// Destroying the old instance first keeps at most one boss under the mask.
			Destroy(this.cutinBoss);
		}

		var prefab = PrefabManager.Instance.GetCutinBoss(bossId);
		if(prefab == null)
		{
			// On a missing prefab the method only logs, so the cut-in plays without a new boss
			// image.
			Debug.LogError("ボスのプレハブが存在しません bossId=" + bossId);
			return;
		}

		this.cutinBoss = GameObject.Instantiate(prefab);
		this.cutinBoss.transform.SetParent(this.cutinMask.transform, false);
	}

	/// <summary>
	/// 再生
	/// </summary>
	public override void Begin()
	{
		if(this.playing)
		{
			return;
		}
		this.playing = true;
		this.animator.gameObject.SetActive(true);
		// The value returned by AnimatorUtil.Play is used as the delay in seconds. Complete is
		// called by name, so renaming that method breaks this call.
		this.Invoke("Complete", AnimatorUtil.Play(this.animator, "BossCutin@Play"));
	}

	/// <summary>
	/// 再生完了時の処理
	/// </summary>
	override protected void Complete()
	{
		this.playing = false;
		this.animator.gameObject.SetActive(false);
		base.Complete();
	}

	/// <summary>
	/// 終了させる
	/// </summary>
	public void End()
	{
		// 途中でも終了させることがあるのでフラグ類を戻しておく
		this.CancelInvoke();
		// Unlike Complete, End does not call base.Complete, so no complete event is sent and
		// Effector callbacks do not fire.
		this.playing = false;
		this.animator.gameObject.SetActive(false);
	}
}
