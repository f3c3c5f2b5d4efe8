using UnityEngine;

/// <summary>
/// Start reads SessionMManager with GetComponent, and this attribute keeps that component on the
/// same object.
/// </summary>
[RequireComponent(typeof(SessionMManager))]
public class SessionM_Achievements : MonoBehaviour {
	#region Variables
	private SessionMManager manager;
	
	#endregion

	/// <summary>
	/// The manager is set only here, so any unlock call made before this Start has run finds it
	/// null.
	/// </summary>
	private void Start () {
		//Retrieving the SessionMManager
		manager = GetComponent<SessionMManager>();
	}

	#region Achievement Notification Methods
	//This is how you will unlock standard achievements. This is not necessary, but included as a
	//coding convenience.
	public void Standard_Achievement(Achievement_Standard achievement){
		// The enum member's name, not its numeric value, is the string passed to
		// UnlockAchievement.
		manager.UnlockAchievement(achievement.ToString());
	}
	
	//This is how you will unlock skiing achievements.  This is not necessary, but included as a
	//coding convenience.
	public void Skiing_Achievement(Achievement_Skiing achievement, bool displayImmediately){
		manager.UnlockAchievement(displayImmediately, achievement.ToString());
	}
	
	//This is how you will unlock soccer achievements.  This is not necessary, but included as a
	//coding convenience.
	public void Soccer_Achievement(Achievement_Soccer achievement){
		// Soccer unlocks always pass true for the display flag, unlike skiing, which lets the
		// caller choose.
		manager.UnlockAchievement(true,achievement.ToString());
	}
	#endregion

	//The list of achievements available in the Skiing Mini-Game, as defined on the
	//dashboard. This enumeration may be added to or the names
	//changed without harm, but the values should not be tampered with until the
	//achievements have been released into the dashboard.
	public enum Achievement_Skiing : int {
		ski_play_daily = 0,
		ski_score_1000 = 1,
		earned_gold = 2,
		flipped_20 = 3
	}
	
	//The list of achievements available in the Soccer Mini-Game, as defined on the
	//dashboard. This enumeration may be added to or the names
	//changed without harm, but the values should not be tampered with until the
	//achievements have been released into the dashboard.
	public enum Achievement_Soccer : int {
		soccerPlayDaily = 0,
		soccer_score_250 = 1,
		soccer_score_1000 = 2
	}
	
	//The list of standard achievements available in the application, as defined
	//on the dashboard. This enumeration may be added to or the names
	//changed without harm, but the values should not be tampered with until the
	//achievements have been released into the dashboard.
	public enum Achievement_Standard : int {
		visit = 0,
		get_quote = 1
	}
}
