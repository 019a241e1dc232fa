// Stand-in for Unity's engine: UnityEngine.UI. Nothing is drawn; the components hold their values.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;

		/// <summary>The object's RectTransform (a plain Transform is made one, as a UI object has).</summary>
		public RectTransform rectTransform
		{
			get { return this.transform as RectTransform ?? (RectTransform)this.gameObject.AddComponent(typeof(RectTransform)); }
		}
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;

		/// <summary>Lines times the font size, each line wrapping at the rect's width with a font-size-wide character.</summary>
		public float preferredHeight
		{
			get
			{
				int perLine = Math.Max(1, (int)(this.rectTransform.sizeDelta.x / this.fontSize));
				int lines = 0;
				foreach (var line in (this.text ?? "").Split('\n')) lines += Math.Max(1, (line.Length + perLine - 1) / perLine);
				return lines * this.fontSize;
			}
		}
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite;
	}

	public class Selectable : UIBehaviour { }

	public class Toggle : Selectable
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		bool isOnValue = true;

		/// <summary>Setting a new value runs onValueChanged with it.</summary>
		public bool isOn
		{
			get { return this.isOnValue; }
			set
			{
				if (this.isOnValue == value) return;
				this.isOnValue = value;
				this.onValueChanged.Invoke(value);
			}
		}
	}

	public class InputField : Selectable
	{
		public string text = "";
	}

	public class CanvasScaler : UIBehaviour
	{
		public Vector2 referenceResolution = new Vector2(800, 600);
	}
}
