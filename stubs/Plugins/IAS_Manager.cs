// Stands for the IAS cross-promotion banner plugin: logs each call.
using System;
using UnityEngine;

public class IAS_Manager
{
	public static IAS_Manager Instance = new IAS_Manager();

	public void ResetBackscreenBanners()
	{
		Debug.Log("IAS: ResetBackscreenBanners");
	}

	public void ResetMainBanners(int id)
	{
		Debug.Log("IAS: ResetMainBanners " + id);
	}
}
