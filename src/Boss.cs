using Generic.Events;
using Game.Data;
using System.Linq;

/// <summary>
/// Lazy singleton for the current boss. Hit points are decimals, saved as whole-number strings.
/// </summary>
public class Boss : EventDispatcher, IInitialize
{
    private enum BossStatus
    {
        None = 0,
        Initialize,
        Live,
        Dead,
    }

    private static Boss instance;
    private BossStatus status;
    private UserBossData data;

	private decimal damageBeforeHitpoint;
	private decimal hitpiont;
	private decimal maxHitpoint;
	private string name;

    public Boss()
    {
    }

	public decimal DamageBeforeHitpoint
	{
		get { return damageBeforeHitpoint; }
	}

	public decimal Hitpoint
	{
        get { return hitpiont; }
        set { hitpiont = value; }
	}

	public decimal MaxHitpoint
	{
		get { return maxHitpoint; }
	}

    public string Name
    {
        get { return name; }
    }

    public int Level
    {
        get { return data.level; }
        set { data.level = value; }
    }

    public int BossId
    {
        get { return data.id; }
    }

    public static Boss Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Boss();
            }
            return instance;
        }
    }

    public override void Initialize()
    {
        status = BossStatus.Initialize;
        data = SaveDataManager.Instance.Load<UserBossData>();

        if (data.id != 0) {
            name = GetBossName();
        }
		// The saved strings must parse, or decimal.Parse throws during initialization.
		hitpiont = decimal.Parse(data.hitpiont);
		maxHitpoint = decimal.Parse(data.maxHitpoint);
        // A saved hit point value of 0 or below restores the boss as already dead.
        status = (hitpiont <= 0) ? BossStatus.Dead : BossStatus.Live;
    }

	private string GetBossName()
	{
		MasterBoss master = MasterDataManager.Instance.Get<MasterBoss>();
		MasterBossDto dto = master.Get(data.id);
		return TextManager.Instance.Get(dto.nameKey);
	}

	public void UpdateData(int bossId, int level, decimal maxHitpoint)
	{
		data.id = bossId;
		data.level = level;
        // DamageBeforeHitpoint is reset as well, so the first hit is measured from full health.
        damageBeforeHitpoint = hitpiont = maxHitpoint;
		this.maxHitpoint = maxHitpoint;
        status = BossStatus.Live;
		name = GetBossName();
	}

	public void Save()
	{
		data.maxHitpoint = maxHitpoint.ToString("F0");
		data.hitpiont = hitpiont.ToString("F0");
		data.Save();
	}

    public UserEndressBossData GetEndressBossData(int bossId)
    {
        UserEndressBossData endressBossData = data.endressBossData.Where(i => i.id == bossId).FirstOrDefault();
        if (endressBossData == null)
        {
            endressBossData = new UserEndressBossData(bossId);
            data.endressBossData.Add(endressBossData);
        }
        return endressBossData;
    }

    public void Damage(decimal value)
    {
        if (IsDead())
        {
            return;
        }

		// Keeps the pre-hit value so listeners can animate from it.
		damageBeforeHitpoint = hitpiont;
        hitpiont -= value;
        if (hitpiont < 0)
        {
            hitpiont = 0;
        }
        DispatchEvent(new BossEvent(BossEvent.UPDATE_HITPONT));

        if (hitpiont <= 0)
        {
            Die();
        }
        // The recorded damage is the requested value, which is not reduced by overkill and is
        // truncated to long.
        Record.Instance.SetMaxDamage((long)value);
		Save();
    }

    /// <summary>
    /// The status guard makes completion run only once per live boss.
    /// </summary>
    private void Die()
    {
        if (status != BossStatus.Live)
        {
            return;
        }

        status = BossStatus.Dead;
        if(Stage.Instance.IsEndress())
        {
            UserEndressBossData endressBossData = GetEndressBossData(BossId);
            // Stores the next endless level, capped at 999.
            endressBossData.level = data.level + 1;
            if(endressBossData.level > 999) { endressBossData.level = 999; }
        }
        Save();
        Stage.Instance.Complete();
    }

    public bool IsDead()
    {
        return status == BossStatus.Dead;
    }
}
