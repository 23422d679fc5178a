// Engine stand-in: the camera's view onto the world, rays, and colliders hit by their bounds.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Screen {
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
	}

	/// An orthographic camera: orthographicSize world units from the centre of the screen to its top.
	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		float UnitsPerPixel {
			get { return 2f * orthographicSize / Screen.height; }
		}

		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 centre = transform.position;
			Vector3 origin = new Vector3 (centre.x + (position.x - Screen.width / 2f) * UnitsPerPixel, centre.y + (position.y - Screen.height / 2f) * UnitsPerPixel, centre.z);
			return new Ray (origin, new Vector3 (0f, 0f, 1f));
		}

		public Vector3 WorldToViewportPoint (Vector3 position) {
			Vector3 centre = transform.position;
			float halfHeight = orthographicSize;
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			return new Vector3 ((position.x - centre.x + halfWidth) / (2f * halfWidth), (position.y - centre.y + halfHeight) / (2f * halfHeight), position.z - centre.z);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	/// A box of size around its centre, in the object's space.
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Contains (float x, float y) {
			Vector3 min = transform.TransformPoint (center - size / 2f);
			Vector3 max = transform.TransformPoint (center + size / 2f);
			return x >= Mathf.Min (min.x, max.x) && x <= Mathf.Max (min.x, max.x) && y >= Mathf.Min (min.y, max.y) && y <= Mathf.Max (min.y, max.y);
		}
	}

	public static class Physics {
		/// The first active and enabled box collider that the ray (along z) passes through.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = default(RaycastHit);
			foreach (BoxCollider collider in Engine.ActiveComponents<BoxCollider> ()) {
				if (collider.enabled && collider.Contains (ray.origin.x, ray.origin.y)) {
					hitInfo.collider = collider;
					hitInfo.point = new Vector3 (ray.origin.x, ray.origin.y, collider.transform.position.z);
					return true;
				}
			}
			return false;
		}
	}
}
