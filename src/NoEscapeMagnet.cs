using UnityEngine;

/// <summary>
/// Magnet of the radar find mission: the second button drops what the magnet holds.
/// </summary>
public class NoEscapeMagnet : MonoBehaviour
{
	public Aimant myAimant;

	private void Awake ()
	{
		PlayerMoveCopter2 myhelico=(PlayerMoveCopter2)GameObject.Find("Player").GetComponent(typeof(PlayerMoveCopter2));
		myhelico.myEscapeMagnet=this;
	}

	public void SecondBT ()
	{
		myAimant.DettachObj();
	}
}
