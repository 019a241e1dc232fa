/// <summary>
/// エフェクトインターフェース
/// </summary>
public interface IEffect
{
}
