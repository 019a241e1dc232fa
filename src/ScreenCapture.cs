using System.Collections;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Camera component that captures the screen into a texture.
/// </summary>
public class ScreenCapture : MonoBehaviour
{
	private Texture2D texture;

	/// <summary>
	/// 撮影した画像
	/// </summary>
	public Texture2D Texture
	{
		get { return texture; }
	}

	/// <summary>
	/// 撮影する
	/// </summary>
	public void Take(UnityAction onComplete)
	{
		StartCoroutine(Capture(onComplete));
	}

	/// <summary>
	/// Reads the screen once the frame is drawn.
	/// </summary>
	IEnumerator Capture(UnityAction onComplete)
	{
		yield return new WaitForEndOfFrame();
		texture = new Texture2D(Screen.width, Screen.height);
		texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		texture.Apply();
		onComplete();
	}

	/// <summary>
	/// 破棄
	/// </summary>
	public void Destroy()
	{
		Destroy(this);
	}
}
