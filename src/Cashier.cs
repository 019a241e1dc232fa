using Game.Data;

/// <summary>
/// Lazy singleton for money and the income level; Initialize must run before any other member is
/// used.
/// </summary>
public class Cashier : Generic.Events.EventDispatcher, IInitialize
{
    private static Cashier instance;
    private UserCashierData data;
	private long income = 0;
	private long before = 0;
	private long difference = 0;

    public Cashier()
    {
    }

    public long Money
    {
        get { return data.money; }
    }

	public long Income
	{
		get { return income; }
	}

    public int IncomeLevel
    {
        get { return data.level; }
    }

	public long Before
	{
		get { return before; }
	}

	public long Difference
	{
		get { return difference; }
	}
        
	public static Cashier Instance {
		get { 
			if(instance == null) {
				instance = new Cashier();
			}
			return instance; 
		}
	}

	public override void Initialize()
	{
        data = SaveDataManager.Instance.Load<UserCashierData>();

		// A level of 0 means no save yet, so it starts at level 1 and is persisted immediately.
		if(data.level == 0)
        {
            data.level = 1;
            data.Save();
            GameAnalytics.IncomeLevel(1);
        }

        UpdateIncome();
	}

    public void UpdateIncome()
    {
		MasterCashierLevel master = MasterDataManager.Instance.Get<MasterCashierLevel>();
		MasterCashierLevelDto dto = master.Get(data.level);
        income = dto.income;
    }

    public void Save()
    {
        data.Save();
    }

    public void AddMoney(long value, bool dispatchEvent = true)
    {
        //無限にしません
        if(data.money >= 999999999999999999) { return; }
        before = data.money;
        data.money += value;
        //99京9999兆9999億9999万9999までしか保有できない
        if (data.money > 999999999999999999)
        {
            data.money = 999999999999999999;
        }
        // Difference is the amount actually added after capping, and can be less than value.
        difference = data.money - before;
        if (dispatchEvent)
        {
            DispatchEvent(new CashierEvent(CashierEvent.UPDATE));
        }
    }

    public void ReduceMoney(long value)
    {
        before = data.money;
        // Never goes below zero; Difference is then minus the old balance.
        if (data.money < value)
        {
            data.money = 0;
        }
        else
        {
            data.money -= value;
        }
        difference = data.money - before;
        DispatchEvent(new CashierEvent(CashierEvent.UPDATE));
    }

	public bool IsIncomeLevelMax()
	{
		return IncomeLevel >= 999;
	}

	public void AddIncomeLevel(int value) 
	{
        data.level += value;
		if(data.level > 999)
		{
			data.level = 999;
		}
        GameAnalytics.IncomeLevel(data.level);
		UpdateIncome ();
	}

	/// <summary>
	/// Reads master.GetFromLevel, while UpdateIncome reads master.Get on the same table.
	/// </summary>
	public long GetIncomeLevelUpCost(int level)
	{
		MasterCashierLevel master = MasterDataManager.Instance.Get<MasterCashierLevel>();
		MasterCashierLevelDto dto = master.GetFromLevel(level);
		return dto.cost;
	}
}
