/// <summary>
/// Tutorial 6: endless mode; the boss level is lifted, with the hand cursor on it for the first message.
/// </summary>
public class EndlessModeTutorial : BaseTutorialProcess<EndlessModeTutorialContent>
{
    public EndlessModeTutorial() : base(TextKey.ENDLESS_TUTORIAL_MESSAGE_01, TextKey.ENDLESS_TUTORIAL_MESSAGE_02)
    {
    }

    protected override void ChangeStep(int index)
    {
        this.content.ShowBossLevel();
        if (index == 0)
        {
            this.content.ShowHandCursor();
        }
        else
        {
            this.content.HideHandCursor();
        }
    }

    protected override void ClearContent()
    {
        this.content.HideHandCursor();
        this.content.Clear();
        base.ClearContent();
    }
}
