/// <summary>
/// 初期化インターフェース
/// </summary>
public interface IInitialize
{
	/// <summary>
	/// 初期化
	/// </summary>
	void Initialize();
}
