/// <summary>
/// Base class for usable items; the flags tell callers which kind of effect Use applies.
/// </summary>
public abstract class BaseItem
{
    public BaseItem()
    {
    }

    public virtual bool IsFever()
    {
        return false;
    }

    public virtual bool IsLevelUp()
    {
        return false;
    }

    public abstract void Use();
}
