// Stands for the device local notification plugin: logs each scheduled notification.
using System;
using UnityEngine;

public class LocalNotification
{
	public enum NotificationExecuteMode
	{
		Inexact
	}

	public static void SendNotification(int id, long delay, string title, string message, Color bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
	{
		Debug.Log("LocalNotification: " + id + " in " + delay + " s: " + title + " - " + message + " (" + executeMode + ")");
	}
}
