/*
 * Component with an empty Start, so attaching it has no effect at runtime.
 */
using UnityEngine;

public class Ship : MonoBehaviour
{
	void Start () {
	}
}
