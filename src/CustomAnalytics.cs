/*
 * Logs named events to Firebase Analytics, with spaces replaced by underscores. It writes success,
 * or any caught exception, to the Unity console.
 */
using System;
using UnityEngine;
using Firebase.Analytics;
public class CustomAnalytics
{
    private static int ConsentValue = -1;
    static int getConsentValue()
    {
        // ConsentValue starts at -1, so the first call reads PlayerPrefs, which defaults to 0.
        if (ConsentValue <= 1)
        {
            ConsentValue = PlayerPrefs.GetInt("ConsentValue", 0);
        }
        return ConsentValue;
    }

    public static void eventMessage(string eventName)
    {
        eventName = eventName.Replace(" ", "_");
        try
        {
            FirebaseAnalytics.LogEvent(eventName);
            Debug.Log("Analytics: " + eventName);
        }
        catch (Exception e)
        {
            Debug.Log("Analytics: Error in Analytics: " + e);
        }
    }
}
