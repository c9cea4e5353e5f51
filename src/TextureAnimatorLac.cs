/*
 * Sways this renderer's texture offset on both axes: two phases advance by Speed per second and
 * wrap at Config.TwoPi, and each offset is the cosine of its phase times Amplitude.
 */
using UnityEngine;

public class TextureAnimatorLac : MonoBehaviour {

	public Vector2 Speed;
	public Vector2 Amplitude;

	public int frameSkip;
	private int frameCounter;

	private Material _material;

	private Vector2 curPos = Vector2.zero;
	private Vector2 curCount = Vector2.zero;

	void Start(){
		renderer.sharedMaterial.mainTextureOffset = Vector2.zero;
		_material = renderer.material;	
	}
	
	void Update () {
		
		frameCounter += 1;
		// With frameSkip 3, two frames out of three return early and the third resets the counter
		// and moves the texture.
		if (frameSkip > 0) {
			if (frameCounter < frameSkip)
				return;
			else
				frameCounter = 0;
		}
		
		curCount.x = curCount.x + (Time.deltaTime*Speed.x);
		if(curCount.x > Config.TwoPi){
			curCount.x = 0;
		}

		curCount.y = curCount.y + (Time.deltaTime*Speed.y);
		if(curCount.y > Config.TwoPi){
			curCount.y = 0;
		}

		// With Amplitude.x 0.05 the x offset stays between -0.05 and 0.05.
		curPos.x = Mathf.Cos(curCount.x) * Amplitude.x;
		curPos.y = Mathf.Cos(curCount.y) * Amplitude.y;
		
		_material.mainTextureOffset = curPos;
	}
}
