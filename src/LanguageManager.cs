/*
 * Singleton that holds the current game language, defaulting to Japanese, and resolves its code
 * and unit digit through the language master table. Setting the language reloads TextManager's
 * resources.
 */
using UnityEngine;
using Game.Data;



public class LanguageManager
{
	private static LanguageManager instance;
	private bool initialized;

	private SystemLanguage language = SystemLanguage.Japanese;

	public LanguageManager()
	{
	}

	public SystemLanguage Language
	{
		get
		{
			return this.language;
		}
		
		// The field is assigned before the reload, so a read of Language during LoadResource
		// already returns the new value.
		set
		{
			this.language = value;
			TextManager.Instance.LoadResource();
		}
	}

	public static LanguageManager Instance
	{
		get
		{
			if (instance == null) {
				instance = new LanguageManager();
				instance.Initialize();
			}
			return instance;
		}
	}
	
	private void Initialize() {
		if (initialized) return;
		
		this.language = SystemLanguage.Japanese;

		initialized = true;
	}

	public string Code
	{
		get
		{
			return GetCode(language);
		}
	}

	public string GetCode(SystemLanguage value)
	{
		MasterLanguage master = MasterDataManager.Instance.Get<MasterLanguage>();
		MasterLanguageDto dto = master.GetFromSystemLanguage (value);
		return dto.code;
	}

	/// <summary>
	/// Looked up afresh on every read, so it follows changes to Language.
	/// </summary>
	public int UnitDigit
	{
		get
		{
			MasterLanguage master = MasterDataManager.Instance.Get<MasterLanguage>();
			MasterLanguageDto dto = master.GetFromSystemLanguage (language);
			return dto.unitDigit;
		}
	}
}
