// Stand-in for Google Analytics: event hits are logged as "[analytics] ...".
using UnityEngine;

public class GoogleAnalytics
{
    public static readonly GoogleAnalytics Client = new GoogleAnalytics();

    public void SendEventHit(string category, string action, string label, long value)
    {
        Debug.Log("[analytics] " + category + " / " + action + " / " + label + " / " + value);
    }
}
