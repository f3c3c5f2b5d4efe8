using UnityEngine;

/// <summary>
/// Base for controls that act for as long as they are held; ButtonManager calls PerformTransition
/// each frame a touch stays on the collider.
/// </summary>
public abstract class MouseHold : MonoBehaviour {
	
	public virtual void Start(){
		
	}
	public virtual void PerformTransition(){
		
	}
}
