using Generic.Events;
using Game.Data;
using System.Collections.Generic;
using UnityEngine;

public class StageEventData
{
	private IList<EnemyData> enemies;
	private bool entryAnimation;
	private Vector3 position;
	private MasterCollectionItemDto dropItem;

	public StageEventData()
	{
	}

	/// <summary>
	/// A null list leaves Enemies null and EntryAnimation false rather than throwing.
	/// </summary>
	public StageEventData(List<EnemyData> enemies, bool entryAnimation = true)
	{
		if (enemies == null)
		{
			return;
		}
		
		// Listeners get a read-only view, but it still reflects later changes made to the caller's
		// list.
		this.enemies = enemies.AsReadOnly();
		this.entryAnimation = entryAnimation;
	}

	/// <summary>
	/// Used for item drops; Enemies stays null with this constructor.
	/// </summary>
	public StageEventData(Vector3 position, MasterCollectionItemDto dropItem)
	{
		this.position = position;
		this.dropItem = dropItem;
	}

	public IList<EnemyData> Enemies {
		get { return enemies; }
	}

	public bool EntryAnimation {
		get { return entryAnimation; }
	}

	public Vector3 Position {
		get { return position; }
	}

	public MasterCollectionItemDto DropItem {
		get { return dropItem; }
	}
}

public class StageEvent : Event
{
    public const string PLAY_START_EFFECT = "play_start_effect";
    public const string BEGIN_BATTLE = "begin_battle";
    /// <summary>
    /// The spelling "apper" is part of the string value.
    /// </summary>
    public const string APPER_ENEMY = "apper_enemy";

    private StageEventData data;

    public StageEvent(string type, StageEventData data = null) : base(type)
    {
        this.data = data;
    }

    public StageEventData Data {
        get { return data; }
    }
}
