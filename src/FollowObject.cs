/*
 * Each frame, moves this object to the followed object's y, and also its x when followX is set,
 * while keeping its own z and the rotation recorded in Awake.
 */
using UnityEngine;

public class FollowObject : MonoBehaviour {

	public GameObject objToFollow;
	public bool followX = false;

	private Quaternion originalRotation;
	// Use this for initialization
	void Awake ()
	{
		// Captured in Awake so the reset below restores the starting rotation, not whatever
		// rotation this object picks up from a parent.
		originalRotation = transform.rotation;
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(objToFollow != null)
		{
			if(!followX)
			{
				transform.position = new Vector3(transform.position.x, objToFollow.transform.position.y, transform.position.z);
				transform.rotation = originalRotation;
			}
			else
			{
				transform.position = new Vector3(objToFollow.transform.position.x, objToFollow.transform.position.y, transform.position.z);
				transform.rotation = originalRotation;
			}
		}
	}
}
