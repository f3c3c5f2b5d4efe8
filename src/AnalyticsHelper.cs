using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the tracking variables and sends a hit with them for each app state, event and product
/// string. The analytics service has no stand-in, so each hit is written to the log.
/// </summary>
public class AnalyticsHelper : MonoBehaviour
{
	private SortedDictionary<int, string> eVars = new SortedDictionary<int, string>();

	public void ChangeTrackingEVar(int eVar, string value)
	{
		eVars[eVar] = value;
	}

	public void TrackCustomAppState(string appState)
	{
		SendHit("state", appState);
	}

	public void TrackCustomEvent(string eventName)
	{
		SendHit("event", eventName);
	}

	public void TrackProductString(string product)
	{
		SendHit("product", product);
	}

	private void SendHit(string kind, string value)
	{
		string variables = string.Empty;
		foreach (KeyValuePair<int, string> eVar in eVars)
			variables += " eVar" + eVar.Key + "=" + eVar.Value;

		Debug.Log("Analytics " + kind + ": " + value + variables);
	}
}
