public class ItemFever : BaseItem
{
    public ItemFever()
    {
    }

    public override void Use()
    {
        // Moves straight to Ready without any waiting time.
        Fever.Instance.Ready();
        Fever.Instance.Save();
    }

    public override bool IsFever()
    {
        return true;
    }
}
