using System;
using Game.Data;
using Generic.Events;

/// <summary>
/// Lazy singleton cycling between waiting, ready and started, with its state persisted.
/// </summary>
public class Fever : EventDispatcher, IInitialize
{
    private enum FeverStatus
    {
        Waiting = 0,
        Started = 1,
        Ready = 2
    }

    private static Fever instance;
    private UserFeverData data;
    private int feverTimeLimit;

    public Fever()
    {
    }

    public int RemainingTime
    {
        get { return data.remainingTime; }
        set { data.remainingTime = value; }
    }

	public int WaitingTime
    {
        get { return data.waitingTime; }
        set { data.waitingTime = value; }
    }

    public int FeverTimeLevel
    {
        get { return data.feverTimeLevel; }
    }

    public int FeverTimeLimit
    {
        get { return feverTimeLimit; }
    }

    public DateTime LastFeverTime
    {
        get { return TimeUtil.ToDate(data.lastFeverTime); }
    }

    public static Fever Instance {
        get { 
            if(instance == null) {
                instance = new Fever();
            }
            return instance; 
        }
    }

    public override void Initialize() 
    {
        data = SaveDataManager.Instance.Load<UserFeverData>();
		// A level of 0 means a fresh save, which starts at level 1 with a full fever timer.
		if(data.feverTimeLevel == 0)
        {
            data.feverTimeLevel = 1;
			UpdateFeverTimeLimit();
            data.remainingTime = feverTimeLimit;
            GameAnalytics.FeverTimeLevel(1);
        }
        else
        {
            UpdateFeverTimeLimit();
        }

        // Clamps the remaining time if the master data now gives a shorter limit.
        if(data.remainingTime > feverTimeLimit)
        {
            data.remainingTime = feverTimeLimit;
        }
    }

    private void UpdateFeverTimeLimit()
    {
		MasterFeverLevel master = MasterDataManager.Instance.Get<MasterFeverLevel>();
		MasterFeverLevelDto dto = master.Get(data.feverTimeLevel);
		feverTimeLimit = dto.time;
    }

    /// <summary>
    /// Called once per tick and saves on every call. Nothing counts down while the state is Ready.
    /// </summary>
    public void UpdateTime()
    {
        if (IsReady()) {
            return;
        }

        if (IsStarted()) {
            --data.remainingTime;
            if (data.remainingTime <= 0) {
                End ();
            }
        } else {
            --data.waitingTime;
            if (data.waitingTime <= 0) {
                Ready ();
            }
        }
        Save ();
    }

    public void End()
    {
        data.status = (int)FeverStatus.Waiting;
        // Sets the next wait to 1800 seconds.
        data.waitingTime = 1800; // フィーバー開始まで30分
        Save ();
        DispatchEvent(new FeverEvent(FeverEvent.END));
    }

    public void Ready()
    {
        data.status = (int)FeverStatus.Ready;
        data.Save ();
        Notice.Instance.Create();
        DispatchEvent (new FeverEvent (FeverEvent.READY));
    }

    public void Start()
    {
        // A start only happens from the Ready state.
        if (!IsReady ()) {
            return;
        }

        data.status = (int)FeverStatus.Started;
        data.remainingTime = feverTimeLimit;
        DateTime lastFeverDate = TimeUtil.ToDate (data.lastFeverTime);
        // Today's count increments on the same day (capped at 9999) and resets to 1 on a new day.
        if (TimeUtil.IsToday (lastFeverDate)) {
            ++data.todayFeverCount;
            if (data.todayFeverCount > 9999) {
                data.todayFeverCount = 9999;
            }
        } else {
            data.todayFeverCount = 1;
        }
        data.lastFeverTime = TimeUtil.ToUnitxTime (DateTime.Now);
        data.Save ();

        Stage.Instance.AddFeverCount();
        Notice.Instance.Create();
        DispatchEvent (new FeverEvent (FeverEvent.START));
    }

    public void Save()
    {
        data.Save ();
    }

    public bool IsWaiting()
    {
        return data.status == (int)FeverStatus.Waiting;
    }

    public bool IsReady()
    {
        return data.status == (int)FeverStatus.Ready;
    }

    public bool IsStarted()
    {
        return data.status == (int)FeverStatus.Started;
    }

    public bool IsFeverTimeLimitLevelMax()
    {
        return FeverTimeLevel >= 999;
    }

    public void AddFeverTimeLevel(int value) 
    {
        data.feverTimeLevel += value;
        if(data.feverTimeLevel > 999)
        {
            data.feverTimeLevel = 999;
        }
        GameAnalytics.FeverTimeLevel(data.feverTimeLevel);
        UpdateFeverTimeLimit ();
    }

    public long GetFeverTimeLimitLevelUpCost(int level)
    {
		MasterFeverLevel master = MasterDataManager.Instance.Get<MasterFeverLevel>();
        MasterFeverLevelDto dto = master.GetFromLevel(level);
        return dto.cost;
    }
}
