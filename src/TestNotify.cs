using UnityEngine;

public class TestNotify : MonoBehaviour
{ 
    AndroidJavaObject toastExample;
    AndroidJavaObject activityContext = null;

	// Use this for initialization
	void Start () {
		// Builds the plugin objects only once per component.
		if(toastExample == null)
		{
			// The using blocks release the Java class references once the values are read.
			using(AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
			}
			
			using(AndroidJavaClass pluginClass = new AndroidJavaClass("com.telvirex.notify.lib.Notify"))
			{
				if(pluginClass != null)
				{
					toastExample = pluginClass.CallStatic<AndroidJavaObject>("instance");
					toastExample.Call("setContext",activityContext);
						
					// The notification call is posted to the Android UI thread through the current
					// activity.
					activityContext.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
						         
						toastExample.Call("showNotification","Notification","This is a Toast message");
						}));
				}else{
					Debug.Log ("pluginClass == NULL");
				}
			    
			}
		}
	}
}
