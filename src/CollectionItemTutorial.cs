/// <summary>
/// Tutorial 5: the collection button is lifted, with the hand cursor on it for the first message.
/// </summary>
public class CollectionItemTutorial : BaseTutorialProcess<CollectionItemTutorialContent>
{
    public CollectionItemTutorial() : base(TextKey.COLLECTION_ITEM_TUTORIAL_MESSAGE_01, TextKey.COLLECTION_ITEM_TUTORIAL_MESSAGE_02)
    {
    }

    protected override void ChangeStep(int index)
    {
        this.content.ShowCollectionItemButton();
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
