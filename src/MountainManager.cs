using UnityEngine;
using System.Collections.Generic;

public class MountainManager : MonoBehaviour {
	
	// Reference to the other game objects
	public GameController sc_GameController;
	private SkierController Player;
	
	// General information about the mountain design
	private float sprite_Width;
	/// <summary>
	/// All mountains share this y and a z of 5.
	/// </summary>
	private float sprite_Height = -2;
	private int MountainsOnScreen = 4;
	
	// Mountain game object creation, removal, and locations 
	private Transform mTransform;
	public List<GameObject> MountainPrefabs = new List<GameObject>();
	[HideInInspector]public List<GameObject> MountainList = new List<GameObject>();
	[HideInInspector]public float EndPoint;
	
	// Float values to reference when the velocity of the mountain objects
	[HideInInspector]public float VelocityChange;
	private float slowDown = -0.05f;
	private float cushion = 0.05f;
	
	// Setup the environment
	private void Start () {
		sprite_Width = GetMountainWidth();
		// A mountain fades once it is a full width left of the manager's start.
		EndPoint = transform.position.x - sprite_Width;
		mTransform = transform;
		
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<SkierController>();
		
		// Create a game object for each mountain that will be used on screen, the amount of mountains that are on the screen
		for(int i = 0; i < MountainsOnScreen; i++) {
			// The first row is laid end to end. A width of 10 gives offsets 0, 10, 20 and 30.
			Vector3 newPos = new Vector3(mTransform.localPosition.x + (sprite_Width * i), sprite_Height, 5.0f);
			
			CreateMountain(newPos);
		}
	}
	
	// Update the mountain velocity when the player talks over the velocity
	private void FixedUpdate() {
		VelocityChange = Player.CurrentSpeed;

		// The whole manager moves left at 0.05 times the player's speed, carrying every mountain
		// with it.
		rigidbody.velocity = Vector3.right * VelocityChange * slowDown;
	}
	
	// Retrieve the width of the mountains in the scene
	private float GetMountainWidth() {
		
		// otherCenter and otherExtents take the bounds of each further mountain in turn, to check if the mountains are all the same size in the environment
		float otherCenter;
		float otherExtents = 0;
		
		// Map out the center bounds of the mountain game object, along with the extents for calculative purposes
		// If one of the mountains are off, then create a false return value to error out of the game
		tk2dSprite sprite = MountainPrefabs[0].GetComponent<tk2dSprite>();
		float Center = sprite.GetBounds().center.x;
		float extents = sprite.GetBounds().extents.x;
		
		// Let's make sure the size of the mountain collider are the same, otherwise the game will look obscure and this error will be thrown out
		for(int i = 1; i < MountainPrefabs.Count; i++) {

			sprite = MountainPrefabs[i].GetComponent<tk2dSprite>();
			
			otherCenter = sprite.GetBounds().center.x;
			otherExtents = sprite.GetBounds().extents.x;

			if(Center != otherCenter || extents != otherExtents) {
				Debug.LogError("Mountains do not have the same dimensions, mountains will look obscure!");
				return 0;
			}
		}

		// The cushion makes neighbours overlap slightly. Extents of 5 give 9.95.
		return (extents * 2) - cushion;
	}
	
	// Get a random mountain
	private GameObject RandomMountain() {
		int Index = Random.Range(0, MountainPrefabs.Count);
		return MountainPrefabs[Index];
	}
	
	// Create a mountain object for future creation later on, this one just adds behind the top of the list
	public void CreateMountain() {
		// The list must not be empty. Its order runs left to right, so the last entry is the
		// rightmost mountain.
		Vector3 location = new Vector3(MountainList[MountainList.Count - 1].transform.position.x + sprite_Width, sprite_Height, 5);
		
		GameObject go = Instantiate(RandomMountain(), location, Quaternion.identity) as GameObject;
		go.transform.parent = transform;
		
		go.GetComponent<Mountain>().manager = this;
		MountainList.Add(go);
	}
	
	// Create a mountain here explicitely
	public void CreateMountain(Vector3 position) {
		GameObject go = Instantiate(RandomMountain(), position, Quaternion.identity) as GameObject;
		go.transform.parent = transform;
		
		go.GetComponent<Mountain>().manager = this;
		MountainList.Add(go);
	}
}
