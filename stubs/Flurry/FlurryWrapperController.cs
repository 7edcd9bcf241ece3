// Stand-in for the Flurry analytics wrapper: events go to the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlurryWrapperController
{
    public static readonly FlurryWrapperController Instance = new FlurryWrapperController();

    public void logEvent(string eventName, Dictionary<string, string> parameters)
    {
        string args = parameters == null ? "" : string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value));
        Debug.Log("Flurry: " + eventName + " {" + args + "}");
    }
}
