/*
 * Holds a power-up child and a campaign child. Both are hidden on Start, and Activate_Object shows
 * one of them.
 */
using UnityEngine;
using System.Collections;

public class TerrainModObject : MonoBehaviour {
	public enum ObjectActivate {
		PowerUp,
		Rise
	}
	
	public GameObject PowerUp;
	public GameObject RISECampaign;
	
	private bool startCalled;
	
	private void Start() {
		PowerUp.SetActive(false);
		RISECampaign.SetActive(false);
		
		startCalled = true;
	}
	
	public void Activate_Object(ObjectActivate obj) {
		StartCoroutine(Activate(obj));
	}
	
	/// <summary>
	/// The loop waits until Start has run, so Start's SetActive(false) cannot hide a child this
	/// coroutine has just shown.
	/// </summary>
	private IEnumerator Activate(ObjectActivate obj) {
		// Let the object finish loading before activating the power up wielded object
		while(!startCalled) yield return null;
		
		switch(obj) {
		case ObjectActivate.PowerUp:
			PowerUp.SetActive(true);
			break;
		case ObjectActivate.Rise:
			RISECampaign.SetActive(true);
			break;
		}
	}
}
