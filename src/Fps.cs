/*
 * Measures frame rate by counting Update calls over roughly one-second windows. When enough
 * measured seconds fall on one side of the Config thresholds, it switches the shared
 * Config.LOW_FPS flag, and possibly VERY_LOW_FPS. The last finished count is kept for a debug
 * overlay drawn in OnGUI.
 */
using UnityEngine;

public class Fps : MonoBehaviour
{
    private float lastTime;

    private int nbFPS;

    private int currentFPS;

    /// <summary>
    /// Both directions share this counter, and it is reset only when a switch happens, so the
    /// qualifying seconds need not be consecutive.
    /// </summary>
    private int countLowFps;

    // Use this for initialization
    private void Start()
    {
        countLowFps = 0;
        lastTime = Time.time;
        this.nbFPS = 0;
    }

    // Update is called once per frame
    private void Update()
    {
        // The frame that closes a window is not counted, and the next window starts again from
        // zero.
        if (Time.time - lastTime >= 1.0f)
        {
            if (Config.LOW_FPS && currentFPS >= Config.constLowFps1 && !Config.forceLOWFPS)
            {
                countLowFps++;

                // The fourth qualifying second takes the count to 4, which exceeds 3 and triggers
                // the switch.
                if (countLowFps > 3)
                {
                    countLowFps = 0;
                    Config.LOW_FPS = false;
                }
            }
            else if (!Config.LOW_FPS && currentFPS < Config.constLowFps1)
            {
                countLowFps++;

                if (countLowFps > 3)
                {
                    countLowFps = 0;

                    // VERY_LOW_FPS is only set on entering low mode, and this class never clears
                    // it.
                    if (currentFPS <= Config.constLowFps2)
                    {
                        Config.VERY_LOW_FPS = true;
                    }

                    Config.LOW_FPS = true;
                }
            }

            lastTime = Time.time;
            // Keeps the finished second's count so the debug label shows a stable value while the
            // next window is still counting.
            nbFPS = currentFPS;
            currentFPS = 0;
        }
        else
        {
            currentFPS++;
        }
    }

    private void OnGUI()
    {
        if (Config.DEBUG == false)
        {
            return;
        }

        GUI.skin = Config.guiskin;
        GUI.skin.GetStyle("Label").fontSize = Mathf.RoundToInt(10.0f * Config.WidthRatio);
        GUI.Box(new Rect(Screen.width - (160 * Config.WidthRatio), Screen.height - (25 * Config.HeightRatio), 160 * Config.WidthRatio, 25 * Config.HeightRatio), string.Empty);
        GUI.Label(new Rect(Screen.width - (160 * Config.WidthRatio), Screen.height - (25 * Config.HeightRatio), 160 * Config.WidthRatio, 25 * Config.HeightRatio), "LowFps : " + Config.LOW_FPS + " - " + nbFPS, "Label");
        GUI.Label(new Rect(Screen.width / 2.0f, Screen.height - (45 * Config.HeightRatio), 160 * Config.WidthRatio, 25 * Config.HeightRatio), "Mini : " + Config.Mini + " - Tablette : " + Config.Tablette + " - MiniTablette : " + Config.MiniTablette + " - DPI : " + Screen.dpi, "Label");
    }
}
