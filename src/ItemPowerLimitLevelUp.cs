/*
 * Item that adds one power level, saves it, and reports level-up.
 */
using UnityEngine;

public class ItemPowerLimitLevelUp : BaseItem
{
	public override void Use ()
	{
		Finisher.Instance.AddPowerLevel (1);
		Finisher.Instance.Save ();
	}

	public override bool IsLevelUp ()
	{
		return true;
	}
}
