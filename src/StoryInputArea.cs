/*
 * Empty UI behaviour; StoryScreen only turns its object on and off.
 */
using UnityEngine;
using DG.Tweening;
using Generic.Events;

public class StoryInputArea : BaseUIBehaviour {
}
