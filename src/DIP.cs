using UnityEngine;

/// <summary>
/// 画面解像度に左右されない論理単位
/// </summary>
public class DIP
{
	private Vector2 screenSize;
	private float density;

	public DIP()
	{
		Debug.Log("Screen.dpi:" + Screen.dpi);
		// Uses 160 dpi as the baseline, e.g. 320 dpi gives density 2, so 1080 px becomes 540 dp; an
		// unknown dpi (0) is taken as the baseline.
		this.density = Screen.dpi > 0 ? Screen.dpi/160.0f : 1.0f;
		this.screenSize = new Vector2 ( Screen.width/density, Screen.height/density );
	}

	/// <summary>
	/// デバイス解像度
	/// </summary>
	public float Density
	{
		get 
		{
			return this.density;
		}
	}

	/// <summary>
	/// 論理単位での画面サイズ
	/// </summary>
	public Vector2 ScreenSize
	{
		get 
		{
			return this.screenSize;
		}
	}

	/// <summary>
	/// 引数はピクセルで渡す必要があります
	/// </summary>
	public Vector2 ToDPPosition( float x , float y)
	{
		// Pixels divided by density give dp.
		return new Vector2( x, y ) / this.density;
	}

	/// <summary>
	/// 引数はピクセルで渡す必要があります
	/// </summary>
	public Vector2 ToDPPosition( Vector2 px )
	{
		return px / this.density;
	}
}
