using System;
using UnityEngine;

/// <summary>
/// Shows the average frame rate over each UpdateInterval in a GUIText or, failing that, a TextMesh.
/// </summary>
public class HUDFPS : MonoBehaviour
{
    // Update interval in seconds
    public float UpdateInterval = 0.5f;

    // How long have we got left until the current interval has finished?
    private float timeleft;

    public GUIText GuiTextfield; // let the script know what Text it will be writing to

    public TextMesh FPSTextMesh;

    // FPS accumulated over the interval
    private float accum = 0;

    // Frames drawn over the interval
    private int frames = 0;

    // Use this for initialization
    void Start ()
    {
        // Needs at least one output target, otherwise it disables itself.
        if (GuiTextfield == null && FPSTextMesh == null)
        {
            Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }

        timeleft = UpdateInterval;
    }

    void Update ()
    {
        timeleft -= Time.deltaTime;
        // Adds the instant frame rate scaled by timeScale, so a paused game shows zero and the
        // average is taken per frame.
        accum += Time.timeScale/Time.deltaTime;

        frames++;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0) {
            // display one fractional digit (F1 format)
            float fps = accum/frames;

            string format = System.String.Format("{0:F1}",fps);
            // The GUIText wins when both targets are set.
            if (GuiTextfield != null)
            {
                GuiTextfield.text = format;
            }else {
                FPSTextMesh.text = format;
            }

            // Colour only applies to GUIText: under 10 red, under 30 yellow, else green.
            if (GuiTextfield != null)
            {
                if (fps < 10)
                {
                    GuiTextfield.material.color = Color.red;
                }
                else if (fps < 30)
                {
                    GuiTextfield.material.color = Color.yellow;
                }
                else
                {
                    GuiTextfield.material.color = Color.green;
                }
            }

            timeleft = UpdateInterval;
            accum = 0f;
            frames = 0;
        }
    }
}
