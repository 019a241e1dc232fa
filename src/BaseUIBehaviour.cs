/*
 * Base MonoBehaviour for UI elements that wraps their RectTransform. The component is looked up
 * once and cached. The setters change one axis of the anchored position or size and keep the other
 * axis as it was.
 */
using UnityEngine;

public abstract class BaseUIBehaviour : MonoBehaviour {

	private RectTransform rectTransform;

    public float Y
    {
        get {
            return GetRectTransform().anchoredPosition.y;
        }
    }

    /// <summary>
    /// Looks up the RectTransform on first use and keeps it. If the object has none, the field
    /// stays null and every later call repeats the lookup.
    /// </summary>
    public RectTransform GetRectTransform()
    {
        if (rectTransform == null)
        {
            rectTransform = GetComponent<RectTransform>();
        }
        return rectTransform;
    }

    /// <summary>
    /// Only the height changes. sizeDelta is measured relative to the anchors, so with stretched
    /// vertical anchors the value acts as an offset rather than an absolute height.
    /// </summary>
    public void SetHeight(float value)
    {
        var size = GetRectTransform().sizeDelta;
        GetRectTransform().sizeDelta = new Vector2(size.x, value);
    }
    
    public void SetAnchoredPositionX(float value)
    {
        var position = GetRectTransform().anchoredPosition;
        GetRectTransform().anchoredPosition = new Vector2(value, position.y);
    }

    public void SetAnchoredPositionY(float value)
    {
        var position = GetRectTransform().anchoredPosition;
        GetRectTransform().anchoredPosition = new Vector2(position.x, value);
    }

    public void SetAnchoredPosition(Vector2 position)
    {
        GetRectTransform().anchoredPosition = position;
    }
    
    public void SetAnchoredPosition(float x, float y)
    {
        SetAnchoredPosition(new Vector2(x, y));
    }
    
    public void SetLocalScale(Vector3 scale)
    {
        GetRectTransform().localScale = scale;
    }
}
