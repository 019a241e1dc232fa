/*
 * Combines one collection item's master row, its boss-specific row and the player's saved record
 * into a single read-only view. Number comes from the boss row, Count and TotalValue from the
 * player record, and every other property from the master row.
 */
namespace Game.Data
{
    using UnityEngine;
    
    public class CollectionItemData
    {
        private MasterCollectionItemDto collectionItemDto;
        private MasterBossCollectionItemDto bossCollectionItemDto;
        private UserCollectionItemData userCollectionItemData;
    
        /// <summary>
        /// The sources are stored as given, and a property throws only when its own source is null,
        /// so a view without user data can still serve master fields.
        /// </summary>
        public CollectionItemData(
          MasterCollectionItemDto collectionItemDto, 
          MasterBossCollectionItemDto bossCollectionItemDto, 
          UserCollectionItemData userCollectionItemData)
        {
            this.collectionItemDto = collectionItemDto;
            this.bossCollectionItemDto = bossCollectionItemDto;
            this.userCollectionItemData = userCollectionItemData;
        }

        public int Id => collectionItemDto.id;
        public int Number => bossCollectionItemDto.number;
        public string DescriptionKey => collectionItemDto.descriptionKey;
        public string HaveDescriptionKey => collectionItemDto.haveDescriptionKey;
        public int GoodId => collectionItemDto.goodId;
        public long Count => userCollectionItemData.count;
        public long TotalValue => userCollectionItemData.totalValue;
        public long Value => collectionItemDto.value;
    }
}
