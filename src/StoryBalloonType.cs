/// <summary>
/// 吹き出しの種類
/// </summary>
public enum StoryBalloonType
{
	Normal = 1,
	Shout = 2
}
