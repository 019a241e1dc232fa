public class ItemEnemyMaxEntry : BaseItem
{
    public ItemEnemyMaxEntry()
    {
    }

    public override void Use()
    {
        // Enters 45 enemies and saves the stage.
        Stage.Instance.EntryEnemy(45);
        Stage.Instance.Save();
    }
}
