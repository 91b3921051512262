// Stand-in for Unity's Java bridge to Android and for the two Java classes that the game reaches
// through it, not the bridge or a device: AndroidJavaClass finds the Java class by its name among
// the classes below and calls their members by reflection. The UI thread is the caller's.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		internal object mObject;
		internal Type mType;

		internal AndroidJavaObject(object obj, Type type)
		{
			mObject = obj;
			mType = type;
		}

		public void Call(string methodName, params object[] args)
		{
			invoke(mObject, methodName, args);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return wrap<T>(invoke(null, methodName, args));
		}

		public T GetStatic<T>(string fieldName)
		{
			return wrap<T>(mType.GetField(fieldName).GetValue(null));
		}

		public void Dispose() {}

		object invoke(object target, string methodName, object[] args)
		{
			object[] values = Array.ConvertAll(args, arg => arg is AndroidJavaObject ? ((AndroidJavaObject)arg).mObject : arg);
			return mType.GetMethod(methodName).Invoke(target, values);
		}

		static T wrap<T>(object value)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(value, value.GetType()) : (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(null, typeof(AndroidJavaClass).Assembly.GetType(className))
		{
			if(mType == null)
				throw new Exception("java.lang.ClassNotFoundException: " + className);
		}
	}
}

namespace android.app
{
	public class Activity
	{
		public void runOnUiThread(AndroidJavaRunnable action)
		{
			action();
		}
	}
}

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static android.app.Activity currentActivity = new android.app.Activity();
	}
}

namespace com.telvirex.notify.lib
{
	/// <summary>
	/// The notification plug-in: prints each notification and keeps it in mShown.
	/// </summary>
	public class Notify
	{
		static Notify mInstance = new Notify();
		public static List<string> mShown = new List<string>();
		private android.app.Activity mContext;

		public static Notify instance() { return mInstance; }

		public void setContext(android.app.Activity context) { mContext = context; }

		public void showNotification(string title, string text)
		{
			mShown.Add(title + ": " + text);
			Debug.Log("notification: " + title + ": " + text);
		}
	}
}
