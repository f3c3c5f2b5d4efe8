// Stand-in for the SessionM rewards service: actions and presented activities are printed, and a
// presented activity is reported to the registered callback.
using System.Collections.Generic;
using UnityEngine;

public enum ActivityType { Achievement, Portal }

public enum SessionState { Initialized }

public enum UserAction { }

public interface IAchievementData { }

public interface ISessionMCallback
{
	void NotifyActivityPresented(ISessionM sessionM, ActivityType type);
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

	public static ISessionM GetInstance() { return instance; }

	public void SetCallback(ISessionMCallback callback) { this.callback = callback; }

	public void LogAction(string action) { Debug.Log("SessionM action: " + action); }

	public void PresentActivity(ActivityType type)
	{
		Debug.Log("SessionM presents: " + type);
		if (callback != null) callback.NotifyActivityPresented(this, type);
	}
}
