/*
 * Read-only wrapper around one CollectionItemData; with the parameterless constructor,
 * CollectionItemData returns null.
 */
using UnityEngine.Events;
using Game.Data;

public class CollectionItemEventData {

	private CollectionItemData collectionItemData;

	public CollectionItemEventData() {}

	public CollectionItemEventData(CollectionItemData collectionItemData) {
		this.collectionItemData = collectionItemData;
	}

	public CollectionItemData CollectionItemData {
		get {
			return collectionItemData;
		}
	}
}
