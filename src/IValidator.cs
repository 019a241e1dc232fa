/// <summary>
/// 検証インターフェース
/// </summary>
public interface IValidator
{
	/// <summary>
	/// 検証処理
	/// </summary>
	void Validate();
}
