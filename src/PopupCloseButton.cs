/*
 * Image button subtype for popup close buttons, adding no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupCloseButton : ImageButton {
}
