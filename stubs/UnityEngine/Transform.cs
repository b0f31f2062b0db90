// Stand-in for the Unity engine: Transform, the pose of a GameObject in its parent's hierarchy.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentTransform ? parentTransform.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale
		{
			get { return parentTransform ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			// World position and rotation are kept, but localScale stays as it was, so the world
			// scale changes under a scaled parent; Unity's parent setter also adjusts localScale
			// to keep the world scale.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentLocal(value, localPosition, localRotation, localScale);
				position = p;
				rotation = r;
			}
		}

		public Transform root
		{
			get { return parentTransform ? parentTransform.root : this; }
		}

		internal void SetParentLocal(Transform newParent, Vector3 p, Quaternion r, Vector3 s)
		{
			if (parentTransform)
				parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent)
				newParent.children.Add(this);
			localPosition = p;
			localRotation = r;
			localScale = s;
		}

		internal Vector3 TransformPoint(Vector3 p)
		{
			Vector3 inParent = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform ? parentTransform.TransformPoint(inParent) : inParent;
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 inParent = parentTransform ? parentTransform.InverseTransformPoint(p) : p;
			Vector3 v = Quaternion.Inverse(localRotation) * (inParent - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public void Translate(Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position = position + (relativeTo == Space.World ? translation : rotation * translation);
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z), Space.Self);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			Rotate(eulerAngles, Space.Self);
		}

		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			if (relativeTo == Space.World)
				rotation = Quaternion.Euler(eulerAngles) * rotation;
			else
				localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z), Space.Self);
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}
	}
}
