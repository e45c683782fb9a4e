/*
 * Every frame, counts down the shared StaticVariables.targetTime and writes it as mm:ss to
 * TimeText. It has no pause check of its own, but a timeScale of 0 makes deltaTime 0 and freezes
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimeManagerScript : MonoBehaviour
{

    public Text TimeText;

    // Use this for initialization
    void Start()
    {
  

    }

    // Update is called once per frame
    void Update()
    {
        StaticVariables.targetTime -= Time.deltaTime;

        string TimeString = ToHourseMinutesSeconds(StaticVariables.targetTime);
        TimeText.text = TimeString;
    }

    string ToHourseMinutesSeconds(float seconds)
    {
        float fieldTime = seconds % 60;
        // With 59.9 seconds, minutes is 0 and fieldTime is 59.9, so the text is "00:59".
        int minutes = (int)seconds / 60;

        return ToDualDigit(minutes) + ":" + ToDualDigit((int)fieldTime);
    }

    string ToMinutesSeconds(float seconds)
    {
        float fieldTime = seconds % 60;
        int minutes = (int)seconds / 60;

        // Whole minutes give "MMMinutes", and anything else gives "MMMin, SSSec".
        if (!ToDualDigit((int)fieldTime).Equals("00"))
            return ToDualDigit(minutes) + "Min, " + ToDualDigit((int)fieldTime) + "Sec";

        else
            return ToDualDigit(minutes) + "Minutes";
    }

    /// <summary>
    /// Any value below 10, negatives included, gets a leading "0".
    /// </summary>
    string ToDualDigit(int value)
    {
        if (value < 10)
            return "0" + value;
        return string.Empty + value;
    }
}
