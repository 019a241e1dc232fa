/*
 * Shows SystemInfo.deviceModel in the serialized Text once, when the component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeviceModel : MonoBehaviour
{
    [SerializeField]
    private Text text;

    // Use this for initialization
    void Start()
    {
        this.text.text = SystemInfo.deviceModel;
    }
}
