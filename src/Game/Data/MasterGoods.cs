/*
 * Loads the goods master table and finds rows by id or by store product id, or lists the rows
 * flagged as registered in a store.
 */
namespace Game.Data {
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class MasterGoods : BaseMasterData
	{
		private List<MasterGoodsDto> list;
		
		public MasterGoods()
		{
			list = new List<MasterGoodsDto>();
		}
		
		public override void Initialize ()
		{
			string path = "Data/MasterGoods";
			MasterGoodsEntity entity = Resources.Load(path) as MasterGoodsEntity;
			foreach (var param in entity.sheets[0].list) {
				var dto = new MasterGoodsDto(param);
				list.Add(dto);
			}
		}
		
		public MasterGoodsDto Get(int id)
		{
			return list.Where(i => i.id == id).LastOrDefault();
		}

		public MasterGoodsDto GetFromProductId(string productId)
		{
			return list.Where(i => i.storeItemId == productId).LastOrDefault();
		}

		/// <summary>
		/// Returns a fresh list, so callers may change it without touching the table.
		/// </summary>
		public List<MasterGoodsDto> GetStoreRegisteredItems()
		{
			return list.Where(i => i.registeredStore).ToList();
		}
	}
}
