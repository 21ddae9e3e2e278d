/*
 * Passes a message, or each item of a sequence in turn, to Debug.Log.
 */
using System.Collections;
using UnityEngine;

public static class LogHelper
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void ToConsole(IEnumerable items)
    {
        foreach (object item in items)
        {
            Debug.Log(item);
        }
    }
}
