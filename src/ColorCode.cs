/// <summary>
/// テキストカラーコード定義
/// </summary>
public class ColorCode
{
	/// <summary>
	/// Each value packs 8-bit red, green and blue as 0xRRGGBB, with no alpha byte.
	/// </summary>
	public const int Pink = 0xFFC0CB;
	public const int DeepPink = 0xFF1493;
	public const int LawnGreen = 0x7CFC00;
	public const int TextDefault = 0x323232;
	public const int LightGrey = 0xD3D3D3;
	public const int DimGray = 0x696969;
}
