/*
 * Loads the collection item master table from a Resources asset and looks rows up by id or by
 * goods id.
 */
namespace Game.Data {
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    public class MasterCollectionItem : BaseMasterData
    {
        private List<MasterCollectionItemDto> list;
        
        /// <summary>
        /// Reports the number of loaded rows, which is zero before Initialize has run.
        /// </summary>
        public int Count => list.Count;

        public MasterCollectionItem()
        {
            list = new List<MasterCollectionItemDto>();
        }
        
        public override void Initialize ()
        {
            string path = "Data/MasterCollectionItem";
            MasterCollectionItemEntity entity = Resources.Load(path) as MasterCollectionItemEntity;
            foreach (var param in entity.sheets[0].list) {
                var dto = new MasterCollectionItemDto(param);
                list.Add(dto);
            }
        }
        
        public MasterCollectionItemDto Get(int id)
        {
            return list.Where(i => i.id == id).LastOrDefault();
        }

        /// <summary>
        /// Matches the goodId column; with no match the result is null.
        /// </summary>
        public MasterCollectionItemDto GetFromGoodsId(int goodsId)
        {
            return list.Where(i => i.goodId == goodsId).LastOrDefault();
        }
    }
}
