using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 抽選クラス
/// </summary>
public class Lottery
{
	// 確率
	private Dictionary<int, int> table;
	// 確立の値
	private List<int> ratioValues;
	// 確率の合計
	private int totalRatio;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public Lottery()
	{
		table = new Dictionary<int, int>();
		ratioValues = new List<int>();
		totalRatio = 0;
	}
	
	/// <summary>
	/// 確定値の追加
	/// </summary>
	/// <param name='ratio'>
	/// 割合
	/// </param>
	/// <param name='value'>
	/// 値
	/// </param>
	public void AddRatio(int ratio, int value)
	{
		// The key is the insertion index, so the table and ratioValues stay aligned by position.
		int key = ratioValues.Count;
		this.table[key] = value;
		this.ratioValues.Add(ratio);
		this.totalRatio += ratio;
	}
	
	/// <summary>
	/// 抽選を実行する
	/// </summary>
	/// <returns>
	/// 抽選結果
	/// </returns>
	public int Execute()
	{
		// Weights 1, 3 and 6 give a total of 10; a draw of 0 picks the first value, 1 to 3 the
		// second and 4 to 9 the third.
		int randomvalue = MathUtil.Random(0, totalRatio);
		int work = 0;
		for (int i=0, cnt = ratioValues.Count; i<cnt; i++)
		{
			work += ratioValues[i];
			// Strict < makes each band's upper bound exclusive, so zero weights are never picked.
			if (randomvalue < work)
			{
				return this.table[i];
			}
		}
		// Reached when the table is empty, so 0 is indistinguishable from a drawn value of 0.
		return 0;
	}
	
	/// <summary>
	/// クリア
	/// </summary>
	public void Clear()
	{
		ratioValues.Clear();
		table.Clear();
		totalRatio = 0;
	}
}
