/// <summary>
/// Readies fever and adds three income levels, saving each; reports itself as both fever and
/// level-up.
/// </summary>
public class ItemIncomeLevel3UpAndFever : BaseItem
{
	public override void Use ()
	{
		Fever.Instance.Ready ();
		Fever.Instance.Save ();
		Cashier.Instance.AddIncomeLevel (3);
		Cashier.Instance.Save ();
	}

	public override bool IsFever ()
	{
		return true;
	}

	public override bool IsLevelUp ()
	{
		return true;
	}
}
