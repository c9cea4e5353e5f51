/*
 * Sizes and places the touch controls at startup: two pads, a center pad, a secondary action
 * button, a map button, the pause and camera rectangles and the anchor for dashboard tools. Base
 * sizes are scaled by Config's width and height ratios. On tablet devices they are then capped by
 * DPI-based sizes, and on Mini devices they are replaced with fixed scales. Left-handed play
 * mirrors the pads horizontally. The results are public so other components, such as the
 * altimeter, can read them after Awake. OnGUI draws the pause button, which hands off to PauseGui.
 */
using UnityEngine;

public class ManageGUI : MonoBehaviour
{
    public GUITexture guiLeftPad;
    public GuiPadXY padLeftPad;

    public GUITexture guiRightPad;
    public GuiPadXY padRightPad;

    public GUITexture guiCenterPad;
    public GuiPad padCenterPad;

    public Rect rectPause;
    public Rect rectCam;

    public GuiButton buttonBreak;
    public GUITexture guiBreak;

    public GuiButtonRect buttonMap;

    public MapGui myMap;


    public GameObject AllControls;

    /// <summary>
    /// These initial values are overwritten in Awake; size_AccX and size_AccY are later derived
    /// from size_Pad.
    /// </summary>
    float size_Pad = 208.0f;
    float size_AccX = 160;
    float size_AccY = 260;
    public float size_OneBTX = 80;
    public float size_CameraX = 48;
    public float size_FireX = 150;
    public float size_FireY = 70;

    public float pad_8 = 8;
    public float padY_8 = 8;
    public float pad_16 = 16;
    public float pad_20 = 20;
    public float pad_32 = 32;
    public float pad_40 = 40;

	/// <summary>
	/// On and off images for the secondary button, loaded from Resources in Awake and chosen by
	/// mission type in RefreshSecondBTTexture.
	/// </summary>
	Texture2D LadderOn;
	Texture2D LadderOff;
	
	Texture2D BucketOn;
	Texture2D BucketOff;

	Texture2D DockerOn;
	Texture2D DockerOff;

	Texture2D RocketOn;
	Texture2D RocketOff;



    /// <summary>
    /// Anchor and sizes for dashboard instruments. They are set at the end of Awake, so readers
    /// must use them later, for example in Start.
    /// </summary>
    public float posXTool = 0;
    public float posYTool = 0;
    public float size_ToolX = 0;
    public float size_GearY = 0;

