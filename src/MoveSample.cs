/*
 * Slides this object two units on x and back, looping endlessly.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {
	void Start(){
		iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}
