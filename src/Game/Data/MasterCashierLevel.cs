/*
 * Loads the cashier level table from the first sheet of a Resources asset and finds a row by id or
 * by level.
 */
namespace Game.Data {
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    
    public class MasterCashierLevel : BaseMasterData
	{
		private List<MasterCashierLevelDto> list;
		
		public MasterCashierLevel()
		{
			list = new List<MasterCashierLevelDto>();
		}
		
		public override void Initialize ()
		{
			string path = "Data/MasterCashierLevel";
			MasterCashierLevelEntity entity = Resources.Load(path) as MasterCashierLevelEntity;
			foreach (var param in entity.sheets[0].list) {
				var dto = new MasterCashierLevelDto(param);
				list.Add(dto);
			}
		}
		
		public MasterCashierLevelDto Get(int id)
		{
			return list.Where(i => i.id == id).LastOrDefault();
		}
		
		/// <summary>
		/// Scans the whole list on each call; with two rows at level 3, GetFromLevel(3) returns the
		/// later one in the sheet.
		/// </summary>
		public MasterCashierLevelDto GetFromLevel(int level)
		{
			return list.Where(i => i.level == level).LastOrDefault();
		}
	}
}
