/*
 * A pooled field enemy with a normal body and a senior body, one of which becomes current
 * according to the data type. SetLayoutInfo assigns the slot position and sorting order, marks the
 * enemy Initialized and reparents the death, power, coin and memo effects. Deploy places the enemy
 * at once, and Appear jumps it in from a side. Both clear the drop info, which SetDieInfo must
 * refill before Die plays the effects and parks the body off screen. Enemies that are Dead or
 * Initialized count as unused and can be deployed again.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Game.Data;

/// <summary>
/// Drops for one kill. Deploy and Appear reset it, SetDieInfo fills it and Die reads it.
/// </summary>
public class DieInfo
{
    public bool dropPower;
    public bool fullCharge;
    public bool dropCoin;
    public MasterCollectionItemDto dropCollectionITem;
}

public class FieldEnemy : MonoBehaviour
{
    [SerializeField]
    private NormalEnemy nomalEnemy;

    [SerializeField]
    private SeniorEnemy seniorEnemy;

    [SerializeField]
    private EnemyDeath death;

    [SerializeField]
    private DropPowerEffect dropPower;

    [SerializeField]
    private CoinEffect coin;

    [SerializeField]
    private DropMemo dropMemo;

    /// <summary>
    /// Initialized and Dead mean the enemy is free for reuse; Appear and Idle mean it is live.
    /// </summary>
    private enum EnemyStatus
    {
        None = 0,
        Initialized,
        Appear,
        Idle,
        Dead,
    }

    private BaseEnemy current;

    EnemyData data;
    public EnemyData Data
    {
        get { return data; }
    }

    private EnemyStatus status;
    private int toJumpIdleCount;
    private Tween jump;

    private Vector3 layoutPosition;
    /// <summary>
    /// Must run before any other call, because it creates the DieInfo that SetDieInfo, ClearDieInfo
    /// and FullCharge use.
    /// </summary>
    public void SetLayoutInfo( Vector3 layoutPosition, int sortingOrder)
    {
        this.sortingOrder = sortingOrder;
        this.layoutPosition = layoutPosition;
        status = EnemyStatus.Initialized;
        nomalEnemy.SortingOrder = sortingOrder;
        seniorEnemy.SortingOrder = sortingOrder;

        dieInfo = new DieInfo();
        // Effects are moved to the enemy's parent so they stay where the enemy died after its body
        // is moved off screen.
        death.transform.parent = transform.parent;
        dropPower.transform.parent = transform.parent;
        coin.transform.parent = transform.parent;
        dropMemo.transform.parent = transform.parent;
    }

    private int sortingOrder;
    private DieInfo dieInfo;

    public bool FullCharge
    {
        get { return dieInfo.fullCharge; }
    }

    /// <summary>
    /// Call after Deploy or Appear, since both reset these flags.
    /// </summary>
    public void SetDieInfo(bool dropPower, bool fullCharge, bool dropCoin, MasterCollectionItemDto dropCollectionITem)
    {
        dieInfo.dropPower = dropPower;
        dieInfo.fullCharge = fullCharge;
        dieInfo.dropCoin = dropCoin;
        dieInfo.dropCollectionITem = dropCollectionITem;
    }

    private void ClearDieInfo()
    {
        dieInfo.dropPower = false;
        dieInfo.fullCharge = false;
        dieInfo.dropCoin = false;
        dieInfo.dropCollectionITem = null;
    }

    /// <summary>
    /// SetData must run before Deploy or Appear, which use the current body it selects.
    /// </summary>
    public void SetData(EnemyData value)
    {
        data = value;

        // Type 1 selects the normal body; any other value selects the senior one.
        if (data.type == 1)
        {
            nomalEnemy.Show();
            seniorEnemy.Hide();
            current = nomalEnemy;
        }
        else
        {
            nomalEnemy.Hide();
            seniorEnemy.Show();
            current = seniorEnemy;
        }
    }

    /// <summary>
    /// Each axis is offset by MathUtil.Random(0, 10) minus 5. For example, a slot at (100, 50) with
    /// rolls 8 and 2 lands at (103, 47).
    /// </summary>
    private Vector3 GetRandomLayoutPosition()
    {
        var newPosition = new Vector3(
                    layoutPosition.x + (MathUtil.Random(0, 10) - 5),
                    layoutPosition.y + (MathUtil.Random(0, 10) - 5)
                    );
        return newPosition;
    }

    public void Deploy()
    {
        status = EnemyStatus.Appear;
        ClearDieInfo();
        transform.rotation = new Quaternion();
        transform.localPosition = GetRandomLayoutPosition();
        // Die raised the sorting order of a reused enemy; it goes back to its slot's.
        current.SortingOrder = sortingOrder;
        Idle();
    }

    public void Appear(float delayTime = 0)
    {
        status = EnemyStatus.Appear;
        transform.rotation = new Quaternion();
        transform.DOKill();

        ClearDieInfo();

        // Starts 320 units out on the side of the slot, so a slot with negative x enters from the
        // left.
        var from = layoutPosition.x < 0 ? Vector3.left * 320 : Vector3.right * 320;
        var to = GetRandomLayoutPosition();

        // Jump height and time scale with distance per 300 units. For example, a distance of 600
        // gives a 200-unit jump over 0.8 seconds with two bounces.
        var distance = Vector3.Distance(from, to);
        var jumpHeigth = 100 * (distance / 300);
        var jumpTime = 0.4f * (distance / 300);

        transform.localPosition = from;
        transform.DOJump(to, jumpHeigth, 2, jumpTime, true).SetDelay(delayTime).OnComplete(() =>
        {
            current.SortingOrder = sortingOrder;
            Idle();
        });
    }

    public void Idle()
    {
        status = EnemyStatus.Idle;
        Jump();
    }

    private Vector3 GetEntryPosition()
    {
        // Values are drawn from MathUtil ranges and then scaled by 10, so positions fall on
        // multiples of 10. Enemies left of center draw x from the wider range (-25, 25).
        var x = gameObject.transform.localPosition.x < 0 ? MathUtil.Random(-25, 25) : MathUtil.Random(0, 25);
        var y = MathUtil.Random(-23, 39);

        x *= 10;
        y *= 10;

        return new Vector3(x, y, 0);
    }

    public void Die()
    {
        status = EnemyStatus.Dead;
        // Stops pending Invoke calls on the body and any tweens on this transform, so an
        // unfinished Appear jump cannot land the enemy back into Idle after death.
        current.CancelInvoke();
        transform.DOKill();

        // Raised by 45 so the body draws above its neighbours while dying; Deploy and Appear
        // restore the slot order.
        current.SortingOrder = 45 + sortingOrder;

        // effect play

        death.transform.localPosition = transform.localPosition;
        death.Play();
        SE.Play("Sound/SE/Se007", true);

        // Each drop plays at the death spot before the body is moved away below.
        if (dieInfo.dropPower)
        {
            dropPower.transform.localPosition = transform.localPosition;
            dropPower.Play(dieInfo.fullCharge);
        }

        if (dieInfo.dropCoin)
        {
            coin.transform.localPosition = transform.localPosition;
            coin.Play();
            SE.Play("Sound/SE/Se017", true);
        }

        if(dieInfo.dropCollectionITem != null)
        {
            dropMemo.upAttackValue = dieInfo.dropCollectionITem.value;
            dropMemo.transform.localPosition = transform.localPosition;
            dropMemo.Play();
        }

        // The roll picks a side to park the body: 0 sends it right of 420 and 1 sends it left of
        // -420. Any other value leaves x at 0.
        int x = MathUtil.Random(0, 2);
        float posX = 0;
        float posY = MathUtil.Random(-250, 370); ;
        if (x == 0)
        {
            posX = 420 + MathUtil.Random(0, 10);
        }
        else if (x == 1)
        {
            posX = -420 - MathUtil.Random(0, 10);
        }

        transform.localPosition = new Vector3(posX, posY, 0);
    }

    public bool IsUnuserd()
    {
        return status == EnemyStatus.Initialized || status == EnemyStatus.Dead;
    }

    public bool IsLive()
    {
        return status == EnemyStatus.Appear || status == EnemyStatus.Idle;
    }

    public void Jump()
    {
        // Only an Idle enemy jumps, so calls during Appear or after Die do nothing.
        if (status != EnemyStatus.Idle)
        {
            return;
        }

        current.Jump();
    }
}
