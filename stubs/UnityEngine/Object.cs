// Stand-in for the Unity engine's UnityEngine.Object: the base of every engine object (name, identity,
// destroyed state that compares equal to null, Instantiate, Destroy, DontDestroyOnLoad, FindObjectOfType).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int s_NextId;
		int m_Id = System.Threading.Interlocked.Increment(ref s_NextId);
		internal bool m_Destroyed;
		/** A blank placeholder (StandInHost.BlankArt, or one the host made); copies keep the mark. */
		internal bool m_Blank;
		string m_Name = "";

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && ReferenceEquals(o, null)) return false;
			return this == o;
		}

		public override int GetHashCode() { return m_Id; }

		static bool IsGone(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		/// <summary>
		/// Two distinct destroyed objects compare equal here because both count as gone, while
		/// Unity compares two non-null references by instance id even after destruction, so there
		/// they differ.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsGone(a), bn = IsGone(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsGone(o); }

		/** A shallow copy with an identity of its own: the copy of a non-scene object (texture, material...). */
		internal virtual Object CloneAsset()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_Id = System.Threading.Interlocked.Increment(ref s_NextId);
			copy.m_Destroyed = false;
			return copy;
		}

		public static Object Instantiate(Object original) { return StandInWorld.Instantiate(original, null, true, null, null); }
		public static Object Instantiate(Object original, Transform parent) { return StandInWorld.Instantiate(original, parent, false, null, null); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return StandInWorld.Instantiate(original, parent, instantiateInWorldSpace, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return StandInWorld.Instantiate(original, null, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return StandInWorld.Instantiate(original, parent, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)StandInWorld.Instantiate(original, null, true, null, null); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)StandInWorld.Instantiate(original, parent, false, null, null); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)StandInWorld.Instantiate(original, parent, worldPositionStays, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)StandInWorld.Instantiate(original, null, true, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)StandInWorld.Instantiate(original, parent, true, position, rotation); }

		public static void Destroy(Object obj) { StandInWorld.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { StandInWorld.Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { StandInWorld.DestroyNow(obj); }
		/// <summary>
		/// allowDestroyingAssets is ignored, so an asset is destroyed like any other object, while
		/// Unity refuses to destroy an asset unless this flag is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { StandInWorld.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target) { StandInWorld.DontDestroyOnLoad(target); }

		public static Object FindObjectOfType(Type type)
		{
			Object[] all = StandInWorld.FindObjects(type, true);
			return all.Length > 0 ? all[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static Object[] FindObjectsOfType(Type type) { return StandInWorld.FindObjects(type, false); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			Object[] all = StandInWorld.FindObjects(typeof(T), false);
			T[] result = new T[all.Length];
			for (int i = 0; i < all.Length; i++) result[i] = (T)all[i];
			return result;
		}
	}
}
