using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Generic.Events;
using Game.Data;

/// <summary>
/// Lazy singleton for the current stage and its battle: the stage flow from the start effect to
/// completion, the enemies on the field and the fever count, with its state persisted.
/// </summary>
public class Stage : EventDispatcher, IInitialize
{
    private const int FIRST_STAGE_ID = 1;
    private const int FINAL_STAGE_ID = 24;
    private const int ENDRESS_STAGE_ID = 25;
    private const int STAGE_TYPE_ENDRESS = 2;

    private const int ENEMY_TYPE_NORMAL = 1;
    private const int ENEMY_TYPE_SENIOR = 2;
    /// <summary>
    /// The slots of EnemyArea: six rows of 7 and 8.
    /// </summary>
    private const int MAX_ENEMY = 45;
    /// <summary>
    /// Percent chance that an enemy entering the endless stage is a senior.
    /// </summary>
    private const int SENIOR_RATE = 10;

    /// <summary>
    /// A boss takes this many full-charge finisher shots of a player at the matching level.
    /// </summary>
    private const int BOSS_HITPOINT_SHOTS = 5;
    /// <summary>
    /// An endless boss of level 1 matches level 30, as its reward does (Result.Reward).
    /// </summary>
    private const int ENDRESS_LEVEL_OFFSET = 29;
    private const int MAX_LEVEL = 999;

    private static Stage instance;
    private UserStageData data;
    private MasterStageDto master;
    private bool inBattle;
    private bool reservedReadyFever;
    private bool fieldHoldsEnemies;

    public Stage()
    {
    }

