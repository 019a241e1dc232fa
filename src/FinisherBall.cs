/*
 * Shows the finisher orb size for the current charge status: at most one of the three objects is
 * active. A status other than Full, Middle or Small leaves all three hidden.
 */
using UnityEngine;

public class FinisherBall : MonoBehaviour
{
	[SerializeField] private GameObject				large;
	[SerializeField] private GameObject				middle;
	[SerializeField] private GameObject				small;

	public void Show()
	{
		Finisher.FinisherChargeStatus status = Finisher.Instance.GetChageStatus();
		this.large.SetActive(status == Finisher.FinisherChargeStatus.Full);
		this.middle.SetActive(status == Finisher.FinisherChargeStatus.Middle);
		this.small.SetActive(status == Finisher.FinisherChargeStatus.Small);
	}

	public void Hide()
	{
		this.large.SetActive(false);
		this.middle.SetActive(false);
		this.small.SetActive(false);
	}
}
