/*
 * Draws an altimeter dial just right of the screen center using layout values from ManageGUI. It
 * shows the ground distance as a three-digit number, or GRD when the distance is not positive, and
 * turns a needle one full turn every 100 units. Its rectangles are computed in Start because
 * ManageGUI fills them in Awake.
 */
using UnityEngine;

public class ToolAltitude : MonoBehaviour {

    public Texture2D smallneedletexture;
    public Texture2D altimeter;

    private ManageGUI myGui;
    public int Position = 2;
    private HelicopterController myAircraft;

	private bool initFont;
    private Rect rectLabel;
    private int tailleTexte = 11;
    private Rect rectInit;
    private Vector2 vecCenter;
    private string msg;

    void Awake()
    {
        myAircraft = GameObject.Find("Player").GetComponent<HelicopterController>();
        myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
		initFont = false;
    }

    void Start()
    {
        float size = myGui.size_ToolX;
        float half;
        // In OnGUI's top-down coordinates, this places the dial half a tool width plus pad_8 right
        // of center, with its bottom edge posYTool above the screen bottom.
        float posX = myGui.posXTool + size * 0.5f + myGui.pad_8;
        float posY = Screen.height - myGui.posYTool - size;
        half = 0.5f * size;
        rectInit = new Rect(posX, posY, size, size);
        vecCenter = new Vector2(rectInit.x + half, rectInit.y + half);
        // The font is one seventh of the dial: a 96-pixel dial gives 14 (13.71 rounded) and a
        // label 39.2 wide.
        tailleTexte = Mathf.RoundToInt(size / 7.0f);
        float labelWidth = tailleTexte * 2.8f;
        rectLabel = new Rect(rectInit.x + size / 2.0f - labelWidth / 2.0f, rectInit.y + size * 0.595f, labelWidth, tailleTexte * 1.1f);
    }

    void OnGUI()
    {
        GUI.skin = Config.guiskin;
        if (!initFont)
        {
            initFont = true;
            GUI.skin.GetStyle("GameLabelSpeed2").fontSize = tailleTexte;
        }


        float altitude;
        if (myAircraft.GroundDistance > 0.0f)
        {
            // The 1.9 offset is subtracted and negative results clamp to 0. A distance of 12.0
            // shows "010", 6.0 shows "004" and 151.9 shows "150".
            altitude = Mathf.Max(0, Mathf.Round(myAircraft.GroundDistance - 1.9f));
            msg = altitude.ToString();
            if (altitude <= 9) msg = "00" + altitude;
            else if (altitude <= 99) msg = "0" + altitude;
        }
        else
        {
            altitude = 0.0f;
            msg = "GRD";
        }
        GUI.DrawTexture(rectInit, altimeter);
        GUI.Label(rectLabel, msg, "GameLabelSpeed2");

        Matrix4x4 rot_mat = GUI.matrix;
        // The needle turns 3.6 degrees per unit, so altitude 130 gives 468 degrees, the same
        // position as 108.
        float angle = altitude * 360.0f / 100.0f;
        GUIUtility.RotateAroundPivot(angle, vecCenter);
        GUI.DrawTexture(rectInit, smallneedletexture, ScaleMode.ScaleToFit);
        // Restoring the saved matrix keeps later GUI drawing from being rotated.
        GUI.matrix = rot_mat;
    }
}
