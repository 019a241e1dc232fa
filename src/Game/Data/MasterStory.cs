using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ストーリーマスター
	/// </summary>
	public class MasterStory : BaseMasterData
	{
		/// <summary>
		/// MasterStoryDtoのリスト
		/// </summary>
        private List<MasterStoryDto> list;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public MasterStory()
		{
			this.list = new List<MasterStoryDto>();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Initialize()
		{
			var filePath = "Data/MasterStory";
			var entity = Resources.Load(filePath) as MasterStoryEntity;
			foreach (var param in entity.sheets[0].list)
			{
				var data = new MasterStoryDto(param);
				this.list.Add(data);
			}
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public MasterStoryDto Get(int id)
		{
			// When ids repeat, the last row wins; null is returned when none matches.
			return this.list.Where(i => i.id == id).LastOrDefault();
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <returns></returns>
		public List<MasterStoryDto> GetAll()
		{
			// Returns the live list, so changes by the caller alter the master.
			return this.list;
		}
	}
}
