/*
 * Shows the pixel screen size as width x height, e.g. 1080x1920, once at start.
 */
using UnityEngine.UI;
using UnityEngine;

public class ScreenSize : MonoBehaviour
{
	public Text text;

    // Use this for initialization
    void Start()
    {
		text.text = "" + Screen.width + "x" + Screen.height;
    }
}
