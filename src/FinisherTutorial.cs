/// <summary>
/// Tutorial 3: the finisher at full charge; one hand cursor clip a message, the boss life gauge lifted
/// on the last.
/// </summary>
public class FinisherTutorial : BaseTutorialProcess<FinisherTutorialContent>
{
    public FinisherTutorial() : base(TextKey.FINISHER_TUTORIAL_MESSAGE_01, TextKey.FINISHER_TUTORIAL_MESSAGE_02, TextKey.FINISHER_TUTORIAL_MESSAGE_03)
    {
    }

    protected override void ChangeStep(int index)
    {
        if (index == 0)
        {
            this.content.PlayChargeEffect();
            this.content.HideBossLifeGauge();
            this.content.PlayHandCursor1();
        }
        else if (index == 1)
        {
            this.content.PlayChargeMaxEffect();
            this.content.HideBossLifeGauge();
            this.content.PlayHandCursor2();
        }
        else
        {
            this.content.PlayChargeMaxEffect();
            this.content.ShowBossLifeGauge();
            this.content.PlayHandCursor3();
        }
    }

    protected override void ClearContent()
    {
        this.content.Clear();
        base.ClearContent();
    }
}
