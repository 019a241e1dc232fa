/*
 * Sends game progress, sharing, serial code and device events to Unity Analytics, with one static
 * method per event. Each method builds a fresh parameter dictionary and calls
 * Analytics.CustomEvent with a fixed event name. OSVersion differs by choosing the event name per
 * platform, and Transaction uses Analytics.Transaction instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class GameAnalytics
{
	/// <summary>
	/// These strings are the event names recorded by Unity Analytics; changing one sends the data
	/// under a different event.
	/// </summary>
	private const string CUSTOM_EVENT_BOSS_KILL_COUNT = "bossKillCount";
	private const string CUSTOM_EVENT_COLLECTION_ITEM_KIND_COUNT = "collectionItemKindCount";
	private const string CUSTOM_EVENT_BOSS_LEVEL = "bossLevel";
	private const string CUSTOM_EVENT_ATTACK_LEVEL = "attakLevel";
	private const string CUSTOM_EVENT_POWER_LIMIT_LEVEL = "powerLimitLevel";
	private const string CUSTOM_EVENT_INCOME_LEVEL = "incomeLevel";
	private const string CUSTOM_EVENT_FEVER_TIME_LEVEL = "feverTimeLevel";
	private const string CUSTOM_EVENT_TWITTER_SHARE = "twitterShare";
	private const string CUSTOM_EVENT_LINE_SHARE = "lineShare";
	private const string CUSTOM_EVENT_SERIAL_CODE_REWARD1 = "serialCodeReward1";
	private const string CUSTOM_EVENT_SERIAL_CODE_REWARD2 = "serialCodeReward2";
	private const string CUSTOM_EVENT_SERIAL_CODE_REWARD3 = "serialCodeReward3";
	private const string CUSTOM_EVENT_SERIAL_CODE_REWARD4 = "serialCodeReward4";
	private const string CUSTOM_EVENT_IOS_VERSION = "iOSVersion";
	private const string CUSTOM_EVENT_ANDROID_VERSION = "androidVersion";
	private const string CUSTOM_EVENT_IOS_DEVICE_GENERATION = "iOSDeviceGeneration";

	/// <summary>
	/// Sends the count as a long under the key count, so count 12 yields bossKillCount with count
	/// set to 12.
	/// </summary>
	public static void BossKillCount(long count)
	{
		Analytics.CustomEvent(CUSTOM_EVENT_BOSS_KILL_COUNT, new Dictionary<string, object>()
		{
			{ "count", count },
		});
	}

	public static void CollectionItemKindCount(long count)
	{
		Analytics.CustomEvent(CUSTOM_EVENT_COLLECTION_ITEM_KIND_COUNT, new Dictionary<string, object>()
		{
			{ "count", count },
		});
	}

	/// <summary>
	/// Sends the boss id and the level in one event, so each level is tied to its boss.
	/// </summary>
	public static void BossLevel(int bossId, int level)
	{
		Analytics.CustomEvent(CUSTOM_EVENT_BOSS_LEVEL, new Dictionary<string, object>()
		{
			{ "bossId", bossId },
			{ "level", level },
		});
	}
	
	public static void AttackLevel(int level)
	{
		Analytics.CustomEvent(CUSTOM_EVENT_ATTACK_LEVEL, new Dictionary<string, object>()
		{
			{ "level", level },
		});
	}

	public static void PowerLimitLevel(int level)
	{
		Analytics.CustomEvent(CUSTOM_EVENT_POWER_LIMIT_LEVEL, new Dictionary<string, object>()
		{
			{ "level", level },
		});
	}

	public static void IncomeLevel(int level)
	{
		Analytics.CustomEvent(CUSTOM_EVENT_INCOME_LEVEL, new Dictionary<string, object>()
		{
			{ "level", level },
		});
	}

	public static void FeverTimeLevel(int level)
	{
		Analytics.CustomEvent(CUSTOM_EVENT_FEVER_TIME_LEVEL, new Dictionary<string, object>()
		{
			{ "level", level },
		});
	}

	/// <summary>
	/// The count comes from the caller; this method keeps no tally of its own.
	/// </summary>
	public static void TwitterShare(long count)
	{
		Analytics.CustomEvent(CUSTOM_EVENT_TWITTER_SHARE, new Dictionary<string, object>()
		{
			{ "count", count },
		});
	}

	public static void LineShare(long count)
	{
		Analytics.CustomEvent(CUSTOM_EVENT_LINE_SHARE, new Dictionary<string, object>()
		{
			{ "count", count },
		});
	}

	/// <summary>
	/// Every serial code reward event carries a constant count of 1, so totals come from how often
	/// the event fires.
	/// </summary>
	public static void SerialCodeReward1()
	{
		Analytics.CustomEvent(CUSTOM_EVENT_SERIAL_CODE_REWARD1, new Dictionary<string, object>()
		{
			{ "count", 1 },
		});
	}

	public static void SerialCodeReward2()
	{
		Analytics.CustomEvent(CUSTOM_EVENT_SERIAL_CODE_REWARD2, new Dictionary<string, object>()
		{
			{ "count", 1 },
		});
	}

	public static void SerialCodeReward3()
	{
		Analytics.CustomEvent(CUSTOM_EVENT_SERIAL_CODE_REWARD3, new Dictionary<string, object>()
		{
			{ "count", 1 },
		});
	}

	public static void SerialCodeReward4()
	{
		Analytics.CustomEvent(CUSTOM_EVENT_SERIAL_CODE_REWARD4, new Dictionary<string, object>()
		{
			{ "count", 1 },
		});
	}

	/// <summary>
	/// Picks the iOS or Android event name by platform and sends the version as a string; other
	/// platforms, the editor included, send nothing.
	/// </summary>
	public static void OSVersion()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Analytics.CustomEvent(CUSTOM_EVENT_IOS_VERSION, new Dictionary<string, object>()
			{
				{ "version", OperatingSystem.VersionNumber.ToString() },
			});
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			Analytics.CustomEvent(CUSTOM_EVENT_ANDROID_VERSION, new Dictionary<string, object>()
			{
				{ "version", OperatingSystem.VersionNumber.ToString() },
			});
		}
	}

	public static void iOSDeviceGeneration()
	{
	}

	/// <summary>
	/// Forwards the product id, amount and currency to Unity Analytics transaction reporting.
	/// </summary>
	public static void Transaction(string productId, decimal amount, string currency, string receiptPurchaseData = null, string signature = null)
	{
		Analytics.Transaction(productId, amount, currency);
	}
}
