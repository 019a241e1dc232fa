/// <summary>
/// Tutorial 4: the shop button is lifted and enabled; tapping it opens the shop, which completes the
/// tutorial (ShopScreen.Show), so no close button is shown.
/// </summary>
public class ShopTutorial : BaseTutorialProcess<ShopTutorialContent>
{
    public ShopTutorial() : base(TextKey.SHOP_TUTORIAL_MESSAGE_01)
    {
    }

    protected override bool IsClosable()
    {
        return false;
    }

    protected override void ClearContent()
    {
        this.content.Clear();
        base.ClearContent();
    }
}
