using Generic.Events;

/// <summary>
/// Carries the tutorial id; the parameterless constructor leaves it at 0.
/// </summary>
public class TutorialEventData
{
    private int tutorialId;

	public TutorialEventData()
	{
	}

	public TutorialEventData(int id)
	{
        tutorialId = id;
	}

    public int TutorialId
    {
        get { return tutorialId; }
    }
}

public class TutorialEvent : Event
{
    public const string START = "start";

    private TutorialEventData data;

    public TutorialEvent(string type, TutorialEventData data = null) : base(type)
    {
        this.data = data;
    }

    public TutorialEventData Data
    {
        get { return data; }
    }
}
