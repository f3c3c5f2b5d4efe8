using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pieces are pooled. Each is instantiated once, or again when every copy is in use, and then cycled
/// between the free list and the used list, alternating with break-up pieces.
/// </summary>
public class Terrain_Manager : MonoBehaviour {
	
	// The player character's information is stored in here
	private SkierController Player;
	
	// Static Create points for certain times of the games, along with the camera
	public TerrainPieceInfo StartTerrainPiece;
	public TerrainPieceInfo FinalTerrainPiece;
	private Camera _camera;
	
	// Terrain object that will be cycled through the system
	public List<GameObject> TerrainPieces = new List<GameObject>();
	
	// Lists where terrain pieces originate to and from
	public List<TerrainPieceInfo> TerrainPiece_List = new List<TerrainPieceInfo>();
	public List<TerrainPieceInfo> UsedTerrainPieces_List = new List<TerrainPieceInfo>();
	private List<TerrainPieceInfo> PowerUp_Pieces = new List<TerrainPieceInfo>();
	
	// Chance out of 100 that a terrain piece gets a prefab
	private int chanceGetPrefab = 80;
	
	// Terrain Positioning Variables
	private Vector3 terrainTracker = Vector3.zero;
	
	// An empty object that needs to be placed in between any two mesh terrains to disjoint them off
	public GameObject TerrainBreakUpPiece;
	private bool breakUpTerrain = true;
	private List<TerrainPieceInfo> BreakUpPiece_List = new List<TerrainPieceInfo>();
	private int startOffPieces = 4;
	
	// Final finish line variable
	public bool FinishLine;
	private bool coroutineRunning;
	
	// Gets called before anything is updated in the beginning
	private void Start () {
		// Must sit on the camera object, because the viewport math in GenerateTerrain uses this
		// camera.
		_camera = GetComponent<Camera>();
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<SkierController>();
		
		InstantiateObjects();
		
		// Setup the first starting mesh for the terrain, first pieces will have to either interact with the player's start point or in the start screen of the game
		StartTerrainPiece.transform.position = new Vector3(StartTerrainPiece.TopLeftPosition.x, StartTerrainPiece.TopLeftPosition.y, 0);
		StartTerrainPiece.gameObject.SetActive(true);
		terrainTracker = new Vector3(StartTerrainPiece.TopRightPosition.x, StartTerrainPiece.TopRightPosition.y, 0);
	}
	
	// Stores all of the Generic Terrain Pieces in the game, only changing appearance and not data
	private void InstantiateObjects() {
		// The instantiated copies replace the prefab references, so later moves act on scene
		// objects and not on assets.
		StartTerrainPiece = Instantiate(StartTerrainPiece, Vector3.zero, Quaternion.identity) as TerrainPieceInfo;
		FinalTerrainPiece = Instantiate(FinalTerrainPiece, Vector3.zero, Quaternion.identity) as TerrainPieceInfo;
		
		foreach(GameObject key in TerrainPieces) {
			GameObject temp = Instantiate(key, Vector3.zero, Quaternion.identity) as GameObject;
			
			TerrainPieceInfo tempInfo = temp.GetComponent<TerrainPieceInfo>();
			
			TerrainPiece_List.Add(tempInfo);
			
			// PowerUp_Pieces mirrors the free pieces that can host power-ups. It is updated
			// wherever TerrainPiece_List changes.
			if(tempInfo.hasPowerUps) PowerUp_Pieces.Add(tempInfo);
		}
		
		// Setup some break up pieces to start the game off
		for(int i = 0; i < startOffPieces; i++) {
			CreateBreakUpPiece();
		}
	}
		
	// Evaluate and build the terrain over time
	private void Update () {
		// Generation runs at most once every 0.5 s. Each run adds at most one piece and recycles
		// at most one.
		if(!coroutineRunning) {
			StartCoroutine(GenerateTerrainCoroutine(200));
		}
	}
	
	// Coroutine Version of the Evaluation, limited time for this to evaluate until it's needed again
	private IEnumerator GenerateTerrainCoroutine(float leadAmount) {
		coroutineRunning = true;
		
			GenerateTerrain(leadAmount);
		
		yield return new WaitForSeconds(0.5f);
		coroutineRunning = false;
	}
	
	// Main evaluation method for the entire terrain system
	private void GenerateTerrain(float leadAmount) {
		// A z of minus the camera's z gives points on the z = 0 plane. These are the bottom-right
		// and bottom-left viewport corners.
		Vector3 cameraRight = _camera.ViewportToWorldPoint( new Vector3(1f, 0f, -_camera.transform.position.z) );
		Vector3 cameraLeft = _camera.ViewportToWorldPoint( new Vector3(0f, 0f, -_camera.transform.position.z) );
		
		// With a lead of 200 and the right edge at 50, pieces keep being added until the tracker
		// reaches 250.
		float check = cameraRight.x + leadAmount;
		
		if(terrainTracker.x < check) {
			AddNewTerrainPiece();
		}
		
		CheckTerrainPositions(cameraLeft.x - leadAmount);
	}
	
