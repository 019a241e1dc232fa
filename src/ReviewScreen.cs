/*
 * Review prompt screen. Show does nothing once the user has received the review-complete reward;
 * otherwise it ends the max-damage and collection-item effects and then appears. Yes runs the
 * review and hides, and No only hides.
 */
using UnityEngine;

public class ReviewScreen : BaseScreen {
	[SerializeField] TextInitializer textInitializer;

	public ReviewScreen() {
	}

	public override void Initialize() {
		textInitializer.Initialize();
	}

	public void OnClickYesButton() {
		Review.Instance.Execute();

		Hide();
	}

	public void OnClickNoButton() {
		Hide();
	}

	public override void Show() {
		if (User.Instance.IsRecevedReviewComplete()) {
			return;
		}

		var updateMaxDamgeEffect = HomeSceneScreenManager.Instance.GetEffect<UpdateMaxDamgeEffect>();
		updateMaxDamgeEffect.End();

		var collectionItemGetEffect = HomeSceneScreenManager.Instance.GetEffect<CollectionItemGetEffect>();
		collectionItemGetEffect.End();

		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

}
