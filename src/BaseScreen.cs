/*
 * Base for home-scene screens that reads the shared Footer, Field and FieldBackground from
 * HomeSceneScreenManager.Instance, reports visibility via activeInHierarchy and leaves Initialize
 * and Show to subclasses.
 */
using UnityEngine;

public abstract class BaseScreen : BaseUIBehaviour, IInitialize
{
    public Footer Footer
    {
        get { return HomeSceneScreenManager.Instance.Footer; }
    }

    public Field Field
    {
        get { return HomeSceneScreenManager.Instance.Field; }
    }

    public FieldBackground FieldBackground
    {
        get { return HomeSceneScreenManager.Instance.FieldBackground; }
    }

    public bool IsDisplayed()
    {
        return gameObject.activeInHierarchy;
    }

    public abstract void Initialize();
    public abstract void Show();

}
