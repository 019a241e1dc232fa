/*
 * Item DTO built by passing a sheet row to ObjectUtil.CopyMemberVariable.
 */
namespace Game.Data {
	using UnityEngine;
	
	public class MasterItemDto : MasterItemEntity.Param
	{
		public MasterItemDto(MasterItemEntity.Param value)
		{
			ObjectUtil.CopyMemberVariable(this, value);
		}
	}
}
