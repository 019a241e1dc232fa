// Stand-in for the Adfurikun rewarded-video SDK: playing a video reports start, finished and close
// at once to the registered object's MovieRewardCallback(ArrayList), args[0] the status as an int.
using System.Collections;
using UnityEngine;

public class AdfurikunMovieRewardUtility
{
	public enum ADF_MovieStatus { STARTPLAYING, FINISHED, CLOSE }

	private static AdfurikunMovieRewardUtility _instance;
	private GameObject srcObject;

	public static AdfurikunMovieRewardUtility instance
	{
		get { return _instance ?? (_instance = new AdfurikunMovieRewardUtility()); }
	}

	public void setMovieRewardSrcObject(GameObject obj)
	{
		Debug.Log("Adfurikun setMovieRewardSrcObject " + obj.name);
		this.srcObject = obj;
	}

	public void playMovieReward()
	{
		Debug.Log("Adfurikun playMovieReward");
		this.Report(ADF_MovieStatus.STARTPLAYING);
		this.Report(ADF_MovieStatus.FINISHED);
		this.Report(ADF_MovieStatus.CLOSE);
	}

	private void Report(ADF_MovieStatus status)
	{
		this.srcObject.SendMessage("MovieRewardCallback", new ArrayList { (int)status });
	}
}
