using UnityEngine;

/// <summary>
/// Base for controls that act once when pressed; ButtonManager calls PerformTransition on the
/// frame a touch begins on the collider.
/// </summary>
public abstract class Button : MonoBehaviour {
	
	public virtual void Start(){
		
	}
	public virtual void PerformTransition(){
		
	}
}
