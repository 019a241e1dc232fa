/*
 * Hosts the tutorial overlay. Tutorial's start event shows it and starts the process, complete
 * hides it, and its buttons pass prev, next and close on to Tutorial. Tutorial steps reach the
 * contents through GetContent and set buttons and message by id and text key.
 */
using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public class TutorialScreen : BaseScreen {

	public const int BUTTON_PREV = 1;
	public const int BUTTON_NEXT = 2;
	public const int BUTTON_CLOSE = 3;

	// チュートリアル ボタン ===============================
	[SerializeField]
	TextButton prevButton;

	[SerializeField]
	TextButton nextButton;

	[SerializeField]
	TextButton closeButton;

	// チュートリアル メッセージ ===============================
	[SerializeField]
	UnityEngine.UI.Text message;

	[SerializeField]
	List<BaseTutorialContent> contents;

	Dictionary<int, TextButton> buttons;


	/// <summary>
	/// Must run before ShowButton or HideButton, which index this map; all contents start inactive.
	/// </summary>
	public override void Initialize () {

		buttons = new Dictionary<int, TextButton>();
		buttons[BUTTON_PREV] = prevButton;
		buttons[BUTTON_NEXT] = nextButton;
		buttons[BUTTON_CLOSE] = closeButton;

		foreach (var b in buttons) {
			b.Value.Initialize();
		}
			
		foreach (var c in contents) {
			c.gameObject.SetActive(false);
		}

		Tutorial.Instance.AddListener("start", OnStart);
		Tutorial.Instance.AddListener("complete", OnComplete);
	}

	private void OnDestroy() {
		// Tutorial outlives this object, so its listeners come off with it.
		Tutorial.Instance.RemoveListener("start", OnStart);
		Tutorial.Instance.RemoveListener("complete", OnComplete);
	}

	void OnStart(Generic.Events.IEvent e) {
		// Show runs before StartProcess, so the screen is already active when the process starts.
		Show();
		Tutorial.Instance.StartProcess();
	}

	void OnComplete(Generic.Events.IEvent e) {
		Hide();
	}

	public override void Show () {
		gameObject.SetActive(true);
	}

	public void Hide() {
		gameObject.SetActive(false);
	}

	public T GetContent<T>() where T : BaseTutorialContent {
		// Returns the first content of type T or a subclass of it, or null when none matches.
		return contents.Where(c => c is T).FirstOrDefault() as T;
	}

	/// <summary>
	/// Only ids 1 to 3 are mapped; any other id makes the dictionary indexer throw
	/// KeyNotFoundException.
	/// </summary>
	public void ShowButton(int id) {
		buttons[id].Show();
	}

	public void HideButton(int id) {
		buttons[id].Hide();
	}

	public void SetMessage(string textKey) {
		message.text = TextManager.Instance.Get(textKey);
	}

	public void OnClickPrevButton() {
		Tutorial.Instance.Prev();
	}

	public void OnClickNextButton() {
		Tutorial.Instance.Next();
	}

	public void OnClickCloseButton() {
		Tutorial.Instance.Complete();
	}
}
