/*
 * Arranges a fixed pool of FieldEnemy slots in a staggered grid, then fills free slots with enemy
 * data. The data comes from the stage's initial list or from its "apper_enemy" events. Initialize
 * must run first: it places every slot and subscribes to Stage. InitialEntry and OnApperEnemy then
 * both go through ApperEnemy. That method hands data to a shuffled list of unused slots, either
 * animating them in or deploying them at once. GetEnemies is a separate query that collects live
 * enemies inside a rectangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Generic.Events;
using Game.Data;

public class EnemyArea : MonoBehaviour {
	#region Singleton

	private static EnemyArea instance = null;

	/// <summary>
	/// Lazily found with FindObjectOfType on first access. OnDestroy resets it to null, so the next
	/// access searches the scene again.
	/// </summary>
	public static EnemyArea Instance
	{
		get {
			if (instance == null) {
				instance = (EnemyArea)FindObjectOfType(typeof(EnemyArea));
			}
			return instance;
		}
	}

	void OnDestroy()
	{
		instance = null;
		// Stage outlives this object, so its listener comes off with it.
		Stage.Instance.RemoveListener("apper_enemy", OnApperEnemy);
	}

	#endregion

	public void Initialize()
	{
		SetEnemyPosition();
		Stage.Instance.AddListener("apper_enemy", OnApperEnemy);
	}

	[SerializeField] private									List<FieldEnemy> enemies;

	/// <summary>
	/// Lays out six rows alternating 7 and 8 slots, for 45 positions in all, centred on x = 0 and
	/// stepping down 65 per row from y = 134. Row 0: cx = -floor(3.5) * 65 = -195, giving x from
	/// -195 to 195 at y = 134. Row 1: cx = -4 * 65 + 32 = -228, giving x from -228 to 227 at y =
	/// 69. Once the list runs out, each remaining row breaks on its first slot.
	/// </summary>
	private void SetEnemyPosition()
	{
		int space = 65;
		int offset = 65;

		int count = 0;
		for (int i = 0; i < 6; i++) {
			int size = i % 2 == 0 ? 7 : 8;

			//中央揃えの左端の位置
			int cx = -(int)Math.Floor(size / 2f) * space;

			//偶数の場合はspaceの半分ずらす
			if (size % 2 == 0) {
				// Integer division, so 65 / 2 shifts by 32 and even rows sit one unit left of true
				// centre.
				cx += space / 2;
			}

			for (int j = 0; j < size; j++) {
				int x = cx + (j * space);
				int y = 134 - (i * offset);

				Vector2 position = new Vector2(x, y);
				if (this.enemies.Count <= count) {
					break;
				}
				
				FieldEnemy enemy = this.enemies[count];
				enemy.SetLayoutInfo(position, i);
				
				count++;
			}
		}

		Debug.Log("キャラクター配置個所 count=" + count);
	}


	public void OnApperEnemy(IEvent e)
	{
		StageEvent stageEvent = e as StageEvent;
		ApperEnemy(stageEvent.Data.Enemies, stageEvent.Data.EntryAnimation);
	}
	
	/// <summary>
	/// Fills at most min(free slots, enemies.Count) slots. Extra data beyond the free slots is
	/// dropped. Because the slots are shuffled, the data lands in random grid positions.
	/// </summary>
	private void ApperEnemy(IList<EnemyData> enemies, bool entryAnimation)
	{
		List<FieldEnemy> unuseds = GetUnusedEnemies();
		for (int i = 0; i < unuseds.Count; i++) {
			if (i >= enemies.Count) {
				break;
			}

			// Each animated entry gets its own random delay from MathUtil.Random(4, 10), scaled to
			// tenths of a second, so enemies arrive staggered rather than together.
			float delayTime = MathUtil.Random(4, 10) / 10f;

			var enemy = unuseds[i];
			enemy.SetData(enemies[i]);
			if (entryAnimation) {
				enemy.Appear(delayTime);
			} else {
				enemy.Deploy();
			}
		}
	}

	public void InitialEntry()
	{
		ApperEnemy(Stage.Instance.Enemies, false);

	}

	/// <summary>
	/// Filters slots whose IsUnuserd is true, then swaps each index with one chosen by
	/// MathUtil.Random(0, count), which must stay below count to be a valid index.
	/// </summary>
	public List<FieldEnemy> GetUnusedEnemies()
	{
		var unuseds = this.enemies.Where(e => e.IsUnuserd()).ToList();
		
		//シャッフル
		int count = unuseds.Count;
		for (int i = 0; i < count; ++i) {
			var temp = unuseds[i];
			int rand = MathUtil.Random(0, count);
			unuseds[i] = unuseds[rand];
			unuseds[rand] = temp;
		}
		return unuseds;
	}

	/// <summary>
	/// Clears the caller's list, then adds live enemies whose localPosition lies inside rect. The
	/// rect must therefore be in this area's local space.
	/// </summary>
	public void GetEnemies(Rect rect, ref List<FieldEnemy> targets)
	{
		targets.Clear();
		foreach (var enemy in this.enemies) {
			if(!enemy.IsLive()) continue;
			
			if (rect.Contains(enemy.transform.localPosition)) {
				targets.Add(enemy);
			}
		}
	}
}
