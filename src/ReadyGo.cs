/*
 * Toggles the ready-go object. ShowCloud also activates both cloud children; Hide and
 * OnCompletePlay deactivate only this object, so the clouds stay active for the next Show.
 */
using UnityEngine;
using DG.Tweening;

public class ReadyGo : MonoBehaviour
{
	[SerializeField] private GameObject			cloudLeft;
	[SerializeField] private GameObject			cloudRight;

	public void Show()
	{
		this.gameObject.SetActive(true);
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}

	public void ShowCloud()
	{
		this.gameObject.SetActive(true);
		this.cloudLeft.SetActive(true);
		this.cloudRight.SetActive(true);
	}

	public void OnCompletePlay()
	{
		Hide();
	}
}
