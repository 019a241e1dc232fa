/*
 * Shows a boss cut-in announcing a new record maximum damage. Initialize loads the message format
 * and subscribes to Record's "update_max_damage" event. That event calls Begin unless the boss is
 * dead. Begin writes the formatted value, plays the clip, and schedules Complete after the clip's
 * duration. SetBossImage independently replaces the boss model shown inside the cut-in mask.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Game.Data;
using Generic.Events;

public class UpdateMaxDamgeEffect : BaseEffect
{
	[SerializeField] private Animator			animator;
	[SerializeField] private GameObject			cutinMask;
	[SerializeField] private Text				message;

	private bool playing;
	public bool IsPlaying { get { return playing; } }

	private string messageFormat;

	private GameObject cutinBoss;

	public override void Initialize()
	{
		// Begin formats with this value, so Initialize must run before any Begin; string.Format
		// throws on a null format.
		this.messageFormat = TextManager.Instance.Get("UPDATE_MAX_DAMAGE_MESSAGE_FORMAT");
		Record.Instance.AddListener("update_max_damage", OnUpdateMaxDamage);
	}

	private void OnDestroy()
	{
		// Record outlives this object, so its listener comes off with it.
		Record.Instance.RemoveListener("update_max_damage", OnUpdateMaxDamage);
	}

	private void OnUpdateMaxDamage(IEvent e)
	{
		if (Boss.Instance.IsDead()) {
			return;
		}

		this.Begin();
	}

	public void SetBossImage(int bossId)
	{
		// Removes the previous cut-in model first, so at most one stays under the mask. If the
		// prefab is missing, the old model is already gone and none remains.
		if (this.cutinBoss != null) {
			GameObject.Destroy(this.cutinBoss);
		}
		
		GameObject prefab = PrefabManager.Instance.GetCutinBoss(bossId);
		if (prefab == null) {
			Debug.LogError("ボスのプレハブが存在しません bossId=" + bossId);
			return;
		}

		this.cutinBoss = GameObject.Instantiate(prefab);
		// Passing false keeps the prefab's local position and scale relative to the mask rather
		// than its world placement.
		this.cutinBoss.transform.SetParent(this.cutinMask.transform, false);
	}
	
	public override void Begin()
	{
		// Repeat triggers during a cut-in are ignored, so a rapid series of new records shows one
		// cut-in.
		if (playing) {
			return;
		}
		playing = true;

		decimal maxDamge = Record.Instance.MaxDamage;
		// GameStringUtil.ShortValue shortens the decimal maximum, with 2 passed as its second
		// argument, before it fills the localized format.
		message.text = string.Format(messageFormat, GameStringUtil.ShortValue(maxDamge, 2));

		this.animator.gameObject.SetActive(true);

		Invoke("Complete", AnimatorUtil.Play(this.animator, "BossCutin@Play"));
	}

	protected override void Complete()
	{
		playing = false;
		this.animator.gameObject.SetActive(false);

		base.Complete();
	}

	/// <summary>
	/// Aborts a running cut-in: it cancels the pending Complete and hides it without calling
	/// base.Complete.
	/// </summary>
	public void End()
	{
		this.CancelInvoke();
		this.playing = false;
		this.animator.gameObject.SetActive(false);
	}
}
