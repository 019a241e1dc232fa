/*
 * Tutorial content that moves the shop button into the tutorial screen, enables it and listens for
 * a click. Show records where the button started before moving it; Clear removes the listener and
 * puts the button back.
 */
using UnityEngine;
using UnityEngine.Events;
using Game.Data;

public class ShopTutorialContent : BaseTutorialContent {

	[SerializeField]
	ImageButton shopButton;
	TutorialDisplayObject tutorialShopButton;


	public override void Show() {

		base.Show();

		tutorialShopButton = new TutorialDisplayObject(shopButton.transform);

		shopButton.Disabled = false;

		ShowShopButton();
	}

	public void ShowShopButton() {

		var screen = HomeSceneScreenManager.Instance.GetScreen<TutorialScreen>();
		shopButton.transform.SetParent(screen.transform);
		shopButton.AddClickListener(OnClickShopButton);
	}

	public void HideShopButton() {
		tutorialShopButton.ReturnParent();
	}

	/// <summary>
	/// The handler removes itself, so it runs only on the first click after it is added.
	/// </summary>
	void OnClickShopButton() {
		shopButton.RemoveClickListener(OnClickShopButton);
	}

	public void Clear() {

		shopButton.RemoveClickListener(OnClickShopButton);

		HideShopButton();
	}
}
