using UnityEngine;
using UnityEngine.UI;

public class FadeIn : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		Color c = this.GetComponent<Image>().color;
		// Alpha falls by 0.8 per second. From 1, it passes 0.1 after about 1.1 s and the object is
		// destroyed.
		c.a -= Time.deltaTime/1.25f;
		if(c.a < 0.1f){
			Destroy(this.gameObject);
		}
		
		this.GetComponent<Image>().color = c;
	}
}