    public static Stage Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Stage();
            }
            return instance;
        }
    }

    public int StageId
    {
        get { return data.stageId; }
    }

    /// <summary>
    /// A file name under Sound/BGM/.
    /// </summary>
    public string BGM
    {
        get { return master.bgm; }
    }

    public string ResultMessageKey
    {
        get { return master.resultMessageKey; }
    }

    /// <summary>
    /// The enemies that enter when the field is shown: the saved ones until the first battle of
    /// this run; after it the field keeps its own enemies from stage to stage, so none.
    /// </summary>
    public List<EnemyData> Enemies
    {
        get { return fieldHoldsEnemies ? new List<EnemyData>() : data.enemies; }
    }

    public int FeverCount
    {
        get { return data.feverCount; }
    }

    public int EndressStageClearCount
    {
        get { return data.endressStageClearCount; }
    }

    public bool StartEffectComplete
    {
        get { return data.startEffectComplete; }
    }

    public bool IsReservedReadyFever
    {
        get { return reservedReadyFever; }
    }

    /// <summary>
    /// Boss, User and MovieReward must be initialized first: a new save starts at stage 1 and sets
    /// its boss.
    /// </summary>
    public override void Initialize()
    {
        inBattle = false;
        data = SaveDataManager.Instance.Load<UserStageData>();
        if (data.stageId == 0)
        {
            SetStage(FIRST_STAGE_ID);
            Save();
        }
        else
        {
            master = MasterDataManager.Instance.Get<MasterStage>().Get(data.stageId);
            // The app was left after the boss died (its reward is given): go on to the next stage,
            // or to the stage's complete story first (HomeScene).
            if (Boss.Instance.IsDead() && GetStageCompleteStoryId() == 0)
            {
                SetNextStageData();
            }
        }
    }

    public void Save()
    {
        data.saveTime = TimeUtil.ToUnitxTime(DateTime.Now);
        data.Save();
    }

    /// <summary>
    /// Called when the stage is shown. The start effect plays once per stage; after it (a restart
    /// in battle) the saved enemies enter again and the battle begins at once.
    /// </summary>
    public void Begin()
    {
        if (!data.startEffectComplete)
        {
            DispatchEvent(new StageEvent(StageEvent.PLAY_START_EFFECT));
            return;
        }

        DispatchEvent(new StageEvent(StageEvent.APPER_ENEMY, new StageEventData(Enemies)));
        BeginBattle();
    }

    public void BeginBattle()
    {
        data.startEffectComplete = true;
        inBattle = true;
        fieldHoldsEnemies = true;
        Save();
        DispatchEvent(new StageEvent(StageEvent.BEGIN_BATTLE));

        BeginTutorial();
    }

    /// <summary>
    /// One tutorial a battle: attack at the first; the finisher's again at a full charge left
    /// before it ended; shop, then collection, once the collection
    /// button shows (after the first round); endless mode with the first senior.
    /// </summary>
    private void BeginTutorial()
    {
        Tutorial tutorial = Tutorial.Instance;
        if (!tutorial.IsComplete(1))
        {
            tutorial.Begin(1);
        }
        else if (!tutorial.IsComplete(3) && Finisher.Instance.IsPowerMax())
        {
            // A full charge whose tutorial was left unfinished: no kill charges it again.
            Field.Instance.GetHero().UpdateCharge(true);
        }
        else if (!IsFirstRound() && !tutorial.IsComplete(4))
        {
            tutorial.Begin(4);
        }
        else if (!IsFirstRound() && !tutorial.IsComplete(5))
        {
            tutorial.Begin(5);
        }
        else
        {
            BeginEndlessModeTutorial();
        }
    }

    /// <summary>
    /// The endless mode tutorial begins once a senior is on the field, so that the drop item
    /// tutorial follows it (Tutorial.Complete); the drop item tutorial alone when it was left
    /// unfinished after the endless mode one.
    /// </summary>
    private void BeginEndlessModeTutorial()
    {
        if (IsExistsSenior() && !Tutorial.Instance.IsRuning())
        {
            Tutorial.Instance.Begin(Tutorial.Instance.IsComplete(6) ? 7 : 6);
        }
    }

    /// <summary>
    /// Called when the boss dies: the battle ends and the reward is given before "complete".
    /// </summary>
    public void Complete()
    {
        inBattle = false;
        Record.Instance.AddBossKillCount(1);
        Result.Instance.Reward(master);
        if (IsEndress())
        {
            ++data.endressStageClearCount;
        }
        // The reward's money and item are kept even if the app is left on the result.
        Cashier.Instance.Save();
        User.Instance.Save();
        Save();
        DispatchEvent(new StageEvent(StageEvent.COMPLETE));
    }

    /// <summary>
    /// Moves on to the next stage; after the final stage the endless stage repeats.
    /// </summary>
    public void SetNextStageData()
    {
        int stageId = data.stageId;
        SetStage(stageId < FINAL_STAGE_ID ? stageId + 1 : ENDRESS_STAGE_ID);
        MovieReward.Instance.ClearConditionFlags();

        // A new stage's start story, if any, plays before it; the endless stage repeating is no
        // new stage.
        if (data.stageId != stageId)
        {
            User.Instance.Status = UserStatus.Story;
        }
        User.Instance.Save();
        // The result's share rewards are money added without saving.
        Cashier.Instance.Save();
        Save();
    }

    /// <summary>
    /// Sets the stage with a fresh fever count and its boss at full hit points; the enemies on the
    /// field stay, as they stay on the screen.
    /// </summary>
    private void SetStage(int stageId)
    {
        data.stageId = stageId;
        master = MasterDataManager.Instance.Get<MasterStage>().Get(stageId);
        data.feverCount = 0;
        data.startEffectComplete = false;

        int bossId = master.bossId;
        int level = stageId;
        int hitpointLevel = stageId;
        if (IsEndress())
        {
            // The endless boss comes back one level higher after each clear (Boss.Die).
            level = Boss.Instance.GetEndressBossData(bossId).level;
            hitpointLevel = Math.Min(level + ENDRESS_LEVEL_OFFSET, MAX_LEVEL);
            GameAnalytics.BossLevel(bossId, level);
        }
        Boss.Instance.UpdateData(bossId, level, GetBossMaxHitpoint(hitpointLevel));
        Boss.Instance.Save();
    }

    private decimal GetBossMaxHitpoint(int level)
    {
        int attack = MasterDataManager.Instance.Get<MasterFinisherAttackLevel>().GetFromLevel(level).attack;
        int powerLimit = MasterDataManager.Instance.Get<MasterFinisherPowerLevel>().GetFromLevel(level).powerLimit;
        return (decimal)attack * powerLimit * BOSS_HITPOINT_SHOTS;
    }

    public bool IsEndress()
    {
        return master.type == STAGE_TYPE_ENDRESS;
    }

    public bool IsFirstRound()
    {
        return data.stageId == FIRST_STAGE_ID;
    }

    public bool IsInBatle()
    {
        return inBattle;
    }

    /// <summary>
    /// Adds up to count new enemies, no more than the field holds, and sends the new ones.
    /// </summary>
    public void EntryEnemy(int count)
    {
        List<EnemyData> entries = new List<EnemyData>();
        for (int i = 0; i < count && data.enemies.Count < MAX_ENEMY; i++)
        {
            EnemyData enemy = new EnemyData();
            // Seniors, which drop collection items, enter only in the endless stage.
            enemy.type = (IsEndress() && MathUtil.DrawLots(SENIOR_RATE)) ? ENEMY_TYPE_SENIOR : ENEMY_TYPE_NORMAL;
            data.enemies.Add(enemy);
            entries.Add(enemy);
        }
        DispatchEvent(new StageEvent(StageEvent.APPER_ENEMY, new StageEventData(entries)));
        BeginEndlessModeTutorial();
    }

    public void EntryMaxEnemy()
    {
        EntryEnemy(MAX_ENEMY);
    }

    public void RemoveEnemy(EnemyData enemy)
    {
        data.enemies.Remove(enemy);
    }

    public bool IsEnemyMax()
    {
        return data.enemies.Count >= MAX_ENEMY;
    }

    public bool IsExistsSenior()
    {
        return data.enemies.Any(i => i.type == ENEMY_TYPE_SENIOR);
    }

    /// <summary>
    /// Draws a collection item of the current boss; each rate is a percentage and the rest of a
    /// hundred draws 0, no drop.
    /// </summary>
    public int LotDropCollectionItem()
    {
        Lottery lottery = new Lottery();
        int total = 0;
        foreach (MasterBossCollectionItemDto dto in MasterDataManager.Instance.Get<MasterBossCollectionItem>().GetList(Boss.Instance.BossId))
        {
            lottery.AddRatio(dto.rate, dto.collectionItemId);
            total += dto.rate;
        }
        lottery.AddRatio(100 - total, 0);
        return lottery.Execute();
    }

    public void AddFeverCount()
    {
        ++data.feverCount;
        Save();
    }

    /// <summary>
    /// Fever became ready away from home; StageScreen shows it on the return.
    /// </summary>
    public void ReserveReadyFever()
    {
        reservedReadyFever = true;
    }

    public void ClearReservedReadyFever()
    {
        reservedReadyFever = false;
    }

    /// <summary>
    /// 0 when the stage has no start story.
    /// </summary>
    public int GetStageStartStoryId()
    {
        return master.startStoryId;
    }

    /// <summary>
    /// 0 when the stage has no complete story.
    /// </summary>
    public int GetStageCompleteStoryId()
    {
        return master.completeStoryId;
    }

    public string GetBackgroundImagePath()
    {
        return string.Format("Images/Background/Background{0:D3}", data.stageId);
    }

    public string GetHeaderImagePath()
    {
        return string.Format("Images/Header/Header{0:D3}", data.stageId);
    }

    public string GetHeaderBackgroundImagePath()
    {
        return string.Format("Images/HeaderBackground/HeaderBackground{0:D3}", data.stageId);
    }

    public Color GetBackgroundColor()
    {
        return ColorUtil.Create(master.backgroundColor);
    }
}
