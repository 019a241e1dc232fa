using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// シリアルコード報酬マスター
	/// </summary>
	public class MasterSerialCodeReward : BaseMasterData
	{
		/// <summary>
		/// MasterSerialCodeRewardDtoのリスト
		/// </summary>
        private List<MasterSerialCodeRewardDto> list;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public MasterSerialCodeReward()
		{
			this.list = new List<MasterSerialCodeRewardDto>();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Initialize()
		{
			var filePath = "Data/MasterSerialCodeReward";
			var entity = Resources.Load(filePath) as MasterSerialCodeRewardEntity;
			// Every row is kept, including any with id 0, unlike the serial code master.
			foreach (var param in entity.sheets[0].list)
			{
				var data = new MasterSerialCodeRewardDto(param);
				this.list.Add(data);
			}
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public MasterSerialCodeRewardDto Get(int id)
		{
			// When ids repeat, the last row wins; null is returned when none matches.
			return this.list.Where(i => i.id == id).LastOrDefault();
		}

		/// <summary>
		/// リストを取得
		/// </summary>
		/// <param name="serialCodeId"></param>
		/// <returns></returns>
		public List<MasterSerialCodeRewardDto> GetList(int serialCodeId)
		{
			// Builds a new list of all rewards for one serial code; it is empty, never null, when
			// none match.
			return this.list.Where(i => i.serialCodeId == serialCodeId).ToList();
		}
	}
}
