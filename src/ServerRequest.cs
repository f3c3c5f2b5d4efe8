using UnityEngine;
using System.Collections;

/// <summary>
/// Sends the player's coin stats to the game server. Sits on the object tagged "ServerController".
/// </summary>
public class ServerRequest : MonoBehaviour
{
	public string ServerURL = string.Empty;

	public IEnumerator Update_Stats()
	{
		WWWForm form = new WWWForm();
		form.AddField("users_coin_current", PlayerPrefs.GetInt("users_coin_current", 0));
		form.AddField("users_coin_total", PlayerPrefs.GetInt("users_coin_total", 0));

		WWW www = new WWW(ServerURL, form);
		yield return www;

		if (www.error == null)
			Debug.Log("Stats updated: " + www.text);
		else
			Debug.LogError("Stats update failed: " + www.error);
	}
}
