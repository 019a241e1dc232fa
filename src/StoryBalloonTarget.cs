/// <summary>
/// 吹き出しの対象
/// </summary>
public enum StoryBalloonTarget
{
	Hero = 1,
	Partner = 2,
	Boss = 3,
	Thirteen = 4
}
