/// <summary>
/// Tutorial 1: attacking; the swipe hand first, then the drop hand.
/// </summary>
public class AttackTutorial : BaseTutorialProcess<AttackTutorialContent>
{
    public AttackTutorial() : base(TextKey.ATTACK_TUTORIAL_MESSAGE_01, TextKey.ATTACK_TUTORIAL_MESSAGE_02)
    {
    }

    /// <summary>
    /// Index 0 shows only the swipe hand; every other index shows only the drop hand. Each step
    /// hides the hand the other step showed.
    /// </summary>
    protected override void ChangeStep(int index)
    {
        if (index == 0)
        {
            this.content.ShowSwipe();
            this.content.HideDrop();
        }
        else
        {
            this.content.HideSwipe();
            this.content.ShowDrop();
        }
    }

    /// <summary>
    /// Hides both hands before the base clears the rest.
    /// </summary>
    protected override void ClearContent()
    {
        this.content.HideSwipe();
        this.content.HideDrop();
        base.ClearContent();
    }
}
