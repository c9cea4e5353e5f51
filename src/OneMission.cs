using UnityEngine;

/// <summary>
/// One mission's data: type, star goals and texts, intro cameras, options, image and stars to unlock it.
/// </summary>
public class OneMission
{
	public int Id;
	public int Type;
	public bool HasSB;
	public int TypeSB;
	public float star2;
	public float star3;
	public string starmsg = string.Empty;
	public string starunite = string.Empty;
	public string starsigne2 = string.Empty;
	public string starsigne3 = string.Empty;
	public string line1 = string.Empty;
	public string line2 = string.Empty;
	public string introCam1 = string.Empty;
	public string introCam2 = string.Empty;
	public string introCam3 = string.Empty;
	public float opt1;
	public float opt2;
	public float opt3;
	public Sprite missionImage;
	public int starsToUnlock;
}
