/*
 * A hold control that sets the player's jump flag on each frame a touch rests on its collider
 * during play. Start needs an object tagged Player that carries a SkierController.
 */
using UnityEngine;

public class ScreenTouch : MouseHold {
	
	private SkierController Player;
	private GameController sc_GameController;
	
	public override void Start(){
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<SkierController>();
		sc_GameController = Player.sc_GameController;
		gameObject.layer = LayerMask.NameToLayer("Default");
		base.Start ();
	}
	public override void PerformTransition ()
	{
		if(sc_GameController.GameState != GameController.GameStatus.PLAYING) return;
		
		base.PerformTransition ();
		
		Player.PressedJump = true;
	}
}
