/// <summary>
/// ユーザーステータス
/// </summary>
public enum UserStatus
{
	Story = 1,
	Stage = 2,
	Endress = 3
}
