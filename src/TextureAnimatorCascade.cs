/*
 * Scrolls this renderer's texture vertically by Speed.x per second, updating only on every
 * frameSkip-th frame when frameSkip is positive, and wraps the offset to zero once it passes 1.
 */
using UnityEngine;

public class TextureAnimatorCascade : MonoBehaviour {

	public Vector2 Speed;


	public int frameSkip;
	private int frameCounter;

	private Material _material;

	private Vector2 curPos = Vector2.zero;

	void Start(){
		renderer.sharedMaterial.mainTextureOffset = Vector2.zero;
		_material = renderer.material;	
	}
	
	void Update () {
		frameCounter += 1;
		if (frameSkip > 0) {
			if (frameCounter < frameSkip)
				return;
			else
				frameCounter = 0;
		}
		curPos.y = curPos.y + (Time.deltaTime*Speed.x);
		if(curPos.y > 1){
			curPos.y = 0;
		}
		
		_material.mainTextureOffset = curPos;
	}
}
