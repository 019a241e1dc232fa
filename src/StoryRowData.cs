using UnityEngine;


/// <summary>
/// ストーリー行データ
/// </summary>
public class StoryRowData : StoryDataEntity.Param
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	/// <param name="value"></param>
	/// <returns></returns>
	public StoryRowData(StoryDataEntity.Param value)
	{
		// Copies the member values of the source row into this instance.
		ObjectUtil.CopyMemberVariable(this, value);
	}
}
