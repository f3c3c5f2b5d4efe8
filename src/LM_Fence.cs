/*
 * Switches a fence sprite between two images named in its fields. The sprite ids are looked up by
 * name once, and SwapFence then picks one of them by its flag.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dSprite))]
public class LM_Fence : MonoBehaviour {
	private tk2dSprite sprite;
	private int rise;
	private int logo;
	
	private string fence_logo = "ski_game_logo_fence";
	private string fence_rise = "ski_game_rise_fence";
	
	private void Awake() {
		Init();
	}
	
	private void Init() {
		sprite = GetComponent<tk2dSprite>();
		
		rise = sprite.GetSpriteIdByName(fence_rise);
		logo = sprite.GetSpriteIdByName(fence_logo);
	}
	
	public void SwapFence(bool fenceSwap) {
		// SwapFence can be called on an object whose Awake has not run yet, so the lookup is done
		// on demand.
		if(sprite == null) Init();
		
		if(fenceSwap) {
			sprite.SetSprite(rise);
		}
		else {
			sprite.SetSprite(logo);
		}
	}
}
