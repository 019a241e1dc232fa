using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// ベーススクリーンマネージャー
/// </summary>
public class BaseScreenManager : MonoBehaviour
{
}
