/*
 * Tutorial content that moves the collection item button into the tutorial screen and toggles a
 * hand cursor. Show must run first, because it records where the button started;
 * HideCollectionItemButton and Clear put it back there.
 */
using UnityEngine;
using Game.Data;

public class CollectionItemTutorialContent : BaseTutorialContent {

	[SerializeField]
	Animator handCursor;

	[SerializeField]
	ImageButton collectionItemButton;
	TutorialDisplayObject tutorialCollectionItemButton;


	public override void Show() {
		base.Show();
		tutorialCollectionItemButton = new TutorialDisplayObject(collectionItemButton.transform);
	}

	public void ShowHandCursor() {
		handCursor.gameObject.SetActive(true);
	}

	public void HideHandCursor() {
		handCursor.gameObject.SetActive(false);
	}

	public void ShowCollectionItemButton() {
		var screen = HomeSceneScreenManager.Instance.GetScreen<TutorialScreen>();
		collectionItemButton.transform.SetParent(screen.transform);
		// The moved button stays visible but takes no raycasts until Clear turns them back on.
		collectionItemButton.RaycastTarget = false;
	}

	public void HideCollectionItemButton() {
		tutorialCollectionItemButton.ReturnParent();
	}

	public void Clear() {

		HideCollectionItemButton();
		collectionItemButton.RaycastTarget = true;
	}
}
