/*
 * Loads boss collection item rows from the first sheet of a Resources asset and finds them by id,
 * by boss and number, or lists one boss's rows.
 */
namespace Game.Data {
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;

	public class MasterBossCollectionItem : BaseMasterData
	{
		private List<MasterBossCollectionItemDto> list;
		
		public MasterBossCollectionItem()
		{
			list = new List<MasterBossCollectionItemDto>();
		}
		
		public override void Initialize ()
		{
			string path = "Data/MasterBossCollectionItem";
			MasterBossCollectionItemEntity entity = Resources.Load(path) as MasterBossCollectionItemEntity;
			foreach (var param in entity.sheets[0].list) {
				var dto = new MasterBossCollectionItemDto(param);
				list.Add(dto);
			}
		}
		
		public MasterBossCollectionItemDto Get(int id)
		{
			return list.Where(i => i.id == id).LastOrDefault();
		}
		
		/// <summary>
		/// Both fields must match; among several matches the last row wins, otherwise the result is
		/// null.
		/// </summary>
		public MasterBossCollectionItemDto Get(int bossId, int number)
		{
			return list.Where(i => i.bossId == bossId && i.number == number).LastOrDefault();
		}
	
		/// <summary>
		/// Returns a new list in sheet order, empty for an unknown boss.
		/// </summary>
		public List<MasterBossCollectionItemDto> GetList(int bossId)
		{
			return list.Where(i => i.bossId == bossId).ToList();
		}
	}
}
