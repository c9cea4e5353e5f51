/*
 * Switches a pair of flashing lights and a siren together; gyro1 is required, while gyro2 and
 * audioSiren are optional. SetGyro flips the current state. SetForceGyro, also run from Start with
 * the inspector value, sets the state explicitly and tells the GUI found in Awake to refresh its
 * break texture with the opposite flag.
 */
using UnityEngine;

public class GyroManage : MonoBehaviour
{
    public Gyrophare gyro1;
    public Gyrophare gyro2;
    public Siren audioSiren;

    private ManageGUI myGui;

    public bool isActive;

    // Use this for initialization
    void Awake()
    {
        if (GameObject.Find("GuiControl"))
        {
            myGui = (ManageGUI)GameObject.Find("GuiControl").GetComponent(typeof(ManageGUI));
        }
    }

    private void Start()
    {
        SetForceGyro(isActive);
    }

    /// <summary>
    /// Returns the new state after toggling; unlike SetForceGyro, it does not notify the GUI.
    /// </summary>
    public bool SetGyro()
    {
        if (isActive == false)
        {
            gyro1.SetActive(true);
            if (gyro2)
            {
                gyro2.SetActive(true);
            }
            if (audioSiren)
            {
                audioSiren.Play();
            }
        }
        else
        {
            gyro1.SetActive(false);
            if (gyro2)
            {
                gyro2.SetActive(false);
            }
            if (audioSiren)
            {
                audioSiren.Stop();
            }
        }

        isActive = !isActive;
        return isActive;
    }

    public void SetForceGyro(bool onoff)
    {
        // Skipped when no GuiControl object existed at Awake.
        if (myGui)
        {
            myGui.RefreshBreakTexture(!onoff);
        }
        gyro1.SetActive(onoff);
        if (gyro2)
        {
            gyro2.SetActive(onoff);
        }
        if (audioSiren)
        {
            if (onoff)
            {
                audioSiren.Play();
            }
            else
            {
                audioSiren.Stop();
            }
        }

        isActive = onoff;
    }
}
