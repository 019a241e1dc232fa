using System.Collections.Generic;
using UnityEngine;
using Game.Data;
using Generic.Events;

/// <summary>
/// Lazy singleton story player: Start loads a story's rows and dispatches "start"; each PlayData
/// moves to the next row and dispatches "play_data", and the one after the last row ends the story
/// with "play_complete".
/// </summary>
public class Story : EventDispatcher
{
	private static Story instance;
	private int storyId;
	private bool isStageStart;
	private List<StoryRowData> rows = new List<StoryRowData>();
	private int index = -1;

	public Story()
	{
	}

	public static Story Instance {
		get {
			if(instance == null) {
				instance = new Story();
			}
			return instance;
		}
	}

	/// <summary>
	/// The first row, or null when the story has none.
	/// </summary>
	public StoryRowData InitialData
	{
		get { return rows.Count > 0 ? rows[0] : null; }
	}

	/// <summary>
	/// The row last played.
	/// </summary>
	public StoryRowData Current
	{
		get { return rows[index]; }
	}

	/// <summary>
	/// Back to before the first row.
	/// </summary>
	public override void Initialize()
	{
		index = -1;
	}

	/// <summary>
	/// isStageStart is false for a story played after a stage's result.
	/// </summary>
	public void Start(int storyId, bool isStageStart = true)
	{
		this.storyId = storyId;
		this.isStageStart = isStageStart;

		MasterStory master = MasterDataManager.Instance.Get<MasterStory>();
		MasterStoryDto dto = master.Get(storyId);
		StoryDataEntity entity = Resources.Load("Data/Story/" + dto.fileName) as StoryDataEntity;
		rows = new List<StoryRowData>();
		foreach (var param in entity.sheets[0].list)
		{
			rows.Add(new StoryRowData(param));
		}
		index = -1;

		DispatchEvent(new StoryEvent(StoryEvent.START));
	}

	public void PlayData()
	{
		if (index + 1 < rows.Count)
		{
			index++;
			DispatchEvent(new StoryEvent(StoryEvent.PLAY_DATA));
			return;
		}

		Complete();
	}

	/// <summary>
	/// Marks the story read; the opening also completes the opening, a stage-start story moves the
	/// user to the stage and a stage-complete story moves on to the next stage.
	/// </summary>
	private void Complete()
	{
		User.Instance.AddReadStory(storyId);
		if (storyId == 1)
		{
			User.Instance.SetOpeningComplete();
		}

		if (isStageStart)
		{
			User.Instance.Status = UserStatus.Stage;
		}
		else
		{
			Stage.Instance.SetNextStageData();
		}
		User.Instance.Save();

		DispatchEvent(new StoryEvent(StoryEvent.PLAY_COMPETE));
	}
}
