using UnityEngine;
using System.Collections.Generic;
using Game.Data;
using Generic.Events;

/// <summary>
/// Lazy singleton that resolves a tap into enemy kills, drops and finisher charge.
/// </summary>
public class Attack
{
	private const float TARGET_RECT_WIDTH = 100f;
	private const float TARGET_RECT_HEIGHT = 100f;
    private static Attack instance;
    private Rect targetRect;
	private List<FieldEnemy> targets;

    public Attack()
    {
		targetRect = new Rect(0f, 0f, TARGET_RECT_WIDTH, TARGET_RECT_HEIGHT);
		targets = new List<FieldEnemy> ();
    }

    public static Attack Instance {
        get {
            if (instance == null) {
                instance = new Attack ();
            }
            return instance;
        }
    }

    /// <summary>
    /// Builds a 100x100 world-unit square centred on the tap. The targets list is reused between
    /// calls and filled by reference.
    /// </summary>
    public void Do(Vector2 pressPosition)
    {
		Vector2 worldPoint = Camera.main.ScreenToWorldPoint (new Vector3 (pressPosition.x, pressPosition.y));
		targetRect.x = worldPoint.x - (targetRect.width / 2);
		targetRect.y = worldPoint.y - (targetRect.height / 2);
        EnemyArea.Instance.GetEnemies(targetRect, ref targets);
		// Rewards and removal must run before Die so SetDieInfo is set when each enemy dies.
		KillEnemy ();

        foreach (FieldEnemy target in targets)
        {
            target.Die();   
        }
    }

	private void KillEnemy()
	{
		if (targets.Count <= 0) {
			return;
		}

		foreach (FieldEnemy fieldEnemy in targets) {
			int dropCount = 0;
			EnemyData data = fieldEnemy.Data;
            MasterCollectionItemDto dropCollectionItem = null;
            // Type 2 enemies get a collectible lot and 2 coin draws; every other type gets 3
            // draws.
            if(data.type == 2)
            {
				int dropCollectionItemId = Stage.Instance.LotDropCollectionItem();
                if(dropCollectionItemId > 0)
				{
					Debug.Log("ドロップアイテム id=" + dropCollectionItemId);
                    dropCollectionItem = User.Instance.AddCollectionItem(dropCollectionItemId);
				}
                dropCount = 2;
            }
            else
            {
                dropCount = 3;
            }
            
            long reward = LotDropMoney(dropCount);
            bool isDropMoney = reward > 0;
            if (reward > 0)
            {
                Cashier.Instance.AddMoney(reward);
            }
            
			// Once the gauge is full, kills add no charge and report no charge effect.
			if (Finisher.Instance.IsPowerMax()) {
                fieldEnemy.SetDieInfo(false, false, isDropMoney, dropCollectionItem);
			} else {
				Finisher.Instance.AddPower(3);
                fieldEnemy.SetDieInfo(true, Finisher.Instance.IsPowerMax(), isDropMoney, dropCollectionItem);
			}

			Stage.Instance.RemoveEnemy (data);
		}

        // Each target counts as 3 kills, so 4 targets add 12.
        int killCount = targets.Count * 3;
        Record.Instance.AddEnemyKillCount(killCount);
	}

    private long LotDropMoney(int count)
    {
        long income = 0;
        for(int i=0;i<count;i++)
        {
            // Each draw uses lot number 50 during fever and 25 otherwise; a win pays one Income.
            // With 3 draws and Income 10, the payout is 0 to 30.
            int lotNumber = Fever.Instance.IsStarted() ? 50 : 25;
            if(MathUtil.DrawLots(lotNumber))
            {
                income += Cashier.Instance.Income;
            }
        }
        return income;
    }
}
