// Stand-in for the OurGames cross-promotion page: opening it logs.
using UnityEngine;

public static class OurGames
{
	public static void Open()
	{
		Debug.Log("OurGames Open");
	}
}
