/*
 * On press, raises the StartGame flag on the serialized GameStartup reference.
 */
using UnityEngine;

/// <summary>
/// Start game.
/// </summary>
public class btn_StartGame : Button
{
	[SerializeField]
	private GameStartup sc_GameStartup;
	
	public override void PerformTransition(){
		base.PerformTransition();
		
		sc_GameStartup.StartGame = true;
	}
}
