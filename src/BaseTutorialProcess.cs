/// <summary>
/// One scripted tutorial: shows its content on the tutorial screen and steps through its messages
/// with the prev / next / close buttons. Saving and the start / complete events stay in Tutorial.
/// </summary>
public abstract class BaseTutorialProcess
{
    /// <summary>Text keys of the messages, in the order they are shown.</summary>
    private string[] messageKeys;
    private int index;
    private TutorialScreen screen;

    protected BaseTutorialProcess(params string[] messageKeys)
    {
        this.messageKeys = messageKeys;
    }

    #region パブリック

    /// <summary>
    /// Whether the tutorial applies now; a refusal starts nothing.
    /// </summary>
    public virtual bool CanBegin()
    {
        return true;
    }

    /// <summary>
    /// Shows the content and the first message.
    /// </summary>
    public void Start()
    {
        this.screen = HomeSceneScreenManager.Instance.GetScreen<TutorialScreen>();
        this.index = 0;
        this.ShowContent(this.screen);
        this.ChangeMessage();
    }

    /// <summary>
    /// 戻る
    /// </summary>
    public void ChangePrev()
    {
        if (this.index > 0)
        {
            this.index--;
            this.ChangeMessage();
        }
    }

    /// <summary>
    /// 進める
    /// </summary>
    public void ChangeNext()
    {
        if (this.index < this.messageKeys.Length - 1)
        {
            this.index++;
            this.ChangeMessage();
        }
    }

    /// <summary>
    /// Puts back what the content changed.
    /// </summary>
    public void End()
    {
        this.ClearContent();
    }

    /// <summary>
    /// Drops the references taken in Start.
    /// </summary>
    public virtual void Release()
    {
        this.screen = null;
    }

    #endregion

    /// <summary>
    /// Shows the content when the tutorial starts.
    /// </summary>
    protected abstract void ShowContent(TutorialScreen screen);

    /// <summary>
    /// Undoes ShowContent and the steps.
    /// </summary>
    protected abstract void ClearContent();

    /// <summary>
    /// The content's part of message <paramref name="index"/>; called each time it is shown.
    /// </summary>
    protected virtual void ChangeStep(int index)
    {
    }

    /// <summary>
    /// The close button is shown on the last message; a tutorial closed another way hides it.
    /// </summary>
    protected virtual bool IsClosable()
    {
        return true;
    }

    /// <summary>
    /// Prev is shown after the first message, next before the last, close on the last.
    /// </summary>
    private void ChangeMessage()
    {
        bool last = this.index == this.messageKeys.Length - 1;

        this.screen.SetMessage(this.messageKeys[this.index]);
        this.SetButton(TutorialScreen.BUTTON_PREV, this.index > 0);
        this.SetButton(TutorialScreen.BUTTON_NEXT, !last);
        this.SetButton(TutorialScreen.BUTTON_CLOSE, last && this.IsClosable());

        this.ChangeStep(this.index);
    }

    private void SetButton(int id, bool show)
    {
        if (show)
        {
            this.screen.ShowButton(id);
        }
        else
        {
            this.screen.HideButton(id);
        }
    }
}

/// <summary>
/// A tutorial process showing one content of type <typeparamref name="T"/>.
/// </summary>
public abstract class BaseTutorialProcess<T> : BaseTutorialProcess where T : BaseTutorialContent
{
    protected T content;

    protected BaseTutorialProcess(params string[] messageKeys) : base(messageKeys)
    {
    }

    public override void Release()
    {
        base.Release();
        this.content = null;
    }

    protected override void ShowContent(TutorialScreen screen)
    {
        this.content = screen.GetContent<T>();
        this.content.Show();
    }

    protected override void ClearContent()
    {
        this.content.Hide();
    }
}
