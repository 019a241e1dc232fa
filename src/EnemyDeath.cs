/*
 * Plays a particle effect and stops it one second later.
 */
using UnityEngine;

public class EnemyDeath : MonoBehaviour
{
	[SerializeField] private ParticleSystem particle;

	public void Play()
	{
		particle.Play();
		Invoke("Stop", 1.0f);
	}

	private void Stop()
	{
		particle.Stop();
	}
}
