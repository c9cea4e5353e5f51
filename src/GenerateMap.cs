/*
 * Plots every StartMission found under the Missions object as a red cross on a transparent 512x512
 * image. When the on-screen button is pressed, it writes the image as Minimap.png one folder above
 * Application.dataPath. Awake prepares the blank texture and the scale, and OnGUI projects the
 * positions and draws them.
 */
using UnityEngine;

public class GenerateMap : MonoBehaviour
{
    private StartMission[] allLevelPositions;

    private float ratioMap2D3D;

    private Texture2D myMiniMap;

    private int sizePNG = 512;

    // Use this for initialization
    void Awake()
    {
        allLevelPositions = GameObject.Find("Missions").GetComponentsInChildren<StartMission>();

        // Maps 3000 world units onto 512 pixels. With the half-size offset in ProjectionMap, world
        // 0 lands on pixel 256 and world 750 on 750*0.1707+256 = 384.
        ratioMap2D3D = sizePNG / 3000.0f;
        myMiniMap = new Texture2D(sizePNG, sizePNG, TextureFormat.ARGB32, false); // Create a new texture ARGB32 (32 bit with alpha) and no mipmaps

        for (int x = 0; x < sizePNG; x++)
        {
            for (int y = 0; y < sizePNG; y++)
            {
                myMiniMap.SetPixel(x, y, Color.clear);
            }
        }
    }

    private void OnGUI()
    {
        if (GUI.Button(new Rect(0, 0, 100, 50), "Generate Map"))
        {
            // Crosses accumulate across clicks because the texture is never cleared again.
            foreach (StartMission pos in allLevelPositions)
            {
                DrawCross(ProjectionMap(pos.transform.position.x), ProjectionMap(pos.transform.position.z));
            }

            myMiniMap.Apply();
            System.IO.File.WriteAllBytes(Application.dataPath + "/../Minimap.png", myMiniMap.EncodeToPNG());
        }
    }

    private int ProjectionMap(float v)
    {
        return Mathf.RoundToInt(v * ratioMap2D3D + sizePNG / 2.0f);
    }

    private void DrawCross(int x, int y)
    {
        myMiniMap.SetPixel(x, y, Color.red);

        // Each arm is checked against the texture edges so a centre on row or column 0 or 511
        // draws no neighbour outside the image.
        if (x > 0)
        {
            myMiniMap.SetPixel(x - 1, y, Color.red);
        }
        if (x < sizePNG - 1)
        {
            myMiniMap.SetPixel(x + 1, y, Color.red);
        }
        if (y > 0)
        {
            myMiniMap.SetPixel(x, y - 1, Color.red);
        }
        if (y < sizePNG - 1)
        {
            myMiniMap.SetPixel(x, y + 1, Color.red);
        }
    }
}
