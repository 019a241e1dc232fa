/*
 * Component whose Start and Update are empty, so attaching it has no effect at runtime.
 */
using UnityEngine;

public class ShopHero : MonoBehaviour
{
	void Start () {
	}
	
	void Update () {
	}
}
