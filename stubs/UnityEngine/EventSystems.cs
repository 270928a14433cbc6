// Engine stand-in: pointer events. A touch that begins over a shown UI object with pointer handlers
// gets OnPointerDown, then OnDrag while it moves and OnPointerUp when it lifts.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Sends touches to UI pointer handlers, remembering per finger which object a touch pressed so
	/// its moves and release reach that object.
	/// </summary>
	public class PointerEventData
	{
		public Vector2 position;
		public Camera pressEventCamera;
	}

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }

	public static class EventSystem
	{
		static readonly Dictionary<int, GameObject> pressed = new Dictionary<int, GameObject>();

		static bool Over(GameObject go, Vector2 point, Camera cam)
		{
			RectTransform rt = go.transform as RectTransform;
			if (rt == null || !RectTransformUtility.ScreenPointToLocalPointInRectangle(rt, point, cam, out Vector2 l)) return false;
			return l.x >= -rt.pivot.x * rt.sizeDelta.x && l.x <= (1 - rt.pivot.x) * rt.sizeDelta.x
				&& l.y >= -rt.pivot.y * rt.sizeDelta.y && l.y <= (1 - rt.pivot.y) * rt.sizeDelta.y;
		}

		internal static void Dispatch()
		{
			Camera cam = Camera.main;
			foreach (Touch t in Input.touches)
			{
				PointerEventData data = new PointerEventData { position = t.position, pressEventCamera = cam };
				if (t.phase == TouchPhase.Began)
				{
					GameObject top = null;
					// The last match in scene order wins; Unity picks the top raycast hit.
					foreach (GameObject go in Scene.Objects())
						if (go.activeInHierarchy && go.GetComponent<IPointerDownHandler>() != null && Over(go, t.position, cam)) top = go;
					if (top == null) continue;
					pressed[t.fingerId] = top;
					top.GetComponent<IPointerDownHandler>().OnPointerDown(data);
				}
				else if (pressed.TryGetValue(t.fingerId, out GameObject go) && go)
				{
					if (t.phase == TouchPhase.Moved) go.GetComponent<IDragHandler>()?.OnDrag(data);
					if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
					{
						pressed.Remove(t.fingerId);
						go.GetComponent<IPointerUpHandler>()?.OnPointerUp(data);
					}
				}
			}
		}

		internal static void Clear() { pressed.Clear(); }
	}
}
