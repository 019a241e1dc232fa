/*
 * Scene singleton that signs in to Lobi and submits ranking scores without overlapping sends.
 * processingData marks a send in flight. While it is set, new scores go into the cue list, where
 * each ranking id keeps only its highest score. When a send completes, the callback clears
 * processingData and schedules the next queued entry three seconds later. In the editor,
 * completion is simulated after 0.2 seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using Kayac.Lobi.SDK;


public class LobiRanking : MonoBehaviour
{
	private static LobiRanking instance;
	private List<SendRankingCueData> cue = new List<SendRankingCueData>();
	private SendRankingCueData processingData;

	public static LobiRanking Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (LobiRanking)FindObjectOfType(typeof(LobiRanking));
			}
			return instance;
		}
	}

	void OnDestroy()
	{
		instance = null;
	}

	void Start()
	{
		// The queue exists from construction, so a SendRanking arriving before Start is kept.
		SighUp("魔王No.");
	}

	public void SighUp(string userName)
	{
		LobiCoreAPIBridge.SignupWithBaseName(name, "SignupWithBaseNameCallback", userName);
	}
	
	public bool IsSignUp(string userName = null)
	{
		if (!LobiCoreBridge.IsSignedIn())
		{
			return false;
		}
		return true;
	}
	
	private void SignupWithBaseNameCallback(string message)
	{
	}

	public static void Show()
	{
		if (Application.isEditor)
		{
			return;
		}
		LobiRankingBridge.PresentRanking();
	}
	
	public void SendRanking(string rankingId, long score, bool forced = false)
	{
		// Outside the editor, nothing is sent or queued until signed in, so the score is dropped.
		if (!Application.isEditor && !LobiCoreBridge.IsSignedIn())
		{
			return;
		}
		SendRankingCueData cueData = new SendRankingCueData(rankingId, score);
		// A forced send skips the queue and overwrites processingData even while another send is
		// in flight.
		if (forced)
		{
			Send(cueData);	// 強制送信
			return;
		}
		if (processingData == null)
		{
			// When items are already queued, the new score joins the queue so that older entries
			// go first.
			if (cue.Count > 0)
			{
				AddCueData(cueData);
				SendCueData();
			}
			else
			{
				Send(cueData);
			}
		}
		else
		{
			AddCueData(cueData);
		}
	}
	
	private void Send(SendRankingCueData cueData)
	{
		processingData = cueData;
		if (Application.isEditor)
		{
			Invoke("OnEditorComplete", 0.2f);
		}
		else
		{
			LobiRankingAPIBridge.SendRanking(gameObject.name, "OnCompleteSendRanking", cueData.rankingId, cueData.score);
		}
	}
	
	private void OnEditorComplete()
	{
		OnCompleteSendRanking(string.Empty);
	}
	
	private void AddCueData(SendRankingCueData value)
	{
		// Example: with a queued score of 100 for an id, adding 80 is ignored and adding 150
		// replaces it.
		int index = cue.FindIndex((SendRankingCueData d) =>
		{
			return d.rankingId == value.rankingId;
		});
		if (index < 0)
		{	// キューに指定のランキングがなければ格納
			cue.Add(value);
			return;
		}
		else if (cue[index].score < value.score)
		{	// ハイスコアなら置き換え
			cue[index] = value;
		}
	}
	
	private void DelaySendCueData(float time = 3.0f)
	{
		// Only the pending delayed send is dropped, so only one is ever scheduled and a pending
		// OnEditorComplete still clears processingData.
		CancelInvoke("SendCueData");
		Invoke("SendCueData", time);
	}
	
	private void SendCueData()
	{
		if (cue.Count == 0)
		{
			return;
		}
		// A send is still running, so the next attempt comes three seconds later.
		if (processingData != null)
		{	// 多重送信防止
			DelaySendCueData();
			return;
		}
		SendRankingCueData sendData = cue[0];
		cue.RemoveAt(0);
		Send(sendData);
	}
	
	
	private void OnCompleteSendRanking(string message)
	{
		processingData = null;
		if (cue.Count > 0)
		{
			DelaySendCueData();
		}
	}
	
 	// ランキングの送信クラス
	private class SendRankingCueData
	{
		public string rankingId;
		public long score;
		
		public SendRankingCueData(string rankingId, long score)
		{
			this.rankingId = rankingId;
			this.score = score;
		}
	}
}
