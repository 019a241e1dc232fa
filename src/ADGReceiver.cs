/*
 * Empty handlers for ADG callbacks; each one discards its message string.
 */
using UnityEngine;


public class ADGReceiver : MonoBehaviour
{
	void ADGReceiveAd (string msg)
	{
	}
	
	void ADGFailedToReceiveAd (string msg)
	{
	}
	
	void ADGBrowserShow (string msg)
	{
	}
	
	void ADGBrowserClose (string msg)
	{
	}
}
