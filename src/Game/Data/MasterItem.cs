/*
 * Loads the item master table from the first sheet of its Resources asset and returns the last row
 * with a given id, or null.
 */
namespace Game.Data {
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;

	public class MasterItem : BaseMasterData
	{
		private List<MasterItemDto> list;
		
		public MasterItem()
		{
			list = new List<MasterItemDto>();
		}
		
		public override void Initialize ()
		{
			string path = "Data/MasterItem";
			MasterItemEntity entity = Resources.Load(path) as MasterItemEntity;
			foreach (var param in entity.sheets[0].list) {
				var dto = new MasterItemDto(param);
				list.Add(dto);
			}
		}
		
		public MasterItemDto Get(int id)
		{
			return list.Where(i => i.id == id).LastOrDefault();
		}
	}
}
