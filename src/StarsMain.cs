using System;
using UnityEngine;

public class StarsMain : MonoBehaviour
{
	public void ActiveAllStars(bool yes)
	{
		foreach (Transform star in transform)
			star.gameObject.SetActive(yes);
	}
}
