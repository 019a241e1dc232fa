/*
 * Scrolls two background sprites upward at 600 units per second. Each one wraps from y ≥ 1760 back
 * to y = -1135, a 2895-unit cycle, so the pair forms an endless vertical loop.
 */
using UnityEngine;

public class FeverBackground : MonoBehaviour
{
	private const float OFFSET = -1440;

	[SerializeField] private SpriteRenderer			image1;
	[SerializeField] private SpriteRenderer			image2;

	private float speed = 600f;

	void Update ()
	{
		this.image1.transform.position += Vector3.up * speed * Time.deltaTime;
		if (this.image1.transform.position.y >= 1760) {
			this.image1.transform.position = new Vector3(0, -1135, 0);
		}

		this.image2.transform.position += Vector3.up * speed * Time.deltaTime;
		if (this.image2.transform.position.y >= 1760) {
			this.image2.transform.position = new Vector3(0, -1135, 0);
		}
	}
}
