using Generic.Events;

/// <summary>
/// Purchase outcome events; ProductId is an empty string unless the caller passes one.
/// </summary>
public class PurchaseEvent : Event
{
    public const string INITIALIZED = "initialized";
    /// <summary>
    /// The spelling "faild" is part of the string value, so match on the constant rather than a
    /// typed literal.
    /// </summary>
    public const string INITIALIZE_FAILD = "initialize_faild";
    public const string SUCCESS = "success";
    public const string CANCEL = "cancel";
    public const string FAILD = "faild";
    public const string RESTORED = "restored";
    public const string RESTORE_FAILD = "restore_faild";
    private string productId;

    public PurchaseEvent(string type, string productId = "") : base(type)
    {
        this.productId = productId;
    }

    public string ProductId {
        get { return productId; }
    }
}
