using UnityEngine;

public class TerrainModHelper : MonoBehaviour {

	[SerializeField]
	private GameObject PlayerSprite;
	[SerializeField]
	private GameObject Parent;
	[SerializeField]
	private GameObject Player;
	[SerializeField]
	private Transform ResetPosition;
	public bool DeleteData;
	
	private bool displayPattern = true;
	
	private void Update() {
		// The first middle click clones the player sprite every 0.3 s, leaving a trail along the
		// path. A second click stops it.
		if(Input.GetMouseButtonDown(2)) { // Mouse Button Two, used to display path
			if(displayPattern) {
				displayPattern = false;
				InvokeRepeating("SnapShot", 0.0f, 0.3f);
			}
			else {
				displayPattern = true;
				CancelInvoke("SnapShot");
			}
		}
		
		if(Input.GetMouseButtonDown(1)) { // Mouse Button One, resets the player to designated location and resets the loop
			ResetPlayerPosition();
		}
		
		// Delete all of the children from the Parent game object if the bool is set to true
		if(DeleteData) {
			DeleteData = false;
			foreach (Transform child in Parent.transform) {
				Destroy(child.gameObject);
			}
		}
	}
	
	// Recreate the player object for every level location
	private void SnapShot() {
		GameObject go = Instantiate(PlayerSprite, PlayerSprite.transform.position, PlayerSprite.transform.rotation) as GameObject;
		go.transform.parent = Parent.transform;
	}
	
	// Reset the player back to the original positioning
	private void ResetPlayerPosition() {
		Player.transform.position = new Vector3(ResetPosition.position.x, ResetPosition.position.y, 0);
		// Also stops tracing, so the next middle click starts a fresh trail.
		displayPattern = true;
		CancelInvoke("SnapShot");
	}
}
