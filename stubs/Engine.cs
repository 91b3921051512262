// Stand-in for the Unity engine's objects and player loop (UnityEngine), not Unity itself: only the
// members that src/ calls, plus Engine, the frame loop that the host drives in place of the player.
// Destroy and LoadLevel take effect at once rather than at the end of the frame, and a coroutine
// that waits on a WWW holds its frame until the download is done.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool mDestroyed = false;

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if(go != null) {
				Engine.mObjects.Remove(go);
				go.transform.SetParent(null);
				foreach(Component comp in go.mComponents)
					comp.mDestroyed = true;
				foreach(Transform child in go.transform.mChildren.ToArray())
					Destroy(child.gameObject);
			}
			obj.mDestroyed = true;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			((GameObject)obj).mKept = true;
		}

		// As in Unity, a destroyed object equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = ReferenceEquals(a, null) || a.mDestroyed;
			bool bGone = ReferenceEquals(b, null) || b.mDestroyed;
			return ReferenceEquals(a, b) || (aGone && bGone);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> mComponents = new List<Component>();
		internal bool mKept = false;
		private bool mActive = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.mObjects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return mActive; } }

		internal bool activeInHierarchy { get { return mActive && (transform.mParent == null || transform.mParent.gameObject.activeInHierarchy); } }

		internal bool kept { get { return mKept || (transform.mParent != null && transform.mParent.gameObject.kept); } }

		public void SetActive(bool value)
		{
			mActive = value;
		}

		/// <summary>
		/// Calls Awake at once; Start runs before the object's first Update.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T comp = new T();
			comp.name = name;
			comp.gameObject = this;
			mComponents.Add(comp);
			Engine.call(comp, "Awake");
			return comp;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)mComponents.Find(comp => comp is T);
		}

		public static GameObject Find(string name)
		{
			return Engine.mObjects.Find(go => go.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Quaternion rotation = Quaternion.Euler(0, 0, 0);
		internal Transform mParent;
		internal List<Transform> mChildren = new List<Transform>();

		public int childCount { get { return mChildren.Count; } }

		public void SetParent(Transform parent)
		{
			if((object)mParent != null)
				mParent.mChildren.Remove(this);
			mParent = parent;
			if(parent != null)
				parent.mChildren.Add(this);
		}

		public Transform GetChild(int index)
		{
			return mChildren[index];
		}

		/// <summary>
		/// A direct child of that name, or null.
		/// </summary>
		public Transform FindChild(string name)
		{
			return mChildren.Find(child => child.name == name);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;
	}

	public class WaitForSeconds
	{
		internal float mSeconds;

		public WaitForSeconds(float seconds)
		{
			mSeconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted = false;

		/// <summary>
		/// Calls the method of that name, private too, after that many seconds of engine time.
		/// </summary>
		public void Invoke(string methodName, float time)
		{
			Engine.mInvokes.Add(new Engine.Routine(this, null, time, methodName));
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)Engine.call(this, methodName));
		}

		/// <summary>
		/// Runs to the first yield at once, then resumes in later frames after null, a
		/// WaitForSeconds or a WWW.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.resume(new Engine.Routine(this, routine, 0, null));
		}
	}

	/// <summary>
	/// The frame loop. The host registers a builder for each scene, loads one with
	/// Application.LoadLevel and runs frames of engine time, faster than wall time.
	/// </summary>
	public static class Engine
	{
		public static float step = 0.02f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> mObjects = new List<GameObject>();
		internal static List<Routine> mInvokes = new List<Routine>();
		internal static List<Func<bool>> mTweens = new List<Func<bool>>();
		private static List<Routine> mRoutines = new List<Routine>();
		private static int mFrames = 0;

		public static float time { get { return mFrames * step; } }

		internal class Routine
		{
			public MonoBehaviour mOwner;
			public IEnumerator mBody;
			public object mWait;
			public float mDue;
			public string mMethod;

			public Routine(MonoBehaviour owner, IEnumerator body, float delay, string method)
			{
				mOwner = owner;
				mBody = body;
				mDue = time + delay;
				mMethod = method;
			}

			public bool ready()
			{
				WWW www = mWait as WWW;
				if(www != null)
					return www.wait();
				return time >= mDue;
			}
		}

		/// <summary>
		/// Runs that many seconds of engine time, a frame each step.
		/// </summary>
		public static void run(float seconds)
		{
			for(int count = (int)Math.Round(seconds / step); count > 0; count--)
				frame();
		}

		/// <summary>
		/// One frame: due Starts, Updates, Invokes, coroutines and tweens, in that order.
		/// </summary>
		public static void frame()
		{
			mFrames++;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach(GameObject go in mObjects.ToArray())
				if(go.activeInHierarchy)
					foreach(Component comp in go.mComponents)
						if(comp is MonoBehaviour && ((MonoBehaviour)comp).enabled)
							live.Add((MonoBehaviour)comp);
			foreach(MonoBehaviour mb in live)
				if(!mb.mStarted && !mb.mDestroyed) {
					mb.mStarted = true;
					call(mb, "Start");
				}
			foreach(MonoBehaviour mb in live)
				if(!mb.mDestroyed)
					call(mb, "Update");
			foreach(Routine invoke in mInvokes.ToArray())
				if(invoke.ready() && mInvokes.Remove(invoke) && invoke.mOwner != null)
					call(invoke.mOwner, invoke.mMethod);
			foreach(Routine routine in mRoutines.ToArray())
				if(routine.ready() && mRoutines.Remove(routine))
					resume(routine);
			foreach(Func<bool> tween in mTweens.ToArray())
				if(!tween())
					mTweens.Remove(tween);
		}

		/// <summary>
		/// Quits and starts the player anew: every object, coroutine, Invoke and tween is gone,
		/// time is 0 and PlayerPrefs are read again from their file.
		/// </summary>
		public static void reset()
		{
			foreach(GameObject go in mObjects.ToArray())
				Object.Destroy(go);
			mInvokes.Clear();
			mRoutines.Clear();
			mTweens.Clear();
			mFrames = 0;
			Application.loadedLevelName = string.Empty;
			PlayerPrefs.mValues = null;
		}

		internal static void resume(Routine routine)
		{
			if(routine.mOwner != null && routine.mBody.MoveNext()) {
				routine.mWait = routine.mBody.Current;
				WaitForSeconds wait = routine.mWait as WaitForSeconds;
				routine.mDue = time + (wait != null ? wait.mSeconds : 0);
				mRoutines.Add(routine);
			}
		}

		internal static object call(object target, string methodName)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return method == null ? null : method.Invoke(target, null);
		}
	}
}
