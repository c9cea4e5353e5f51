using UnityEngine;

/// <summary>
/// Parent of the world's bonus stars; shows or hides them all at once.
/// </summary>
public class StarsMain : MonoBehaviour
{
	public void ActiveAllStars(bool yes)
	{
		foreach (Transform star in transform)
			star.gameObject.SetActive(yes);
	}
}
