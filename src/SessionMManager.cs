/*
 * Keeps a single component registered as the SessionM callback receiver while it is enabled. It
 * offers helpers that log achievement actions and open the achievement or portal screens. Of the
 * callbacks, only NotifyActivityAvailable does anything: it presents the activity it is told
 * about.
 */
using UnityEngine;
using System.Collections.Generic;

public class SessionMManager : MonoBehaviour, ISessionMCallback {
	
	private void OnEnable() {
		// The object survives scene loads, so the registration made here stays in place across
		// levels.
		DontDestroyOnLoad(this);
		SessionM.GetInstance().SetCallback(this);
    }

    private void OnDisable() {
		// Clearing the callback means the instance no longer holds this disabled component as its
		// receiver.
		SessionM.GetInstance().SetCallback(null);
    }
	
    public void UnlockAchievement(bool displayImmediately, string action) {
		SessionM.GetInstance().LogAction(action);
		
		// When displayImmediately is false, this call does the same as the one-argument overload.
		if (displayImmediately) {
    		SessionM.GetInstance().PresentActivity(ActivityType.Achievement);
        }
    }
	
    public void UnlockAchievement(string action) {
        SessionM.GetInstance().LogAction(action);
    }
	
    public void DisplayPortal() {
        SessionM.GetInstance().PresentActivity(ActivityType.Portal);
    }


    // ISessionMCallback Implementation

    public void NotifySessionStateChanged(ISessionM sessionM, SessionState state) {
		if (state == SessionState.Initialized) {
        }
    }

    public void NotifySessionError(ISessionM sessionM, int code, string description) {
    }

    public void NotifyActivityPresented(ISessionM sessionM, ActivityType type) {
    }

    public void NotifyActivityDismissed(ISessionM sessionM, ActivityType type) {
    }

    public void NotifyActivityUnavailable(ISessionM sessionM, ActivityType type) {
    }

    public void NotifyActivityAvailable(ISessionM sessionM, ActivityType type) {
       		// Any activity type reported as available is shown at once, with no check on its type.
       		sessionM.PresentActivity( type );
    }

    public void NotifyUserInfoChanged(ISessionM sessionM, IDictionary<string, object> info) {
    }

    public void NotifyUnclaimedAchievementDataUpdated(ISessionM sessionM, IAchievementData achievementData) {
    }

    public void NotifyUserAction(ISessionM sessionM, UserAction userAction, IDictionary<string, object> data) {
    }
}
