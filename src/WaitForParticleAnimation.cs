/*
 * Used in a coroutine, this waits while the particle system is alive, meaning it is still emitting
 * or still has live particles.
 */
using UnityEngine;

/// <summary>
/// パーティクルエフェクト終了待ち
/// </summary>
public class WaitForParticleAnimation : CustomYieldInstruction
{
	private ParticleSystem _particleSystem;

	public WaitForParticleAnimation(ParticleSystem particleSystem)
	{
		_particleSystem = particleSystem;
	}

	public override bool keepWaiting
	{
		get
		{
			if(!_particleSystem.IsAlive())
			{
				return false;
			}

			return true;
		}
	}
}
