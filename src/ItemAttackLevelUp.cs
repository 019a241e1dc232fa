public class ItemAttackLevelUp : BaseItem
{
    public ItemAttackLevelUp()
    {
    }

    public override void Use()
    {
        // Each use adds one attack level and saves.
        Finisher.Instance.AddAttackLevel(1);
		Finisher.Instance.Save();
    }

    public override bool IsLevelUp()
    {
        return true;
    }
}
