/*
 * Tutorial content that highlights the field partner and shows a hand cursor. Show puts the
 * partner on its tutorial layer and activates the cursor, Clear undoes both, and the other methods
 * switch each one on its own.
 */
using UnityEngine;
using Game.Data;

public class FeverTutorialContent : BaseTutorialContent {

	[SerializeField]
	FieldPartner fieldPartner;

	[SerializeField]
	FeverTutorialHandCursor handCursor;


	public override void Show() {
		base.Show();

		fieldPartner.SetTutorialLayer();
		handCursor.gameObject.SetActive(true);
	}

	public void Clear() {
		
		handCursor.gameObject.SetActive(false);
		fieldPartner.SetNomalLayer();
	}

	public void ShowHandCursor() {
		handCursor.gameObject.SetActive(true);
	}

	public void HideHandCursor() {
		handCursor.gameObject.SetActive(false);
	}

	public void ShowPartner() {
		fieldPartner.SetTutorialLayer();
	}

	public void HidePartner() {
		fieldPartner.SetNomalLayer();
	}
}
