// Stand-in for the Google Analytics plugin (GoogleAnalyticsV4), the type of GoogleAnal._GoogleAnaly.
// Sends nothing and prints nothing: LogEvent records "category|action|label|value" in Events.
using System.Collections.Generic;

public class GoogleAnalyticsV4
{
    public static List<string> Events = new List<string>();

    public void LogEvent(string category, string action, string label, long value)
    {
        Events.Add(category + "|" + action + "|" + label + "|" + value);
    }
}
