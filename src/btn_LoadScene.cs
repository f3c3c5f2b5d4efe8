/*
 * A button that loads scene index 1 for Game and scene index 0 for MainMenu when pressed; any
 * other value also loads index 0.
 */
using UnityEngine;

public class btn_LoadScene : Button
{
	public enum SceneToLoad{
		Game,
		MainMenu
	}
	
	public SceneToLoad scene;
	
	public override void Start(){
		base.Start();
	}
	
	public override void PerformTransition()
	{
		base.PerformTransition ();
		
		switch(scene){
		case SceneToLoad.Game:
			Application.LoadLevel(1);
			break;
		case SceneToLoad.MainMenu:
			Application.LoadLevel(0);
			break;
		default:
			Application.LoadLevel(0);
			break;
		}
	}
	
	public void LoadGame(){
		Application.LoadLevel(1);	
	}
}
