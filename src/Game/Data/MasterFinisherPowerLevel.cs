/*
 * Loads the finisher power level table from its Resources asset into DTOs and serves lookups by id
 * or by level.
 */
namespace Game.Data {
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;

	public class MasterFinisherPowerLevel : BaseMasterData
	{
		private List<MasterFinisherPowerLevelDto> list;
		
		public MasterFinisherPowerLevel()
		{
			list = new List<MasterFinisherPowerLevelDto>();
		}
		
		public override void Initialize ()
		{
			string path = "Data/MasterFinisherPowerLevel";
			MasterFinisherPowerLevelEntity entity = Resources.Load(path) as MasterFinisherPowerLevelEntity;
			// Only the first sheet is read, and rows keep sheet order, which decides which
			// duplicate LastOrDefault returns.
			foreach (var param in entity.sheets[0].list) {
				var dto = new MasterFinisherPowerLevelDto(param);
				list.Add(dto);
			}
		}
		
		public MasterFinisherPowerLevelDto Get(int id)
		{
			return list.Where(i => i.id == id).LastOrDefault();
		}

		public MasterFinisherPowerLevelDto GetFromLevel(int level)
		{
			return list.Where(i => i.level == level).LastOrDefault();
		}
	}
}
