/*
 * Base for shop list rows. Subclasses supply Initialize, and ShowLevelMax shows the max-level mark
 * and tints every filter image dim gray.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public abstract class BaseGoodsListItem : MonoBehaviour {
	[SerializeField] Image          levelMaxMark;
	[SerializeField] List<Image>    filterImages;

	public abstract void Initialize();

	public void ShowLevelMax() {
		levelMaxMark.gameObject.SetActive(true);

		foreach (var filterImage in filterImages) {
			filterImage.color = ColorUtil.Create(ColorCode.DimGray);
		}
	}

}
