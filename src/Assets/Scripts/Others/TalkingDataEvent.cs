/*
 * Joins a message and a category with a pipe, so "lottery" and "Event" become "lottery|Event", and
 * passes the result to UnityHelper.Unity_EventStatistics.
 */
using UnityEngine;

public class TalkingDataEvent :MonoBehaviour
{
    public static void UpLoadTDEvent(string message, string map = "Event")
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        sb.Append(message);
        sb.Append("|");
        sb.Append(map);
        UnityHelper.Unity_EventStatistics(sb.ToString());
    }
}
