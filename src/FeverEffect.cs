using UnityEngine;


/// <summary>
/// フィーバーエフェクト
/// </summary>
public class FeverEffect : BaseEffect
{
	/// <summary>キラキラ </summary>
	[SerializeField]
	private ParticleSystem glitter;

	/// <summary>背景 </summary>
	[SerializeField]
	private FieldBackground fieldBackground;

	/// <summary>
	/// 再生する
	/// </summary>
	public override void Begin()
	{
		glitter.Play();
		this.fieldBackground.ShowFever();
	}

	/// <summary>
	/// 停止する
	/// </summary>
	public void Stop()
	{
		// Stops the glitter and removes the fever background that Begin showed.
		glitter.Stop();
		this.fieldBackground.HideFever();
	}
}
