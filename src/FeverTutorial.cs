/// <summary>
/// Tutorial 2: fever; the partner is shown first, then the hand cursor on it. Fever starts when it
/// completes (Tutorial.Complete).
/// </summary>
public class FeverTutorial : BaseTutorialProcess<FeverTutorialContent>
{
    public FeverTutorial() : base(TextKey.FEVER_TUTORIAL_MESSAGE_01, TextKey.FEVER_TUTORIAL_MESSAGE_02)
    {
    }

    /// <summary>
    /// Begun on every power drop; applies only once fever is ready, and never over a running
    /// tutorial (itself or the finisher's).
    /// </summary>
    public override bool CanBegin()
    {
        return Fever.Instance.IsReady() && !Tutorial.Instance.IsRuning();
    }

    protected override void ChangeStep(int index)
    {
        this.content.ShowPartner();
        if (index == 0)
        {
            this.content.HideHandCursor();
        }
        else
        {
            this.content.ShowHandCursor();
        }
    }

    protected override void ClearContent()
    {
        this.content.Clear();
        base.ClearContent();
    }
}
