using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// シリアルコードマスター
	/// </summary>
	public class MasterSerialCode : BaseMasterData
	{
		/// <summary>
		/// MasterSerialCodeDtoのリスト
		/// </summary>
        private List<MasterSerialCodeDto> list;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public MasterSerialCode()
		{
			this.list = new List<MasterSerialCodeDto>();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Initialize()
		{
			var filePath = "Data/MasterSerialCode";
			var entity = Resources.Load(filePath) as MasterSerialCodeEntity;
			foreach (var param in entity.sheets[0].list)
			{
				// Rows with id 0 never become entries, so Get(0) always returns null.
				if(param.id == 0)
				{
					// メモの行はスキップ
					continue;
				}
				var data = new MasterSerialCodeDto(param);
				this.list.Add(data);
			}
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <returns></returns>
		public List<MasterSerialCodeDto> GetAll()
		{
			// Returns the live list, so a caller that changes it changes the master itself.
			return this.list;
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public MasterSerialCodeDto Get(int id)
		{
			return this.list.Where(i => i.id == id).LastOrDefault();
		}
	}
}
