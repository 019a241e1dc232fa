using UnityEngine;

/// <summary>
/// Sets the sorting layer of the renderers on its object, such as a particle effect's.
/// </summary>
public class SortingLayer : MonoBehaviour
{
	/// <summary>
	/// ソーティングレイヤー名
	/// </summary>
	public string LayerName
	{
		set
		{
			foreach (var renderer in GetComponents<Renderer>())
			{
				renderer.sortingLayerName = value;
			}
		}
	}
}
