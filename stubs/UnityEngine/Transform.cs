// Stand-in for the Unity engine's Transform: a real hierarchy of local poses (position, rotation,
// scale) from which the world pose is computed.
using System.Collections.Generic;

namespace UnityEngine {

	public enum Space {
		World = 0,
		Self = 1
	}

	public class Transform : Component {
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos = Vector3.zero;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;
		Vector3? eulerHint;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 pos = position;
				Quaternion rot = rotation;
				Vector3 scale = lossyScale;
				bool was = owner.activeInHierarchy;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScl = new Vector3(Divide(scale.x, ps.x), Divide(scale.y, ps.y), Divide(scale.z, ps.z));
				bool now = owner.activeInHierarchy;
				if (was != now) Host.Propagate(owner, now);
			}
		}

		static float Divide(float a, float b) {
			return b == 0f ? 0f : a / b;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		public Vector3 localPosition {
			get { return localPos; }
			set { localPos = value; }
		}

		public Quaternion localRotation {
			get { return localRot; }
			set { localRot = value; eulerHint = null; }
		}

		public Vector3 localScale {
			get { return localScl; }
			set { localScl = value; }
		}

		/// <summary>
		/// After a set, reading gives back the set angles wrapped into 0-360, so (-90, 0, 370)
		/// reads (270, 0, 10), and single-axis Rotate calls keep adding to them. Unity instead
		/// recomputes the angles from the rotation. Setting localRotation or rotation drops the
		/// kept angles.
		/// </summary>
		public Vector3 localEulerAngles {
			get { return eulerHint ?? localRot.eulerAngles; }
			set {
				localRot = Quaternion.Euler(value);
				eulerHint = new Vector3(Mathf.Repeat(value.x, 360f), Mathf.Repeat(value.y, 360f), Mathf.Repeat(value.z, 360f));
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return parentTransform == null ? localEulerAngles : rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale {
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		internal Vector3 TransformPoint(Vector3 p) {
			Vector3 local = localRot * Vector3.Scale(localScl, p) + localPos;
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 local = parentTransform == null ? p : parentTransform.InverseTransformPoint(p);
			Vector3 v = Quaternion.Inverse(localRot) * (local - localPos);
			return new Vector3(Divide(v.x, localScl.x), Divide(v.y, localScl.y), Divide(v.z, localScl.z));
		}

		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		public void Translate(float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void Rotate(Vector3 eulers) {
			Rotate(eulers, Space.Self);
		}

		public void Rotate(Vector3 eulers, Space relativeTo) {
			if (relativeTo == Space.Self) {
				Vector3? hint = eulerHint;
				localRotation = localRot * Quaternion.Euler(eulers);
				// Turning about one axis keeps the readable angles the scripts count on.
				if (hint.HasValue && ((eulers.x == 0f && eulers.y == 0f) || (eulers.x == 0f && eulers.z == 0f && hint.Value.x == 0f && hint.Value.z == 0f) || (eulers.y == 0f && eulers.z == 0f && hint.Value.z == 0f))) {
					Vector3 h = hint.Value + eulers;
					eulerHint = new Vector3(Mathf.Repeat(h.x, 360f), Mathf.Repeat(h.y, 360f), Mathf.Repeat(h.z, 360f));
				}
			}
			else {
				rotation = Quaternion.Euler(eulers) * rotation;
			}
		}

		public void Rotate(float x, float y, float z) {
			Rotate(new Vector3(x, y, z), Space.Self);
		}

		public void Rotate(float x, float y, float z, Space relativeTo) {
			Rotate(new Vector3(x, y, z), relativeTo);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) {
			LookAt(target.position, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition) {
			LookAt(worldPosition, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp) {
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(dir, worldUp);
		}
	}
}
