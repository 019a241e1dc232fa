public class ItemFeverTimeLevelUp : BaseItem
{
    public ItemFeverTimeLevelUp()
    {
    }

    public override void Use()
    {
        // Each use adds one fever time level, capped at 999.
        Fever.Instance.AddFeverTimeLevel(1);
        Fever.Instance.Save();
    }

    public override bool IsLevelUp()
    {
        return true;
    }
}
