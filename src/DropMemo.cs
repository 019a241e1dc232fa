/*
 * Animates a memo drop. Begin doubles the memo's scale and waits 0.3 s before playing the Drop
 * animation. When that animation ends, the memo shrinks to normal size while flying to (-40,
 * -452). It then fades out, the footer shows upAttackValue at the memo's final position, and the
 * collection item cut-in plays. upAttackValue must be set before the flight ends.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// メモ落下
/// </summary>
public class DropMemo : BaseEffect
{
	/// <summary>アニメーター </summary>
	[SerializeField]
	private Animator animator;

	/// <summary>スプライトレンダラー </summary>
	[SerializeField]
	private SpriteRenderer spriteRenderer;

	/// <summary>増加した値 </summary>
	private long upValue = 0L;

	/// <summary>増加したボス攻撃力 </summary>
	public long upAttackValue = 0L;
	
	/// <summary>
	/// 増加量
	/// </summary>
	public long UpValue
	{
		get
		{
			return this.upValue;
		}
		set
		{
			this.upValue = value;
		}
	}

	/// <summary>
	/// 再生する
	/// </summary>
	public override void Begin()
	{
		this.transform.localScale = Vector3.one * 2f;
		this.Invoke("WaitStart", 0.3f);
	}

	private void WaitStart()
	{
		this.animator.Play("Drop");
		// OnCompleteDrop is invoked by name after the Drop animation's length, so it must keep
		// this name.
		this.Invoke("OnCompleteDrop", AnimatorUtil.Play(this.animator, "Drop"));
	}

	/// <summary>
	/// 落下完了時
	/// </summary>
	public void OnCompleteDrop()
	{
		this.transform.DOScale(1f, 1f)
			.SetDelay(0.3f);
		// The scale and move tweens share the same 0.3 s delay and 1 s duration, so they finish
		// together.
		this.transform.DOLocalMove(new Vector3(-40f, -452f), 1f).SetDelay(0.3f)
			.SetEase(Ease.InOutQuad)
			.OnComplete(() =>
			{
				this.Hide();
				// transform.position is read once the move has finished, so the footer text
				// appears where the memo landed.
				HomeSceneScreenManager.Instance.Footer.ShowUpAttackValue(this.upAttackValue, this.transform.position);
				HomeSceneScreenManager.Instance.GetEffect<CollectionItemGetEffect>().Play();
			});
	}

	/// <summary>
	/// 非表示にする
	/// </summary>
	public void Hide()
	{
		this.animator.Stop();
		this.spriteRenderer.DOFade(0f, 0.8f);
	}
}
