/*
 * Marked Serializable so Unity serializes its single int field with its owner.
 */
namespace Game.Data {
	using UnityEngine;

	[System.Serializable]
	public class EnemyData {
		public int type;
	}
}
