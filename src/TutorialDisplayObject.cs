/*
 * Records a transform's parent and sibling index when created and restores both in ReturnParent,
 * undoing any reparenting in between.
 */
using UnityEngine;

public class TutorialDisplayObject {

	Transform target;
	Transform parent;
	int index;


	public TutorialDisplayObject(Transform target) {
		this.target = target;
		parent = target.parent;
		index = target.GetSiblingIndex();
	}

	public void ReturnParent() {
		target.SetParent(parent);
		target.SetSiblingIndex(index);
	}
}
