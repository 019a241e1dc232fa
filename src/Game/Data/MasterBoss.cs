/*
 * Defines the base type that every master table extends, whose Initialize does nothing by default.
 * Also defines the boss table, which fills itself from the first sheet of a Resources asset and
 * answers lookups by id.
 */
namespace Game.Data {
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    
    public class BaseMasterData
    {
        public BaseMasterData()
        {
        }

        public virtual void Initialize()
        {
        }
    }

    public class MasterBoss : BaseMasterData
    {
        private List<MasterBossDto> list;
        
        public MasterBoss()
        {
            list = new List<MasterBossDto>();
        }
        
        public override void Initialize ()
        {
            string path = "Data/MasterBoss";
            MasterBossEntity entity = Resources.Load(path) as MasterBossEntity;
            foreach (var param in entity.sheets[0].list) {
                var dto = new MasterBossDto(param);
                list.Add(dto);
            }
        }
        
        public MasterBossDto Get(int id)
        {
            // With duplicate ids the later row in the sheet wins, and an unknown id returns null.
            return list.Where(i => i.id == id).LastOrDefault();
        }
    }
}
