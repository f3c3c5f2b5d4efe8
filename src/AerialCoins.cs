/*
 * Stores the object's world position once, when it starts.
 */
using UnityEngine;

public class AerialCoins : MonoBehaviour {
	
	private Vector3 currentPos;
	
	private void Start () {
		currentPos = transform.position;
	}
}
