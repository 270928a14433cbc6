// Engine stand-in: a perspective camera's rays and screen points, and
// RectTransformUtility's screen-to-rectangle mapping. Nothing is rendered.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Scene.Objects())
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled && go.activeInHierarchy && go.CompareTag("MainCamera")) return c;
				}
				return null;
			}
		}

		float Tan { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ViewportPointToRay(Vector3 point)
		{
			Vector3 local = new Vector3((2 * point.x - 1) * Tan * Aspect, (2 * point.y - 1) * Tan, 1);
			// The ray starts at the camera, not on the near plane as in Unity.
			return new Ray(transform.position, transform.rotation * local);
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			return ViewportPointToRay(new Vector3(point.x / Screen.width, point.y / Screen.height, 0));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((l.x / (l.z * Tan * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * Tan) + 1) / 2 * Screen.height, l.z);
		}
	}

	public static class RectTransformUtility
	{
		/// <summary>Where the camera's ray through the screen point meets the rectangle's plane, in its local space.</summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			// Null gives false here; Unity treats a null camera as an overlay canvas and maps the
			// point.
			if (cam == null) return false;
			Ray ray = cam.ScreenPointToRay(screenPoint);
			Vector3 normal = rect.forward;
			float along = Vector3.Dot(ray.direction, normal);
			if (Math.Abs(along) < 1e-6f) return false;
			float t = Vector3.Dot(rect.position - ray.origin, normal) / along;
			if (t < 0) return false;
			localPoint = rect.InverseTransformPoint(ray.GetPoint(t));
			return true;
		}
	}
}