    void Awake()
    {
		float hAlyway = 0;
       LadderOff = (Texture2D)Resources.Load("img/ladder0");
	    LadderOn = (Texture2D)Resources.Load("img/ladder1");
        BucketOff = (Texture2D)Resources.Load("img/bucket0");
        BucketOn = (Texture2D)Resources.Load("img/bucket1");
        DockerOff = (Texture2D)Resources.Load("img/docker0");
        DockerOn = (Texture2D)Resources.Load("img/docker1");
		RocketOff = (Texture2D)Resources.Load ("img/rocket0");
		RocketOn = (Texture2D)Resources.Load ("img/rocket1");

		float widthRatio = Config.WidthRatio;
		float heightRatio = Config.HeightRatio;

		size_Pad = 203.0f * widthRatio;
		size_OneBTX = 80.0f * widthRatio; //80 default
		size_CameraX = 60.0f * widthRatio; //48 default
		size_FireX = 150.0f * widthRatio; //150 default
		size_FireY = 70.0f * heightRatio; //70 default
		
		pad_8 = 8 * widthRatio;
		padY_8 = 8 * heightRatio;
		pad_16 = 16 * heightRatio;
		pad_20 = 20 * heightRatio;
		pad_32 = 32 * widthRatio;
		pad_40 = 40 * widthRatio;



		if (Config.Tablette) {
			// On tablets the ratio becomes 1.6 × DPI / 164, and each size keeps the smaller of its
			// ratio-scaled and DPI-scaled value. At 164 DPI the pad becomes min(203 × WidthRatio,
			// 224).
			widthRatio = 1.6f*Config.screenDPI/164.0f;
			heightRatio = 1.6f*Config.screenDPI/164.0f;

            size_Pad = Mathf.Min(size_Pad, 140.0f * widthRatio);
            size_OneBTX = Mathf.Min(size_OneBTX, 71.0f * widthRatio); //80 default
            size_CameraX = Mathf.Min(size_CameraX, 50.0f * widthRatio); //48 default
            size_FireX = Mathf.Min(size_FireX, 130.0f * widthRatio); //150 default
            size_FireY = Mathf.Min(size_FireY, 61.0f * heightRatio); //70 default
			
            pad_8 = Mathf.Min(pad_8, 8 * widthRatio);
            pad_16 = Mathf.Min(pad_16, 16 * heightRatio);
            pad_20 = Mathf.Min(pad_20, 20 * heightRatio);
            pad_32 = Mathf.Min(pad_32, 32 * widthRatio);
            pad_40 = Mathf.Min(pad_40, 40 * widthRatio);
		}

		if (Config.MiniTablette) {
			// Mini tablets use the same rule with 306 as the divisor. At 306 DPI the pad cap is
			// 190 × 1.6 = 304.
			widthRatio = 1.6f*Config.screenDPI/306.0f;
			heightRatio = 1.6f*Config.screenDPI/306.0f;

            size_Pad = Mathf.Min(size_Pad, 190.0f * widthRatio);
            size_OneBTX = Mathf.Min(size_OneBTX, 80.0f * widthRatio); //80 default
            size_CameraX = Mathf.Min(size_CameraX, 60.0f * widthRatio); //48 default
            size_FireX = Mathf.Min(size_FireX, 150.0f * widthRatio);
            size_FireY = Mathf.Min(size_FireY, 70.0f * heightRatio);

            pad_8 = Mathf.Min(pad_8, 8 * widthRatio);
            padY_8 = Mathf.Min(padY_8, 8 * heightRatio);
            pad_16 = Mathf.Min(pad_16, 16 * heightRatio);
            pad_20 = Mathf.Min(pad_20, 20 * heightRatio);
            pad_32 = Mathf.Min(pad_32, 32 * widthRatio);
            pad_40 = Mathf.Min(pad_40, 40 * widthRatio);
        }

        // Unlike the tablet branches, this branch overwrites the sizes outright instead of capping
        // them. It uses whatever widthRatio holds here, which is Config.WidthRatio unless a tablet
        // branch replaced it.
        if (Config.Mini)
        {
            widthRatio *= 1.0f;
            heightRatio *= 1.0f;

            size_Pad = 210.0f * widthRatio;
            size_OneBTX = 80.0f * widthRatio; //80 default
            size_CameraX = 60.0f * widthRatio; //48 default
            size_FireX = 165.0f * widthRatio; //150 default
            size_FireY = 77.0f * heightRatio; //70 default

            pad_8 = 8 * widthRatio;
            pad_16 = 15 * heightRatio;
            pad_20 = 18 * heightRatio;
            pad_32 = 20 * widthRatio;
            pad_40 = 38 * widthRatio;
        }

        AllControls = GameObject.Find ("AllControls");

        // Each lookup by object name is followed by GetComponent on the result, so a missing
        // object throws a NullReferenceException here.
        guiLeftPad = (GUITexture)GameObject.Find("LeftPad").GetComponent(typeof(GUITexture));
        padLeftPad = ((GuiPadXY)GameObject.Find("LeftPad").GetComponent(typeof(GuiPadXY)));
        
        guiRightPad = (GUITexture)GameObject.Find("RightPad").GetComponent(typeof(GUITexture));
        padRightPad = ((GuiPadXY)GameObject.Find("RightPad").GetComponent(typeof(GuiPadXY)));

		buttonBreak = (GuiButton) GameObject.Find("SecondButton").GetComponent(typeof(GuiButton));
		guiBreak = (GUITexture) GameObject.Find("SecondButton").GetComponent(typeof(GUITexture));


        guiCenterPad = (GUITexture)GameObject.Find("CenterPad").GetComponent(typeof(GUITexture));
        padCenterPad = ((GuiPad)GameObject.Find("CenterPad").GetComponent(typeof(GuiPad)));

        buttonMap = (GuiButtonRect)GameObject.Find("MapButton").GetComponent(typeof(GuiButtonRect));
        myMap = (MapGui) GameObject.Find("MapButton").GetComponent(typeof(MapGui));

        pauseMenu = (PauseGui)GameObject.Find("PauseBox").GetComponent(typeof(PauseGui));

        Color leColor = new Color(0.5f, 0.5f, 0.5f, 100.0f / 255.0f);
        guiRightPad.color = leColor;
        guiBreak.color = leColor;

        // The left pad is a tall rectangle derived from the pad size: with size_Pad 203, size_AccY
        // is 257.81 and size_AccX about 159.84.
        size_AccY = size_Pad*1.27f;
        size_AccX = size_AccY*0.62f;

		float posX = pad_32;
		// Left-handed mode moves the tall pad to the right edge and the square pad to the left
		// edge; the secondary button follows the tall pad.
		if (Config.leftHand)  posX = Screen.width - pad_32 - size_AccX;
		guiLeftPad.pixelInset = new Rect(posX, pad_16+hAlyway, size_AccX, size_AccY);
		padLeftPad.StartMe(size_Pad);
		
		
		posX = Screen.width - size_Pad - pad_32;
		if (Config.leftHand)  posX = pad_32;
		guiRightPad.pixelInset = new Rect(posX, pad_32+hAlyway, size_Pad, size_Pad);
		padRightPad.StartMe(size_Pad);
		
		posX = pad_32 + size_AccX + pad_32;
		// Mirrored, the secondary button sits left of the tall pad with a pad_32 gap, just as it
		// sits right of it otherwise.
		if (Config.leftHand) posX =  Screen.width - size_AccX - pad_32 - pad_32 -size_OneBTX*1.2f;
		guiBreak.pixelInset = new Rect(posX, pad_32+hAlyway, size_OneBTX*1.2f, size_OneBTX*1.2f);
		buttonBreak.StartMe();

        float size_Map = size_Pad * 0.72f;
		// The map button is a square 0.72 × size_Pad wide, placed at the far x and y corner; with
		// size_Pad 203 it is about 146 pixels.
		buttonMap.myRect = new Rect(Screen.width-size_Map, Screen.height-size_Map,size_Map ,size_Map );
         buttonMap.StartMe();
         myMap.StartMe();


		// The center pad leaves a margin of (size_Pad + pad_32) × 1.2 on each side. On a 1920-wide
		// screen with 203 and 32, the margin is 282 and the width 1356. The pad starts at 35% of
		// the screen height and spans half of it.
		guiCenterPad.pixelInset = new Rect( (size_Pad + pad_32)*1.2f, Screen.height*0.35f, Screen.width - (size_Pad + pad_32)*1.2f*2.0f ,  Screen.height/2.0f);
		padCenterPad.StartMe();


        // These rects are in OnGUI coordinates, with the origin at the top-left. The pause button
        // sits in that corner, and the camera rect sits to its right after a gap of 0.2 × its
        // width.
        rectPause = new Rect( 0.0f , 0.0f, size_CameraX, size_CameraX );
        rectCam = new Rect(size_CameraX*1.2f , 0.0f , size_CameraX, size_CameraX);
	

        // Tools are anchored at the horizontal center. Each is size_OneBTX × 1.2 wide and offset 5
        // × HeightRatio from the edge.
        posXTool = Screen.width / 2.0f;
	    size_ToolX = size_OneBTX*1.2f;
        posYTool = 5.0f*Config.HeightRatio;
	}

