/*
 * Scene hub that holds the footer, field, background, screens and effects, initializes the footer,
 * then every screen, then every effect, and finds a screen or effect by type for other code. The
 * instance is found in the scene on first use and cleared on destroy, so a reloaded scene looks it
 * up again.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;

public class HomeSceneScreenManager : BaseScreenManager {

	private static HomeSceneScreenManager instance;

	[SerializeField]
	private Footer footer;

	[SerializeField]
	private Field field;

	[SerializeField]
	private FieldBackground fieldBackground;

	[SerializeField]
	private List<BaseScreen> screens;

	[SerializeField]
	private List<BaseEffect> effects;

	public Footer Footer {
		get {
			return this.footer;
		}
	}

	public Field Field {
		get {
			return this.field;
		}
	}

	public FieldBackground FieldBackground {
		get {
			return this.fieldBackground;
		}
	}

	public static HomeSceneScreenManager Instance {
		get {
			if(instance == null) {
				instance = FindObjectOfType(typeof(HomeSceneScreenManager)) as HomeSceneScreenManager;
			}
			return instance;
		}
	}

	private void OnDestroy() {
		instance = null;
	}

	public void Initialize() {
		this.footer.Initialize();

		foreach(BaseScreen screen in this.screens) {
			screen.Initialize();
		}

		foreach(BaseEffect effect in this.effects) {
			effect.Initialize();
		}
	}

	public T GetScreen<T>() where T : BaseScreen {
		// Returns the first listed screen of type T, or null when none matches.
		BaseScreen screen = this.screens.Where(s => s is T).FirstOrDefault();
		return screen as T;
	}

	public void ShowScreen<T>() where T : BaseScreen {
		// T must be one of the listed screens for this call to succeed.
		BaseScreen screen = this.GetScreen<T>();
		screen.Show();
	}

	public bool IsDisplayed<T>() where T : BaseScreen {
		BaseScreen screen = this.GetScreen<T>();
		return screen.IsDisplayed();
	}

	public T GetEffect<T>() where T : BaseEffect {
		BaseEffect effect = this.effects.Where(e => e is T).FirstOrDefault();
		return effect as T;
	}
}
