/// <summary>
/// Tutorial 7: collection items dropped by senior enemies; one message on its content.
/// </summary>
public class DropCollectionItemTutorial : BaseTutorialProcess<DropCollectionItemTutorialContent>
{
    public DropCollectionItemTutorial() : base(TextKey.DROP_COLLECTION_ITEM_TUTORIAL_MESSAGE_01)
    {
    }
}
