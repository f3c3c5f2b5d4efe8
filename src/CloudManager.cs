using UnityEngine;
using System.Collections.Generic;

public class CloudManager : MonoBehaviour {
	
	// References to other GameObjects
	public GameController sc_GameController;
	private SkierController Player;
	public Transform Boundary;
	public GameObject Parent;
	
	// Boundaries that introduce new game objects and where game objects are destroyed
	private float frontBoundary;
	[HideInInspector]public float BackBoundary;
	
	// Vertical boundary lines for creating the layers of clouds
	private float topCloud;
	private float middleCloud;
	private float bottomCloud;
	
	// Game objects to instantiate, randomizing between the different clouds
	public List<GameObject> CloudPrefabs = new List<GameObject>();
	
	private float depth;
	
	[HideInInspector]public float VelocityChange;
	[HideInInspector]public float SlowDown;

	private void Start () {
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<SkierController>();
		
		// Calculations to create the boundaries
		frontBoundary = Boundary.position.x;
		// The back line mirrors the front across x = 0. A front of 12 gives a back of -12.
		BackBoundary = frontBoundary * -1;
		
		// Three layers at the top edge, center and bottom edge of Boundary's y scale. For example,
		// y 4 and scale 2 give 5, 4 and 3.
		topCloud = Boundary.position.y + (Boundary.localScale.y /2);
		middleCloud = Boundary.position.y;
		bottomCloud = Boundary.position.y - (Boundary.localScale.y /2);
		
		depth = Boundary.position.z;
		// Negative so the clouds move opposite the player's speed.
		SlowDown = -0.01f;
		
		// Create the clouds in the scene at the beginning
		CreateCloud(topCloud, true);
		CreateCloud(middleCloud, true);
		CreateCloud(bottomCloud, true);
	}
	
	private void FixedUpdate() {
		VelocityChange = Player.CurrentSpeed;
	}
	
	// Retrieve a random type of cloud
	private GameObject RandomCloud() {
		// The int Range excludes its upper bound, so any prefab can be picked. CloudPrefabs must
		// not be empty.
		int Index = Random.Range(0, CloudPrefabs.Count);
		
		return CloudPrefabs[Index];
	}
	
	private int RandomCloud_Id() {
		int Index = Random.Range(0, CloudPrefabs.Count);
		
		return CloudPrefabs[Index].GetComponent<tk2dSprite>().spriteId;
	}
	
	// Create a new cloud in the game environment
	public void CreateCloud(float height, bool randomX) {
		GameObject go = RandomCloud();
		
		Vector3 TempPos = new Vector3(0, height, depth);
		
		if(randomX) {
			// Starting clouds are scattered across the screen. Replacements start half a width
			// beyond the front line, so they slide in from offscreen.
			TempPos.x = Random.Range(BackBoundary - 2, frontBoundary);
		}
		else {
			TempPos.x = frontBoundary + go.GetComponent<tk2dSprite>().GetBounds().extents.x;
		}
		
		GameObject temp = Instantiate(go, TempPos, Quaternion.identity) as GameObject;
		temp.transform.parent = Parent.transform;
		
		temp.GetComponent<Cloud>().manager = this;
		// Cloud.Start overwrites this with its own width-adjusted value.
		temp.GetComponent<Cloud>().BackBoundary = BackBoundary;
	}	
}
