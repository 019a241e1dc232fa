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
		texture = new Texture2D(Screen.width, Screen.height);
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
