using UnityEngine;

public class TerrainPieceInfo : MonoBehaviour {
	
	// Points in the terrain object that will translate to positions in space for the terrain manager calculations
	public int TerrainRule;
	public Vector3 TopLeftPosition;
	public Vector3 TopRightPosition;
	public float MeshSize;
	public bool isBreakUp;
	public bool hasPrefabs;
	public bool hasPowerUps;
	
	[HideInInspector]public bool usingPrefabs;
	[HideInInspector]public bool usingPowerUps;
	
	[HideInInspector]public Transform Modifier;
	[HideInInspector]public Transform Prefabs;
	[HideInInspector]public Transform PowerUps;
	
	private GameObject Prefab_Active;
	private GameObject PowerUp_Active;
	
	// Gather information about this specific terrain object
	private void Start () {
		Init();
	}
	
	private void Init() {
		// The horizontal span of the top edge. Left x 0 and right x 25 give 25. Terrain_Manager
		// uses it to tell when the piece has left the view.
		MeshSize = TopRightPosition.x - TopLeftPosition.x;
		
		// Expects the first child to be the modifier holder, with children named "Prefabs" and
		// "PowerUps". FindChild returns null when one is absent.
		Modifier = transform.GetChild(0);
		Prefabs = Modifier.FindChild("Prefabs");
		PowerUps = Modifier.FindChild("PowerUps");
	}
	
	// Set one of the prefabs in the scene active, will be deactivated when the game recycles itself back to that specific terrain piece
	public void Activate_Prefab() {
		// Terrain_Manager can call this before Start has run, so init happens lazily.
		if(Prefabs == null) Init();
		
		if(Prefabs.childCount == 0) {
			Debug.LogError(transform.name + " does not have any prefabs to display!");
			return;
		}
		
		usingPrefabs = true;
		int randomPrefab = Random.Range(0, Prefabs.childCount);
		
		Prefabs.GetChild(randomPrefab).gameObject.SetActive(true);
		// Remembered so that Deactivate_Prefab hides exactly this child.
		Prefab_Active = Prefabs.GetChild(randomPrefab).gameObject;
	}
	
	// If there's a prefab in this game object, deactivate it
	public void Deactivate_Prefab() {
		if(Prefab_Active == null) {
			Debug.LogError(transform.name + " does not have a prefabs that is active!");
			return;
		}
		
		usingPrefabs = false;
		Prefab_Active.SetActive(false);
	}
	
	// Set one of the power ups on in the scene active, will be deactivated when the game recycles itself back to that specific terrain piece
	public void Activate_PowerUp() {
		if(PowerUps == null) Init();
		
		if(PowerUps.childCount == 0) {
			Debug.LogError(transform.name + " does not have any power up prefabs to display!");
			return;
		}
		
		usingPowerUps = true;
		int randomPowerUp = Random.Range(0, PowerUps.childCount);
		
		PowerUps.GetChild(randomPowerUp).gameObject.SetActive(true);
		// Remembered so that Deactivate_PowerUp hides exactly this child.
		PowerUp_Active = PowerUps.GetChild(randomPowerUp).gameObject;
	}
	
	// If there's a power up in this game object, deactivate it
	public void Deactivate_PowerUp() {
		if(PowerUp_Active == null) {
			Debug.LogError(transform.name + " does not have a power up prefabs that is active!");
			return;
		}
		
		usingPowerUps = false;
		PowerUp_Active.SetActive(false);
	}
}
