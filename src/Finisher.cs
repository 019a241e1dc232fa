using Game.Data;
using UnityEngine;
using Generic.Events;

/// <summary>
/// Lazy singleton for the finisher: charge, attack and the damage applied to the boss.
/// </summary>
public class Finisher : EventDispatcher, IInitialize
{
    public enum FinisherStatus
    {
        Idle = 0,
        Fire,
    }

	public enum FinisherChargeStatus
	{
		Empty = 0,
		Small,
		Middle,
		Full,
	}

	private static Finisher instance;
    private UserFinisherData data;
	private decimal attack;
	private decimal damageValue;
    private int powerLimit;
    private int useValue;
    private FinisherStatus status;

    public Finisher()
    {
    }

	public decimal DamageValue
	{
		get { return damageValue; }
	}

	public decimal Attack
	{
		get { return attack; }
	}

    public int AttackLevel
    {
        get { return data.attackLevel; }
    }

    public int PowerLimit
    {
        get { return powerLimit; }
    }

    public int PowerLevel
    {
        get { return data.powerLevel; }
    }

    public int PowerValue
    {
        get { return data.powerValue; }
    }

    public int UseValue
    {
        get { return useValue; }
    }

	public static Finisher Instance {
		get { 
            if(instance == null) {
                instance = new Finisher();
            }
            return instance; 
		}
	}

	public override void Initialize()
	{
        status = FinisherStatus.Idle;
        data = SaveDataManager.Instance.Load<UserFinisherData>();
        data.Initialize();
        if (data.attackLevel == 0)
        {
            data.attackLevel = 1;
            GameAnalytics.AttackLevel(1);
        }
        if(data.powerLevel == 0)
        {
            data.powerLevel = 1;
            GameAnalytics.PowerLimitLevel(1);
        }
        UpdateAttack();
        UpdatePowerLimit();
	}

	public void Save()
	{
		data.Save();
	}

    public void UpdateAttack()
    {
        MasterFinisherAttackLevel master = MasterDataManager.Instance.Get<MasterFinisherAttackLevel>();
        MasterFinisherAttackLevelDto dto = master.GetFromLevel(data.attackLevel);
        attack = dto.attack;
        // Collectible attack is added to the level attack, so UpdateAttack must run again after
        // collectibles change.
        attack += User.Instance.GetSumCollectionItemAttack();
	}

    public void UpdatePowerLimit()
    {
		MasterFinisherPowerLevel master = MasterDataManager.Instance.Get<MasterFinisherPowerLevel>();
		MasterFinisherPowerLevelDto dto = master.Get(data.powerLevel);
        powerLimit = dto.powerLimit;

        Debug.Log("UpdatePowerLimit powerLimit=" + powerLimit);
	}

	public void Shoot()
	{
        Debug.Log("Finisher.Shoot()");
        // The finisher cannot be used until tutorial 3 is complete.
        if(!Tutorial.Instance.IsComplete(3))
        {
            return;
        }
		if(data.powerValue <= 0)
		{
			return;
		}
        if(status == FinisherStatus.Fire)
        {
            return;
        }
        status = FinisherStatus.Fire;
        // The charge is moved into useValue so Hit still has it after the gauge resets.
        useValue = data.powerValue;


        data.powerValue = 0;
        DispatchEvent(new FinisherEvent(FinisherEvent.SHOOT));
	}

    public void Hit()
    {
        Debug.Log("Finisher.Hit()");
		damageValue = CalculateDamageValue();
		Debug.Log("damageValue:" + damageValue);
        Boss.Instance.Damage(damageValue);
        useValue = 0;
        data.Save();
        DispatchEvent(new FinisherEvent(FinisherEvent.HIT));
    }

    /// <summary>
    /// Complete returns the status to Idle; until then further shots are refused.
    /// </summary>
    public void Complete()
    {
        status = FinisherStatus.Idle;
    }

    public void AddPower(int value)
    {
		if(IsPowerMax())
		{
            return;
		}

		data.powerValue += value;
        // Charge is clamped to powerLimit; a later drop in powerLimit does not lower the stored
        // charge.
        if(data.powerValue > powerLimit)
        {
            data.powerValue = powerLimit;
        }
        if (IsPowerMax ()) {
			DispatchEvent(new FinisherEvent(FinisherEvent.FULL_CHARGE));
		}
    }

    public bool IsPowerMax()
    {
        return data.powerValue >= powerLimit;
    }

    public bool IsUsePowerMax()
    {
        return useValue >= powerLimit;
    }

	private decimal CalculateDamageValue()
	{
		// Damage = attack * charge * (1 + 0.002 * power level). For example, attack 10, charge 30
		// and level 5 gives 10*30*1.01 = 303.
		decimal result = attack * useValue * (decimal)(1d + (0.002 * data.powerLevel));
		return result;
	}

	public bool IsAttackLevelMax()
	{
		return AttackLevel >= 999;
	}

	public bool IsPowerLimitLevelMax()
	{
		return PowerLevel >= 999;
	}

	public void AddAttackLevel(int value) 
    {
        data.attackLevel += value;
		if(data.attackLevel > 999)
		{
			data.attackLevel = 999;
		}
        GameAnalytics.AttackLevel(data.attackLevel);
        UpdateAttack ();
	}

    public void AddPowerLevel(int value) 
    {
        data.powerLevel += value;
		if(data.powerLevel > 999)
		{
			data.powerLevel = 999;
		}
        GameAnalytics.PowerLimitLevel(data.powerLevel);
        UpdatePowerLimit ();
	}

	public FinisherChargeStatus GetChageStatus()
	{
		// With powerLimit 0 this gives NaN or Infinity, and NaN falls through to Empty.
		float powerRate = (float)data.powerValue / (float)powerLimit;

		if (powerRate >= 1f) {
			return FinisherChargeStatus.Full;
		}
		if (powerRate >= 0.5f) {
			return FinisherChargeStatus.Middle;
		}
		if (powerRate > 0f) {
            return FinisherChargeStatus.Small;
		}
		return FinisherChargeStatus.Empty;
	}

	public FinisherChargeStatus GetUserPowerStatus()
	{
		float powerRate = (float)useValue / (float)powerLimit;

		if (powerRate >= 1f) {
			return FinisherChargeStatus.Full;
		}
		if (powerRate >= 0.5f) {
			return FinisherChargeStatus.Middle;
		}
		if (powerRate > 0f) {
            return FinisherChargeStatus.Small;
		}
		return FinisherChargeStatus.Empty;
	}

    public long GetAttackLevelUpCost(int level)
    {
		MasterFinisherAttackLevel master = MasterDataManager.Instance.Get<MasterFinisherAttackLevel>();
        MasterFinisherAttackLevelDto dto = master.GetFromLevel(level);
        return dto.cost;
    }

	public long GetPowerLimitLevelUpCost(int level)
    {
		MasterFinisherPowerLevel master = MasterDataManager.Instance.Get<MasterFinisherPowerLevel>();
        MasterFinisherPowerLevelDto dto = master.GetFromLevel(level);
        return dto.cost;
    }
}
