/// <summary>
/// Adds one income level and saves it; reports itself as level-up.
/// </summary>
public class ItemIncomeLevelUp : BaseItem
{
	public override void Use ()
	{
		Cashier.Instance.AddIncomeLevel (1);
		Cashier.Instance.Save ();
	}

	public override bool IsLevelUp ()
	{
		return true;
	}
}