	public void RefreshSecondBTTexture(bool onoff)
	{
		if (onoff) {
			// Types 37, 39 and 41 share the docker image, and types 30 and 40 share the rocket
			// image. Any other mission type leaves the current texture unchanged.
			if (Config.currentMISSION.Type == 34) guiBreak.texture = LadderOn;
			else if (Config.currentMISSION.Type == 35) guiBreak.texture = BucketOn;
			else if (Config.currentMISSION.Type == 37) guiBreak.texture = DockerOn;
			else if (Config.currentMISSION.Type == 39) guiBreak.texture = DockerOn;
			else if (Config.currentMISSION.Type == 30) guiBreak.texture = RocketOn;
			else if (Config.currentMISSION.Type == 40) guiBreak.texture = RocketOn;
			else if (Config.currentMISSION.Type == 41) guiBreak.texture = DockerOn;
		} else 
		{
			if (Config.currentMISSION.Type == 34) guiBreak.texture = LadderOff;
			else if (Config.currentMISSION.Type == 35) guiBreak.texture = BucketOff;
			else if (Config.currentMISSION.Type == 37) guiBreak.texture = DockerOff;
			else if (Config.currentMISSION.Type == 39) guiBreak.texture = DockerOff;
			else if (Config.currentMISSION.Type == 30) guiBreak.texture = RocketOff;
			else if (Config.currentMISSION.Type == 40) guiBreak.texture = RocketOff;
			else if (Config.currentMISSION.Type == 41) guiBreak.texture = DockerOff;
		}
	}

	public void RefreshBreakTexture(bool onoff)
	{
	}




	private void OnGUI()
    {
        GUI.skin = Config.guiskin;
        if (!initGui) {
            initGui = true;
		}

        // The pause button is drawn only in steps 0, 1, 3 and 5.
        if(Config.Step != 1 && Config.Step != 5 && Config.Step != 0 && Config.Step != 3)  return;


        // The "PauseBT" style must exist in Config.guiskin. The same button both opens and closes
        // the pause, because askForPause toggles between the two.
        if (GUI.Button(rectPause, "", "PauseBT")) 
        {
            pauseMenu.askForPause();
        }
    }

	PauseGui pauseMenu;
	bool initGui;
}
