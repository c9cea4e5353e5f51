/*
 * Pulses up to six lens flares in a rotating pattern. SetActive switches the flares and this
 * component on or off together. While enabled, Update drives the red, white and blue flares along
 * one sine wave, each a quarter turn apart, between 0 and MaxBright. Any of the flare fields may
 * be left empty, and every use is guarded.
 */
using UnityEngine;

public class Gyrophare : MonoBehaviour 
{

    public LensFlare blue;
    public LensFlare red;
    public LensFlare white;

    public LensFlare blue2;
    public LensFlare red2;
    public LensFlare white2;

    public bool isActive;

    private float time;

    public float MaxBright = 6.0f;

	void Awake()
	{
	    time = 0;
	}

    /// <summary>
    /// Disabling the component also stops Update, so time keeps its value and the pulse resumes
    /// from there when the component is enabled again.
    /// </summary>
    public void SetActive(bool yes)
    {
        isActive = yes;
        this.enabled = isActive;
        if (blue)
        {
            blue.enabled = yes;
        }
        if (red)
        {
            red.enabled = yes;
        }
        if (white)
        {
            white.enabled = yes;
        }
        if (blue2)
        {
            blue2.enabled = yes;
        }
        if (red2)
        {
            red2.enabled = yes;
        }
        if (white2)
        {
            white2.enabled = yes;
        }
    }


    void Update()
    {
        // The phase advances 15 radians per second, so one pulse lasts about 2π/15 ≈ 0.42 s.
        time += Time.deltaTime * 15.0f;

        float bright;
        float half = MaxBright/2.0f;

        // half + half·sin keeps brightness between 0 and MaxBright. With the default 6, the range
        // is 0 to 6 around a middle of 3.
        bright = half + ((half) * Mathf.Sin(time));

        if (red)
        {
            red.brightness = bright;
        }
        if (red2)
        {
            red2.brightness = bright;
        }

        // White lags red by a quarter cycle, and blue is half a cycle from red, so blue is
        // brightest when red is dark.
        bright = half + ((half) * Mathf.Sin(time + (Mathf.PI / 2.0f)));
        
        if (white)
        {
            white.brightness = bright;
        }
        if (white2)
        {
            white2.brightness = bright;
        }
		
        bright = half + ((half) * Mathf.Sin(time + (Mathf.PI)));
        
        if (blue)
        {
            blue.brightness = bright;
        }
        if (blue2)
        {
            blue2.brightness = bright;
        }
		
   }
}
