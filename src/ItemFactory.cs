public class ItemFactory
{
    public ItemFactory()
    {
    }

    /// <summary>
    /// Maps item ids 1 to 7 to their item types; any other id returns null, so callers must check.
    /// </summary>
    public static BaseItem Create(int itemId)
    {
        BaseItem item = null;
        if(itemId == 1)
        {
            item = new ItemAttackLevelUp();
        }
        else if(itemId == 2)
        {
            item = new ItemPowerLimitLevelUp();
        }
        else if(itemId == 3)
        {
            item = new ItemIncomeLevelUp();
        }
        else if(itemId == 4)
        {
            item = new ItemFeverTimeLevelUp();
        }
        else if(itemId == 5)
        {
            item = new ItemFever();
        }
        else if(itemId == 6)
        {
            item = new ItemIncomeLevel3UpAndFever();
        }
        else if(itemId == 7)
        {
            item = new ItemEnemyMaxEntry();
        }
        return item;
    }
}
