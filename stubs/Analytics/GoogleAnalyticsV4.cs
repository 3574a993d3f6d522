// Stand-in for Google Analytics: screens and events are written to the log.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen(string title)
	{
		Debug.Log("Analytics screen: " + title);
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("Analytics event: " + category + " / " + action + " / " + label + " / " + value);
	}
}
