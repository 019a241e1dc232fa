/*
 * Loads the boss story table from the first sheet of a Resources asset into a list and finds rows
 * by id, the last match winning, or null when none match.
 */
namespace Game.Data {
	using System.Collections.Generic;
	using System.Linq;
	using UnityEngine;

	public class MasterBossStory : BaseMasterData
	{
		private List<MasterBossStoryDto> list;
		
		public MasterBossStory()
		{
			list = new List<MasterBossStoryDto>();
		}
		
		public override void Initialize ()
		{
			string path = "Data/MasterBossStory";
			MasterBossStoryEntity entity = Resources.Load(path) as MasterBossStoryEntity;
			foreach (var param in entity.sheets[0].list) {
				var dto = new MasterBossStoryDto(param);
				list.Add(dto);
			}
		}
		
		public MasterBossStoryDto Get(int id)
		{
			return list.Where(i => i.id == id).LastOrDefault();
		}
	}
}
