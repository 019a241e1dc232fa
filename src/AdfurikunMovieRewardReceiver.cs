/*
 * Registers its own GameObject with AdfurikunMovieRewardUtility at Start, so movie reward status
 * callbacks reach MovieRewardCallback. That method maps each status to a UnityEvent assigned in
 * the inspector. On iOS, the start of playback stops the BGM and mutes SE when sound effects are
 * enabled. Closing the ad restores both and forces portrait orientation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;


public class AdfurikunMovieRewardReceiver : MonoBehaviour
{
	[SerializeField] private UnityEvent onStartPlaying;
	[SerializeField] private UnityEvent onFinishedPlaying;
	[SerializeField] private UnityEvent onClose;

	void Start()
	{
		AdfurikunMovieRewardUtility.instance.setMovieRewardSrcObject(gameObject);
	}
	
	void MovieRewardCallback(ArrayList args)
	{
		// args[0] holds the status as an int and is cast to the enum; any status other than the
		// three handled is only logged.
		AdfurikunMovieRewardUtility.ADF_MovieStatus movieStatus = (AdfurikunMovieRewardUtility.ADF_MovieStatus)(int)args[0];
		
		Debug.Log("MovieRewardCallback. movieStatus = " + movieStatus);
		
		switch (movieStatus)
		{
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISHED:
			{
				// 動画再生完了時に呼ばれます
				OnFinishedPlaying();
				break;
			}
				
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE:
			{
				// 動画広告を閉じた時に呼ばれます
				OnAdClose();
				break;
			}
				
			case AdfurikunMovieRewardUtility.ADF_MovieStatus.STARTPLAYING:
			{
				// 動画広告の再生が開始した時に呼ばれます
				OnStartPlaying();
				break;
			}
		}
	}
	
	private void OnStartPlaying()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{	// iOS AdMovieKitの演出の一貫でミュートにしているので、
			// そのバグ回避の為、一旦BGMを停止する処理
			BGM.StopCurrentBGM(false);
			if (Setting.Instance.SEEnable)
			{
				SE.Mute = true;
			}
		}
		onStartPlaying.Invoke();
	}
	
	private void OnFinishedPlaying()
	{
		onFinishedPlaying.Invoke();
	}
	
	private void OnAdClose()
	{
		// Portrait is set before the onClose listeners run.
		Screen.orientation = ScreenOrientation.Portrait;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{	// iOS AdMovieKitの演出の一貫でミュートにしているので、
			// そのバグ回避の為、BGM再開処理
			BGM.ReplayBGM(true);
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer && Setting.Instance.SEEnable)
		{
			SE.Mute = false;
		}
		onClose.Invoke();
	}
}
