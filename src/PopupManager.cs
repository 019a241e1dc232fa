/*
 * Instantiates popup prefabs by name under a shared parent, and is found in the scene on first
 * use, with the cached instance cleared on destroy.
 */
using System.Linq;
using UnityEngine;

public class PopupManager : MonoBehaviour {

	private static PopupManager instance;

	[SerializeField]
	private GameObject[] popupPrefabs;

	[SerializeField]
	private GameObject popupParent;

	public static PopupManager Instance {
		get {
			if(instance == null) {
				instance = GameObject.FindObjectOfType(typeof(PopupManager)) as PopupManager;
			}
			return instance;
		}
	}

	private void OnDestroy() {
		instance = null;
	}

	public GameObject Create(string name) {
		// プレハブを検索
		GameObject prefab = this.popupPrefabs.Where(g => g.name == name).LastOrDefault();
		if(prefab == null) {
			Debug.LogError("プレハブが設定されていない name:" + name);
			return null;
		}

		// 生成
		var popup = Instantiate(prefab);
		RectTransform rectTransform = popup.GetComponent<RectTransform>();
		rectTransform.SetParent(this.popupParent.transform, false);
		return popup;
	}
}
