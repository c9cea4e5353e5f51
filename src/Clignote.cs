/*
 * Makes the renderer blink between colorWarn and white while isWarning is set. Warn1 reschedules
 * itself with Invoke, so the blinking is a chain of delayed calls rather than per-frame work.
 * setWarning starts the chain or stops it.
 */
using UnityEngine;

public class Clignote : MonoBehaviour 
{
    public Color colorWarn;

	private Renderer allRenderer;
    private bool trigger;

    public bool isWarning = true;
    
	void Start () 
    {  
        trigger = false;  
        allRenderer = renderer;

        if (isWarning)
            Warn1();
	}
	

    private void Warn1()
    {
        // Returning here ends the chain: a call already scheduled still fires, but it schedules
        // nothing more.
        if (!isWarning)
            return;
        trigger = !trigger;
        // The warning colour stays for 1.0 s and white for 0.6 s, so one full blink takes 1.6 s.
        if (trigger)
        {     
            changeColor(colorWarn);
            Invoke("Warn1", 1.0f);
        }
        else
        {     
            changeColor(Color.white);
            Invoke("Warn1", 0.6f);
        }
    }

    public void setWarning(bool iswarn)
    {
        isWarning = iswarn;
        if (isWarning)
        {
            // Pending calls are cancelled first so that two Invoke chains never run side by side
            // and blink twice as fast.
            CancelInvoke();
            Warn1();
        }
        else
        {
            // White is set at once. The pending Warn1 then stops the chain on its next call.
            changeColor(Color.white);
        }
    }
    
    private  void changeColor(Color colorTmp)
    {
            // Reading material on a renderer gives that renderer its own material instance, so
            // only this object changes colour.
            allRenderer.material.color = colorTmp;
    }
}
