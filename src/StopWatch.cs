/*
 * Counts unpaused game time from Start and formats it as minutes and seconds. Awake hands the
 * instance to Dependencies.Set, and Pause and Resume only gate accumulation in Update.
 */
using UnityEngine;

public class StopWatch : MonoBehaviour {
    
    float time = 0;
    bool paused = false;


    void Awake()
    {
        Dependencies.Set<StopWatch>(this);
    }

    void Start()
    {
        time = 0;
        paused = false;
    }

	void Update () {
        if (!paused)
        {
		    time += Time.deltaTime;
        }
	}

    public int TimeSinceStart
    {
        get
        {
            return Mathf.FloorToInt(time);
        }
    }

    public float TimeSinceStartFloat
    {
        get
        {
            return time;
        }
    }


    public void Pause()
    {
        paused = true;
    }

    public void Resume()
    {
        paused = false;
    }


    public string TimeFormatted
    {
        get
        {
            return FormatTime(time);
        }
    }

    public int Millis
    {
        get
        {
            // Fractional part in milliseconds: 3.25 seconds gives 250.
            return Mathf.FloorToInt((time % 1) * 1000);
        }
    }

    /// <summary>
    /// Returns "-" for negative times; 125.37 gives 02:05, or 02:05:37 with includeFraction, where
    /// the last field is hundredths.
    /// </summary>
    public static string FormatTime(float time, bool includeFraction = false)
    {
        if (time < 0) return "-";
        int minutes = Mathf.FloorToInt(time / 60);
        int seconds = Mathf.FloorToInt(time % 60);
        if (includeFraction)
        {
            int fraction = Mathf.FloorToInt((time % 1) *100);
            return AddZero(minutes) + ":" + AddZero(seconds) + ":" + AddZero(fraction);
        }else {
            return AddZero(minutes) + ":" + AddZero(seconds);
        }
        
    }

    public static string AddZero(int i)
    {
        // Pads one-digit values with a leading zero: 7 gives 07, while 12 stays 12.
        return i < 10 ? "0" + i : "" + i;
    }

}
