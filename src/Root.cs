/*
 * Gives global access to the scene's Root component, found once and cached until that component is
 * destroyed.
 */
using UnityEngine;

public class Root : Behaviour
{
    private static Root instance;

    public Root()
    {
    }

    public static Root Instance
    {
        get
        {
            if(Root.instance == null)
            {
                // Returns null when no active Root exists in the scene.
                instance = (Root)FindObjectOfType(typeof(Root));
            }
            return instance;
        }
    }

    void OnDestroy()
    {
        Debug.Log("Root.OnDestroy()");
        // Clearing the cache makes the next Instance access search the scene again.
        Root.instance = null;
    }
}
