/*
 * Shows the finisher damage as a short number. The number grows to twice its size over 0.3 s,
 * shrinks back over 0.1 s, and is then hidden.
 */
using UnityEngine;
using DG.Tweening;


/// <summary>
/// ボスダメージ値エフェクト
/// </summary>
public class BossDamageValueEffect : BaseEffect
{
	/// <summary>ダメージ値 </summary>
	[SerializeField]
	private UnityEngine.UI.Text value;
	
	/// <summary>
	/// 再生する
	/// </summary>
	public override void Begin()
	{
		this.value.text = GameStringUtil.ShortValue(Finisher.Instance.DamageValue, 1, true);
		this.value.gameObject.SetActive(true);

		var sequence = DOTween.Sequence();
		sequence.Append(this.value.rectTransform.DOScale(2f, 0.3f));
		sequence.Append(this.value.rectTransform.DOScale(1f, 0.1f));
		sequence.Play()
			.OnComplete(() =>
			{
				this.value.gameObject.SetActive(false);
			});
	}
}
