/*
 * When it starts, finds the scene object named SkiGates, asks it for the next gate prefab and
 * spawns a copy as a child, placed at this object's origin.
 */
using UnityEngine;

public class Gate : MonoBehaviour {
	
	private SkiGates manager;
	
	// Use this for initialization
	private void Start () {
		manager = GameObject.Find("SkiGates").GetComponent<SkiGates>();
		
		GameObject go = Instantiate( manager.Add_NewGate() ) as GameObject;
		go.transform.parent = transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
	}
}
