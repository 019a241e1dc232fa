/*
 * Loads a boss bust-up sprite from Resources and can pick the damaged variant instead.
 */
using UnityEngine;

public class GameResourceUtil
{
	public static Sprite GetBossBustup(int bossId, bool damage = false)
	{
		string resCode = damage ? "B" : "A";

		// The id is zero-padded to three digits, so boss 7 with damage loads
		// Images/BossBustup/BustupB007; Resources.Load returns null when no such asset exists.
		return Resources.Load<Sprite>(string.Format("Images/BossBustup/Bustup{0}{1:D3}", resCode, bossId));
	}
}
