// Engine stand-in: the UI components (UnityEngine.UI) as state for the host to show, a Button whose
// onClick the host invokes, and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		internal List<UnityAction> listeners = new List<UnityAction>();
		internal List<(GameObject target, string method, object argument)> persistent = new List<(GameObject, string, object)>();
		public void AddListener(UnityAction call) { listeners.Add(call); }

		/// <summary>A call saved with the scene or prefab: the method by name on the target object's scripts.</summary>
		public void AddPersistentListener(GameObject target, string method, object argument = null) { persistent.Add((target, method, argument)); }

		public void Invoke()
		{
			foreach ((GameObject target, string method, object argument) in persistent.ToArray()) target.SendMessage(method, argument);
			foreach (UnityAction a in listeners.ToArray()) a();
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Image : Graphic { }

	public class Text : Graphic
	{
		public string text = "";
		public FontStyle fontStyle;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Scrollbar : Selectable { }

	public class ScrollRect : Behaviour
	{
		public enum ScrollbarVisibility { Permanent, AutoHide, AutoHideAndExpandViewport }
		public Scrollbar verticalScrollbar;
		public ScrollbarVisibility verticalScrollbarVisibility;
	}
}
