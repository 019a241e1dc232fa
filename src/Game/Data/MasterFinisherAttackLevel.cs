/*
 * Loads the finisher attack level table from its Resources asset into DTOs and looks rows up by id
 * or by level.
 */
namespace Game.Data {
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;

	public class MasterFinisherAttackLevel : BaseMasterData
	{
		private List<MasterFinisherAttackLevelDto> list;
		
		public MasterFinisherAttackLevel()
		{
			list = new List<MasterFinisherAttackLevelDto>();
		}
		
		public override void Initialize ()
		{
			string path = "Data/MasterFinisherAttackLevel";
			// A missing or differently typed asset leaves entity null, and reading sheets then
			// throws; only sheet 0 is read.
			MasterFinisherAttackLevelEntity entity = Resources.Load(path) as MasterFinisherAttackLevelEntity;
			foreach (var param in entity.sheets[0].list) {
				var dto = new MasterFinisherAttackLevelDto(param);
				list.Add(dto);
			}
		}
		
		public MasterFinisherAttackLevelDto Get(int id)
		{
			return list.Where(i => i.id == id).LastOrDefault();
		}

		public MasterFinisherAttackLevelDto GetFromLevel(int level)
		{
			return list.Where(i => i.level == level).LastOrDefault();
		}
	}
}
