/*
 * Each frame, casts a ray from this camera through the touch points and hands hits to the Button
 * or MouseHold component on the struck collider. A Button reacts only on the frame a touch begins,
 * while a MouseHold reacts on every frame the touch stays down (began, moved or stationary).
 * AllowMultiTouch chooses between checking every touch or just the first.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ButtonManager : MonoBehaviour
{
	private Camera _camera;
	public bool AllowMultiTouch;
	void Start ()
	{
		// Cached once; the RequireComponent attribute guarantees this object has a Camera.
		_camera = gameObject.camera;
	}
	
	/// <summary>
	/// Touch polling runs once a frame, as touch phases change once a frame.
	/// </summary>
	void Update ()
	{
		CheckButtonHit_MobileDevice ();
	}
	
	void CheckButtonHit_MobileDevice ()
	{
		if (AllowMultiTouch)
			Mobile_MultiTouch ();
		else
			Mobile_OneTouch ();
	}
	
	void CheckButtonHit_Editor ()
	{
		Vector3 v3 = Input.mousePosition;
		RaycastHit hit;
		Button btn = null;
		MouseHold btnH = null;
		
		if (Physics.Raycast (_camera.ScreenPointToRay (v3), out hit)) {
			btn = hit.collider.GetComponent<Button> ();
			btnH = hit.collider.GetComponent<MouseHold>();
		}
		// Mouse path: a Button fires only on the press frame, and a MouseHold fires on every frame
		// the left button is held.
		if (Input.GetMouseButtonDown (0) && btn != null) {
			btn.PerformTransition ();
		}
		if(Input.GetMouseButton(0) && btnH != null){
			btnH.PerformTransition();	
		}
	}
	
	void Mobile_MultiTouch ()
	{
		if (Input.touchCount <= 0)
			return;
		
		for (int x = 0; x < Input.touchCount; x++) {
			
		
			Vector3 v3 = Input.GetTouch (x).position;
			
			RaycastHit hit;
			Button btn = null;
			MouseHold btnH = null;
			
			if (Physics.Raycast (_camera.ScreenPointToRay (v3), out hit)) {
				btn = hit.collider.GetComponent<Button> ();
				btnH = hit.collider.GetComponent<MouseHold> ();
			}
			if (Input.GetTouch (x).phase == TouchPhase.Began && btn != null) {
				btn.PerformTransition ();
			}
			// Ended and Canceled phases are left out, so a hold stops on release. A touch in its
			// Began phase can trigger both a Button and a MouseHold on the same collider.
			if (Input.GetTouch (x).phase == TouchPhase.Began || Input.GetTouch (x).phase == TouchPhase.Moved || Input.GetTouch (x).phase == TouchPhase.Stationary) {
				if (btnH != null) {
					btnH.PerformTransition ();
				}
			}
		}
	}
	
	void Mobile_OneTouch ()
	{
		if (Input.touchCount <= 0)
			return;
		
		
		
		Vector3 v3 = Input.GetTouch (0).position;
		
		RaycastHit hit;
		Button btn = null;
		MouseHold btnH = null;
		
		if (Physics.Raycast (_camera.ScreenPointToRay (v3), out hit)) {
			btn = hit.collider.GetComponent<Button> ();
			btnH = hit.collider.GetComponent<MouseHold> ();
		}
		if (Input.GetTouch (0).phase == TouchPhase.Began && btn != null) {
			btn.PerformTransition ();
		}
		if (Input.GetTouch (0).phase == TouchPhase.Began || Input.GetTouch (0).phase == TouchPhase.Moved || Input.GetTouch (0).phase == TouchPhase.Stationary) {
			if (btnH != null) {
				btnH.PerformTransition ();
			}
		}
		
	}
}
