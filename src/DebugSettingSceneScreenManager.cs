/*
 * Gives lazy singleton access to the scene's debug-settings screen manager. The instance is cached
 * on first use and cleared when it is destroyed, so a later scene finds its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;


/// <summary>
/// デバッグ設定シーンスクリーンマネージャー
/// </summary>
public class DebugSettingSceneScreenManager : BaseScreenManager
{
	/// <summary>インスタンス </summary>
	private static DebugSettingSceneScreenManager instance = null;

	/// <summary>インスタンスを取得する </summary>
	public static DebugSettingSceneScreenManager Instance
	{
		get
		{
			if(instance == null)
			{
				// If no such object exists, this yields null, and every access repeats the scene
				// search.
				instance = (DebugSettingSceneScreenManager)GameObject.FindObjectOfType(typeof(DebugSettingSceneScreenManager));
			}
			return instance;
		}
	}

	/// <summary>
	/// 破棄時
	/// </summary>
	private void OnDestroy()
	{
		Debug.Log("DebugSettingSceneScreenManager.OnDestroy()");
		instance = null;
	}
}
