/*
 * Loads the fever level table from the first sheet of its Resources asset and returns rows by id
 * or by level, or null when nothing matches.
 */
namespace Game.Data {
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;

	public class MasterFeverLevel : BaseMasterData
	{
		private List<MasterFeverLevelDto> list;
		
		public MasterFeverLevel()
		{
			list = new List<MasterFeverLevelDto>();
		}
		
		/// <summary>
		/// Rows are appended, so a second call would hold each row twice.
		/// </summary>
		public override void Initialize ()
		{
			string path = "Data/MasterFeverLevel";
			MasterFeverLevelEntity entity = Resources.Load(path) as MasterFeverLevelEntity;
			foreach (var param in entity.sheets[0].list) {
				var dto = new MasterFeverLevelDto(param);
				list.Add(dto);
			}
		}
		
		public MasterFeverLevelDto Get(int id)
		{
			return list.Where(i => i.id == id).LastOrDefault();
		}

		public MasterFeverLevelDto GetFromLevel(int level)
		{
			return list.Where(i => i.level == level).LastOrDefault();
		}
	}
}
