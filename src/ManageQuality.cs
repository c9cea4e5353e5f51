/*
 * Applies graphics settings for one of three quality levels and runs the shared timer that signals
 * when object quality should refresh. Awake sets the per-setting value ranges, and Start picks a
 * level from Config.Quality and calls SetQuality, which writes terrain, camera and anisotropic
 * filtering settings and publishes Config.ObjectDistance. Update raises
 * Config.refreshObjectQuality for one frame each time the timer passes a second. ManageMission
 * sets the timer to 999 to force an immediate refresh.
 */
using UnityEngine;

public class ManageQuality : MonoBehaviour {
	
	private Vector3 PixelError_C;
	private Vector3 BaseMapDistance_C;
	
	private Vector2 TreeDistance_C;
	
	private Vector2 TreeBillboard_C;
	private Vector2 TreeFadeBillboard_C;
	
	private Vector3 ObjectDistance_C;
	
	private Vector3 CameraDistance_C;
	
	private Vector3 GrassDistance_C;
	
	private Terrain[] allTerrain;
	private Camera mainCamera;
	
	private float PixelError;
	private float BaseMapDistance;
	private float TreeDistance;
	private float TreeBillboard;
	private float TreeFadeBillboard;
	private float CameraDistance;
	private float ObjectDistance;
	private float GrassDistance;
	private bool Anisotropic;
	public float InitQuality = 1f;
	
	private float refreshObjectQualityHZ = 1f;
	
	private void Awake(){
		
		// Starting the timer at the interval value means the first Update already exceeds it and
		// raises the refresh flag.
		Config.refreshObjectQualityTime = refreshObjectQualityHZ; //seconds to trig refreshObjectQuality
		
		allTerrain = FindObjectsOfType<Terrain>();
		mainCamera = Camera.main;
		
		PixelError_C = new Vector3(200f, 100f, 50f);
		BaseMapDistance_C = new Vector3(200f, 600f, 800f);
		TreeDistance_C = new Vector2(500f, 2000f);
		TreeBillboard_C = new Vector2(20f, 40f);
		TreeFadeBillboard_C = new Vector2(10f, 20f);
		
		GrassDistance_C = new Vector3(0f, 0f, 150f);
		
		
		ObjectDistance_C = new Vector3(300f, 500f, 550f);
		
		CameraDistance_C = new Vector3(1500f, 2500f, 2500f);
		
		Anisotropic = false;
	}
	
	private void Start(){
		
		//inGame is 0: low quality
		if(Config.Quality == -1){
			// Config.Quality values −1, 0 and 1 map to 0, 0.5 and 1. Any other value skips
			// SetQuality, leaving the terrain and camera as they were.
			SetQuality(0f);
		}
		
		//inGame is 1: medium quality
		if(Config.Quality == 0){
			SetQuality(0.5f);
		}
		
		//inGame is 2: high quality
		if(Config.Quality == 1){
			SetQuality(1f);
		}
		
		
	}
	
	//ad ad refresh rate because we remvoed startloading, to set again manually the basemap distance
	private void Update(){
		
		Config.refreshObjectQualityTime += Time.deltaTime;
		
		// The flag stays true only for the frame in which the timer passes 1 second; the next
		// frame takes the else branch and clears it.
		if(Config.refreshObjectQualityTime > refreshObjectQualityHZ){
			Config.refreshObjectQuality = true;
			Config.refreshObjectQualityTime = 0f;
		} else {
			if(Config.refreshObjectQuality)
				Config.refreshObjectQuality = false;
		}
		
	}
	
	public void SetQuality(float i){
		
		if(Config.DEBUG)
			Debug.Log("QUALITY : " + i);
		
		PixelError              = Utils.QualityToV3(PixelError_C);
		BaseMapDistance         = Utils.QualityToV3(BaseMapDistance_C);
		
		// Tree values interpolate linearly: quality 0.5 gives a tree distance of 1250, a billboard
		// distance of 30 and a cross-fade length of 15.
		TreeDistance            = Mathf.Lerp(TreeDistance_C.x, TreeDistance_C.y, i);
		TreeBillboard           = Mathf.Lerp(TreeBillboard_C.x, TreeBillboard_C.y, i);
		TreeFadeBillboard       = Mathf.Lerp(TreeFadeBillboard_C.x, TreeFadeBillboard_C.y, i);
		
		GrassDistance           = Utils.QualityToV3(GrassDistance_C);
		
		CameraDistance           = Utils.QualityToV3(CameraDistance_C);
		
		ObjectDistance          = Utils.QualityToV3(ObjectDistance_C);
		
		Anisotropic             = true;
		
		// Anisotropic filtering is enabled from 0.5 upward, so the medium and high levels turn it
		// on and the low level turns it off.
		if(i < 0.5f){
			Anisotropic = false;
		}
		
		//terrain things
		foreach(Terrain terrainS in allTerrain){
			terrainS.heightmapPixelError = PixelError;
			terrainS.basemapDistance = BaseMapDistance;
			
			terrainS.treeDistance = TreeDistance;
			terrainS.treeBillboardDistance = TreeBillboard;
			terrainS.treeCrossFadeLength = TreeFadeBillboard;
			
			// A grass distance of 0 also sets detail density to 0, so no detail objects are drawn
			// at all.
			if(GrassDistance > 0f){
				terrainS.detailObjectDensity = 1f;
			} else {
				terrainS.detailObjectDensity = 0f;
			}
			terrainS.detailObjectDistance = GrassDistance;
			
			
		}
		
		//Lod things
		Config.ObjectDistance = ObjectDistance; //set for all lod objects
		
		mainCamera.renderingPath = RenderingPath.Forward;
		mainCamera.farClipPlane = CameraDistance;
		
		
		if(Anisotropic == true){
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Enable;
		} else {
			QualitySettings.anisotropicFiltering = AnisotropicFiltering.Disable;
		}
		
		
		
		
		
		
	}
	
	
}
