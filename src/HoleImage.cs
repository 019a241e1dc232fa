/*
 * Swaps the displayed sprite for the clear-filter image matching an id.
 */
using System.Collections.Generic;
using System.Linq;
using Game.Data;
using UnityEngine;
using UnityEngine.UI;

public class HoleImage : MonoBehaviour {

	[SerializeField] private	SpriteRenderer					image;
	[SerializeField] private	List<Sprite>					images;
	public 						SpriteRenderer					Image { get { return this.image; } }

	public void SetImage(int id)
	{
		// An id of 7 gives "ClearFilter007". LastOrDefault picks the last match if names repeat,
		// and yields null, leaving no sprite, if none match.
		var name = string.Format("ClearFilter{0:D3}", id);
		image.sprite = this.images.Where(s => s.name == name).LastOrDefault();
	}
}