	// Update a terrain point so that it knows where to place the next terrain piece at the proper positioning
	private void UpdateTracker(TerrainPieceInfo currentTerrainPiece) {
		// The tracker advances by the piece's top-edge delta, so pieces join end to end. TopLeft
		// (0,0) and TopRight (30,-8) move it by (30,-8).
		Vector2 addAmount = new Vector2(currentTerrainPiece.TopRightPosition.x - currentTerrainPiece.TopLeftPosition.x, currentTerrainPiece.TopRightPosition.y - currentTerrainPiece.TopLeftPosition.y);
		
		terrainTracker	+= new Vector3(addAmount.x, addAmount.y, 0);
	}
	
	// Check and see if a new terrain piece needs to be introduced
	private void AddNewTerrainPiece() {
		// The final piece keeps the alternation. Flipping the flag here means a break-up piece
		// follows it in the same call if a regular piece was due.
		if(FinishLine) {
			FinalTerrainPiece.transform.position = terrainTracker;
			FinalTerrainPiece.gameObject.SetActive(true);
			UpdateTracker(FinalTerrainPiece);
			
			breakUpTerrain = !breakUpTerrain;
			FinishLine = false;
		}
		
		// The flag flips after every piece, so break-up and regular pieces alternate. The first
		// piece after the start is a break-up piece.
		if(breakUpTerrain) {
			AddNewBreakUpPiece();
			breakUpTerrain = !breakUpTerrain;
			return;
		}
		
		TerrainPieceInfo temp = null;
		int number = 0;
		
		// The pool grows by a copy of one of the pieces when every piece is in use.
		if(TerrainPiece_List.Count == 0) {
			GameObject copy = Instantiate(TerrainPieces[Random.Range(0, TerrainPieces.Count)], Vector3.zero, Quaternion.identity) as GameObject;
			temp = copy.GetComponent<TerrainPieceInfo>();
			TerrainPiece_List.Add(temp);
			if(temp.hasPowerUps) PowerUp_Pieces.Add(temp);
		}
		
		// 80 in 100 chosen pieces get an obstacle, and only if hasPrefabs is set. Both branches
		// pick the piece the same way.
		int CheckPrefab = Random.Range(0, 100);
		
		if(CheckPrefab < chanceGetPrefab) {
			number = Random.Range(0, TerrainPiece_List.Count);
			temp = TerrainPiece_List[number];
			if(temp.hasPrefabs) {
				temp.Activate_Prefab();
			}
		}
		else {
			number = Random.Range(0, TerrainPiece_List.Count);
			temp = TerrainPiece_List[number];
		}
		
		UsedTerrainPieces_List.Add(temp);
		
		// Leaving the free list keeps a piece from being placed twice while it is on screen.
		if(TerrainPiece_List.Contains(temp)) {
			TerrainPiece_List.Remove(temp);
			if(temp.hasPowerUps) PowerUp_Pieces.Remove(temp);
		}
		
		temp.transform.position = terrainTracker;
		temp.gameObject.SetActive(true);
		UpdateTracker(temp);
		breakUpTerrain = !breakUpTerrain;
	}
	
	// Evaluate the used terrains regularly to check to see if they're past the edge of the camera boundary, plus a lead time, if so they're removed and put back in the TerrainList
	private void CheckTerrainPositions(float cameraLeft) {
		// The newest piece always stays. Only the oldest piece, at index 0, is checked per call.
		if(UsedTerrainPieces_List.Count <= 1) return;
		
		TerrainPieceInfo temp = UsedTerrainPieces_List[0];
		
		// Recycled once its right edge (x + MeshSize) lies left of the camera's left edge minus
		// the lead.
		if(temp.transform.position.x + temp.MeshSize < cameraLeft) {
			temp.gameObject.SetActive(false);
			
			if(temp.isBreakUp) {
				BreakUpPiece_List.Add(temp);
			}
			else {
				// Prefab is checked first, so at most one of the two is turned off per recycle.
				if(temp.usingPrefabs) temp.Deactivate_Prefab();
				else if(temp.usingPowerUps) temp.Deactivate_PowerUp();
				
				// The Contains guard keeps duplicate entries out of the free lists.
				if(!TerrainPiece_List.Contains(temp)) {
					TerrainPiece_List.Add(temp);
					if(temp.hasPowerUps) PowerUp_Pieces.Add(temp);
				}
			}
			
			UsedTerrainPieces_List.RemoveAt(0);
		}
	}
	
	// Middle of terrain pieces implementation
	private void AddNewBreakUpPiece() {
		// The pool grows when it is empty, so this never indexes an empty list.
		if(BreakUpPiece_List.Count == 0) CreateBreakUpPiece();
		
		int number = Random.Range(0, BreakUpPiece_List.Count);
		TerrainPieceInfo temp = BreakUpPiece_List[number];
		// Out of the pool until CheckTerrainPositions returns it.
		BreakUpPiece_List.RemoveAt(number);
		
		UsedTerrainPieces_List.Add(temp);
		
		temp.transform.position = terrainTracker;
		temp.gameObject.SetActive(true);
		UpdateTracker(temp);
	}	
	
	private void CreateBreakUpPiece() {
		GameObject temp = Instantiate(TerrainBreakUpPiece, Vector3.zero, Quaternion.identity) as GameObject;
		BreakUpPiece_List.Add(temp.GetComponent<TerrainPieceInfo>());
	}
}
