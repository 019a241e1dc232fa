using UnityEngine;

namespace Generic
{
	/// <summary>
	/// MonoBehaviourの基底クラス
	/// </summary>
	public class BaseMonoBehaviour : MonoBehaviour
	{
	}
}
