using System.Collections.Generic;
using System.Linq;
using UnityEngine;


namespace Game.Data
{
	/// <summary>
	/// ステージマスター
	/// </summary>
	public class MasterStage : BaseMasterData
	{
		/// <summary>
		/// MasterStageDtoのリスト
		/// </summary>
        private List<MasterStageDto> list;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public MasterStage()
		{
			this.list = new List<MasterStageDto>();
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public override void Initialize()
		{
			var filePath = "Data/MasterStage";
			var entity = Resources.Load(filePath) as MasterStageEntity;
			foreach (var param in entity.sheets[0].list)
			{
				var data = new MasterStageDto(param);
				this.list.Add(data);
			}
		}

		/// <summary>
		/// 取得
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public MasterStageDto Get(int id)
		{
			// When ids repeat, the last row wins; null is returned when none matches.
			return this.list.Where(i => i.id == id).LastOrDefault();
		}

		/// <summary>
		/// ステージリストを取得
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public List<MasterStageDto> GetList(int type)
		{
			// Builds a new list per call; it is empty, never null, when no stage has this type.
			return this.list.Where(i => i.type == type).ToList();
		}
	}
}
