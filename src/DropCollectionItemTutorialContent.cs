using UnityEngine;
using Game.Data;

/// <summary>
/// Step with no behaviour of its own beyond showing and hiding.
/// </summary>
public class DropCollectionItemTutorialContent : BaseTutorialContent {

	public override void Show() {
		base.Show();
	}
}
