/*
 * Goods DTO, filled from a sheet row by ObjectUtil.CopyMemberVariable.
 */
namespace Game.Data {
	using UnityEngine;
	
	public class MasterGoodsDto : MasterGoodsEntity.Param
	{
		public MasterGoodsDto(MasterGoodsEntity.Param value)
		{
			ObjectUtil.CopyMemberVariable(this, value);
		}
	}
}
