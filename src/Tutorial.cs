/*
 * Runs one tutorial at a time and records which ids are finished. Initialize loads the saved
 * completion data and must run before IsComplete, Begin or Complete. Begin gets a process for the
 * id from TutorialProcessFactory, hides the native ad, keeps the process and dispatches a start
 * event. Callers then drive the process with StartProcess, Prev and Next. Complete ends and
 * releases the process, saves the id as done, may chain into a follow-up tutorial, shows the ad
 * again and dispatches a complete event. IsRuning reports whether a process is held.
 */
using UnityEngine;
using Game.Data;
using Generic.Events;

/// <summary>
/// チュートリアル管理
/// </summary>
public class Tutorial : EventDispatcher , IInitialize
{

    /// <summary>
    /// Created on first access to Instance. Unlike TextManager, the getter does not call
    /// Initialize, so the caller must.
    /// </summary>
    private static Tutorial instance;

	private UserTutorialData data;
    /// <summary>
    /// The id of the tutorial in progress. Complete sets it back to 0 unless it chains into another
    /// tutorial.
    /// </summary>
    private int tutorialId;
    private BaseTutorialProcess process;

    public int TutorialId { get { return this.tutorialId; } }

    #region パブリック

    public static Tutorial Instance
    {
        get
        {
            if(instance == null)
            {
                instance = new Tutorial();
            }
            return instance;
        }
    }

	public override void Initialize ()
	{
		this.data = SaveDataManager.Instance.Load<UserTutorialData>();
	}

	/// <summary>
	/// 完了済みか
	/// </summary>
	public bool IsComplete(int id)
	{
		return this.data.completeTutorials.Contains(id);
	}

    /// <summary>
    /// チュートリアル開始
    /// </summary>
    public void Begin(int id)
    {
		// A finished id is never restarted, and calling Begin with it changes nothing.
		if(IsComplete(id))
		{
			return;	
		}

        TutorialProcessFactory factory = new TutorialProcessFactory();
        BaseTutorialProcess process = factory.Create(id);
        // When the process refuses to begin, no start event is dispatched and a running tutorial
        // stays as it is.
        if (!process.CanBegin())
        {
            return;
        }

		if(NativeAdvertisement.Instance != null)
		{
			NativeAdvertisement.Instance.Hide();
		}

        // Any process already held is replaced here without End or Release being called on it.
        this.tutorialId = id;
        this.process = process;

        // 開始イベント
        this.DispatchEvent(new TutorialEvent("start", new TutorialEventData(this.tutorialId)));
    }

    /// <summary>
    /// StartProcess, Prev and Next call the held process, so they only apply between Begin and
    /// Complete.
    /// </summary>
    public void StartProcess()
    {
		this.process.Start();
    }

    /// <summary>
    /// 戻る
    /// </summary>
    public void Prev()
    {
        this.process.ChangePrev();
    }

    /// <summary>
    /// 進める
    /// </summary>
    public void Next()
    {
        this.process.ChangeNext();
    }

    /// <summary>
    /// 全て終了した
    /// </summary>
    public void Complete()
    {
        // The process is ended and released before the field is cleared, and only then does
        // IsRuning return false.
        this.process.End();
        this.process.Release();
        this.process = null;

        // チュートリアル完了保存
        this.data.completeTutorials.Add(this.tutorialId);
        this.data.Save();

		// After tutorial 6, if Stage reports a senior, tutorial 7 begins right away. The return
		// skips showing the ad and the complete event for 6, and the chained Begin sends its own
		// start event.
		if(this.tutorialId == 6 && Stage.Instance.IsExistsSenior())
		{
			Begin(7);
			return;
		}

        // After tutorial 2 the ad comes back only when the fever start effect finishes playing.
        // After any other tutorial it comes back at once.
        if (this.tutorialId == 2)
        {
            FeverStartEffect effect = HomeSceneScreenManager.Instance.GetEffect<FeverStartEffect>();
            effect.Play().OnComplete(()=> {
                if (NativeAdvertisement.Instance != null)
                {
                    NativeAdvertisement.Instance.Show();
                }
            });
        }
        else 
		{
	        if(NativeAdvertisement.Instance != null)
			{
				NativeAdvertisement.Instance.Show();
			}
		}


        // The id is cleared before the complete event is sent, so listeners see 0 as the current
        // id.
        this.tutorialId = 0;

        this.DispatchEvent(new TutorialEvent("complete", null));
    }

    public bool IsRuning()
    {
        return this.process != null;
    }



    #endregion
}

public class TutorialProcessFactory
{
    #region パブリック

    public TutorialProcessFactory()
    { }

    /// <summary>
    /// Maps ids 1 to 7 to their process types. The order of the checks doesn't matter, and any
    /// other id returns null.
    /// </summary>
    public BaseTutorialProcess Create(int id)
    {
        BaseTutorialProcess process = null;

        if (id == 1)
        {
            process = new AttackTutorial();
        }
        else if (id == 3)
        {
            process = new FinisherTutorial();
        }
        else if (id == 2)
        {
            process = new FeverTutorial();
        }
        else if (id == 4)
        {
            process = new ShopTutorial();
        }
		else if (id == 5)
        {
            process = new CollectionItemTutorial();
        }
		else if (id == 6)
        {
            process = new EndlessModeTutorial();
        }
		else if(id == 7)
		{
			process = new DropCollectionItemTutorial();
		}


        return process;
    }
    #endregion
}
