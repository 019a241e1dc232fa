using UnityEngine;

public class LaserController : MonoBehaviour
{
	public LineRenderer laserLineRenderer;
	public ParticleSystem hitSparkParticleSystem;
	public float laserWidth = 20f;

	private float _laserTextureXScale;
	private float _startLaserTextureXScale;
	private float _laserTextureOffset;
	private float _laserTexOffsetSpeed = 0.5f;

	void Start()
	{
		// Scale per unit of length, read once so later lengths multiply the base and do not
		// compound.
		_startLaserTextureXScale = laserLineRenderer.material.mainTextureScale.x;
	}

	void Update()
	{
		//Keeep texture looking constant by looping offset, and scaling texture along length of line
		laserLineRenderer.material.mainTextureOffset = new Vector2(_laserTextureOffset, 0);
		// The offset keeps decreasing each frame, which scrolls the texture along the beam.
		_laserTextureOffset -= Time.deltaTime * _laserTexOffsetSpeed;

		RaycastHit2D hit;
		int layerMask = LayerMask.GetMask("Enemy");
		// Only the Enemy layer can stop the beam, and only within laserWidth units.
		hit = Physics2D.Raycast(this.transform.position, this.transform.right, laserWidth, layerMask);

		if (hit.collider != null)
		{
			SetLaserEndToTargetLocation(hit);
		}
		else
		{
			SetLaserToDefaultLength();
		}
	}

	void SetLaserEndToTargetLocation(RaycastHit2D hit)
	{
		// Length is measured from the line renderer, not this transform, since position 1 is along
		// its local x.
		float laserLength = Vector2.Distance(hit.point, (Vector2)laserLineRenderer.transform.position);

		//Set line to hit target
		laserLineRenderer.SetPosition(1, new Vector2(laserLength, 0));

		//Keeep texture looking constant by scaling along laser length.
		_laserTextureXScale = _startLaserTextureXScale * laserLength;
		// Texture scale grows with length, e.g. base 0.1 and length 12 give 1.2 repeats.
		laserLineRenderer.material.mainTextureScale = new Vector2(_laserTextureXScale, 1);

		// If hitSparkParticleSystem assigned, move into position and play
		if (hitSparkParticleSystem != null) {

			// Play is only called when idle so the sparks are not restarted on every frame of a
			// hit.
			if (!hitSparkParticleSystem.isPlaying) {
				//If hit didn't previously hit something, start playing 
				hitSparkParticleSystem.Play();
			}

			hitSparkParticleSystem.transform.position = hit.point;
		}
	}

	public void SetLaserToDefaultLength()
	{
		//Set default line length
		laserLineRenderer.SetPosition(1, new Vector2(laserWidth, 0));

		//Keeep texture looking constant by scaling along laser length.
		_laserTextureXScale = _startLaserTextureXScale * laserWidth;
		laserLineRenderer.material.mainTextureScale = new Vector2(_laserTextureXScale, 1);

		// If hitSparkParticleSystem assigned, stop if playing
		if (hitSparkParticleSystem != null) {
			
			if (hitSparkParticleSystem.isPlaying) {
				hitSparkParticleSystem.Stop();
			}

			// Set default position
			hitSparkParticleSystem.transform.position = new Vector2(laserWidth, transform.position.y);
		}
	}
}
