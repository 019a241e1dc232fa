using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the boss cut-in prefabs set in the inspector; each is named "CutinBoss" and the boss id in
/// three digits, e.g. "CutinBoss007".
/// </summary>
public class PrefabManager : MonoBehaviour {

	private static PrefabManager instance;

	[SerializeField]
	private List<GameObject> cutinBossPrefabs;

	public static PrefabManager Instance {
		get {
			if(instance == null) {
				instance = GameObject.FindObjectOfType(typeof(PrefabManager)) as PrefabManager;
			}
			return instance;
		}
	}

	private void OnDestroy() {
		instance = null;
	}

	/// <summary>
	/// Returns the boss's cut-in prefab for the caller to instantiate, or null when none is set.
	/// </summary>
	public GameObject GetCutinBoss(int bossId) {
		string name = string.Format("CutinBoss{0:D3}", bossId);
		return this.cutinBossPrefabs.Where(g => g.name == name).LastOrDefault();
	}
}
