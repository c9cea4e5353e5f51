/*
 * Draws an on-screen button that calls a static Java method through Android's bridge, asking for a
 * notification five seconds later.
 */
using UnityEngine;

public class TestGUI : MonoBehaviour {
	void OnGUI ()
	{
		if(GUI.Button(new Rect(5,5,300,100), "Send Notification in 5 seconds"))
		{
			AndroidJavaObject notification = new AndroidJavaObject("com.zeljkosassets.notifications.Notifier");
			notification.CallStatic("sendNotification", "Test Name", "Test Title", "Test Label", 5);
		}
	}
}
