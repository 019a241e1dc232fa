/*
 * Holds the language master rows loaded from the Data/MasterLanguage resource. Initialize appends
 * one DTO for each row of the asset's first sheet. The lookups filter that list by id or by the
 * integer value of a SystemLanguage. They return the last match, so with duplicate keys the later
 * row wins, and they return null when nothing matches.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// 言語マスター
	/// </summary>
	public class MasterLanguage : BaseMasterData
	{
		/// <summary>
		/// MasterLanguageDtoのリスト
		/// </summary>
        private List<MasterLanguageDto> list;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public MasterLanguage()
		{
			this.list = new List<MasterLanguageDto>();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Initialize()
		{
			var filePath = "Data/MasterLanguage";
			// The as cast gives null if the asset is missing or of another type, and the next line
			// then throws.
			var entity = Resources.Load(filePath) as MasterLanguageEntity;
			foreach (var param in entity.sheets[0].list)
			{
				var data = new MasterLanguageDto(param);
				// Rows are appended, not replaced, so calling Initialize twice duplicates every
				// row. Lookups still return the last copy.
				this.list.Add(data);
			}
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public MasterLanguageDto Get(int id)
		{
			return this.list.Where(i => i.id == id).LastOrDefault();
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <param name="language"></param>
		/// <returns></returns>
		public MasterLanguageDto GetFromSystemLanguage(SystemLanguage language)
		{
			return this.list.Where(i => i.systemLanguage == (int)language).LastOrDefault();
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <returns></returns>
		public MasterLanguageDto GetSystemLanguage()
		{
			// The Japanese row is tried first and English is the fallback. Null is returned only
			// if the master has neither.
			var language = SystemLanguage.Japanese;
			var masterLanguage = GetFromSystemLanguage(language);
			if(masterLanguage == null)
			{
				masterLanguage = GetFromSystemLanguage(SystemLanguage.English);
			}
			return masterLanguage;
		}
	}
}
