/*
 * On start, gets the current Android activity from Unity's player class, obtains the notification
 * plugin's singleton, passes it the activity as context, and asks it, on the activity's UI thread,
 * to show a fixed notification.
 */
using UnityEngine;

public class TestNotify : MonoBehaviour
{ 
    AndroidJavaObject notify;
    AndroidJavaObject activityContext = null;

	// Use this for initialization
	void Start () {
		if(notify == null)
		{
			using(AndroidJavaClass actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
			}
			
			using(AndroidJavaClass pluginClass = new AndroidJavaClass("com.telvirex.notify.lib.Notify"))
			{
				if(pluginClass != null)
				{
					notify = pluginClass.CallStatic<AndroidJavaObject>("instance");
					notify.Call("setContext",activityContext);
						
					activityContext.Call("runOnUiThread",new AndroidJavaRunnable(()=>{
						         
						notify.Call("showNotification","Notification","This is a Toast message");
						}));
				}else{
					Debug.Log ("pluginClass == NULL");
				}
			    
			}
		}
	}
}
