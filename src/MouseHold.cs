using UnityEngine;

/// <summary>
/// Base for controls that act for as long as they are held; ButtonManager calls PerfromTransition
/// each frame a touch stays on the collider.
/// </summary>
public abstract class MouseHold : MonoBehaviour {
	
	public virtual void Start(){
		
	}
	public virtual void PerfromTransition(){
		
	}
}
