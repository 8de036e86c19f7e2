/*
 * Sends one diary record to a Java class through Unity's Android bridge. First setContext hands
 * that class the current Unity activity. Then sendIntent receives the record type, value, current
 * Unix time and comment, plus a package name string.
 */
using UnityEngine;
using System;

public class androidIntentInformationSend : MonoBehaviour 
{
    static AndroidJavaObject myapp;
    
    // Get the current activity context
    static AndroidJavaObject activityContext;
    public static object[] objArray;

    public static void sendIntent2Diary(string recordType, int recordValue, string recordComment)
    {
        DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Whole seconds since the Unix epoch in UTC, truncated by the cast to int.
        int cur_time = (int)(DateTime.UtcNow - epochStart).TotalSeconds;

        Debug.Log("Trying to send: " + recordType + " " + recordValue + " " + cur_time + " " + recordComment + " com.example.myapp");

        using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            activityContext = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        }

        using (AndroidJavaClass objClass = new AndroidJavaClass("com.example.myapp.MyActivity"))
        {
            myapp = objClass.CallStatic<AndroidJavaObject>("instance");
            myapp.Call("setContext", activityContext);

            // These five values become sendIntent's arguments in this order, with the two ints
            // passed as Java ints.
            objArray = new object[] { recordType, recordValue, cur_time, recordComment, "com.example.myapp" };
            myapp.Call("sendIntent", objArray);
        }
    }
}
