using UnityEngine;

public class MuteInEditor : MonoBehaviour {
	#if (UNITY_EDITOR)
	void Awake(){
		AudioSource.PlayClipAtPoint(new AudioClip(),new Vector3());
	}	
	#endif
}
