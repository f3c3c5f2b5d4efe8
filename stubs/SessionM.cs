// Stand-in for the SessionM rewards service: a logged action makes its achievement available and
// tells the registered callback; presenting an achievement shows the available one once, the portal
// whenever asked. Actions and presented activities are printed and reported to the callback.
using System.Collections.Generic;
using UnityEngine;

public enum ActivityType { Achievement, Portal }

public enum SessionState { Initialized }

public enum UserAction { }

public interface IAchievementData { }

public interface ISessionMCallback
{
	void NotifyActivityPresented(ISessionM sessionM, ActivityType type);
	void NotifyActivityAvailable(ISessionM sessionM, ActivityType type);
}

public interface ISessionM
{
	void SetCallback(ISessionMCallback callback);
	void LogAction(string action);
	void PresentActivity(ActivityType type);
}

public class SessionM : ISessionM
{
	static readonly SessionM instance = new SessionM();
	ISessionMCallback callback;
	string available;

	public static ISessionM GetInstance() { return instance; }

	public void SetCallback(ISessionMCallback callback) { this.callback = callback; }

	public void LogAction(string action)
	{
		Debug.Log("SessionM action: " + action);
		available = action;
		if (callback != null) callback.NotifyActivityAvailable(this, ActivityType.Achievement);
	}

	public void PresentActivity(ActivityType type)
	{
		string shown = "";
		if (type == ActivityType.Achievement)
		{
			if (available == null) return;
			shown = " " + available;
			available = null;
		}
		Debug.Log("SessionM presents: " + type + shown);
		if (callback != null) callback.NotifyActivityPresented(this, type);
	}
}
