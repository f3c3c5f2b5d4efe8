using UnityEngine;
using System.Collections.Generic;

namespace Endless2DTerrain {
	/// <summary>
	/// Each RuleNumber should appear once. InstantiateModifier uses the first match. The flags
	/// decide which category lists the number joins.
	/// </summary>
	[System.Serializable]
	public class ModifiedRule {
		public int RuleNumber;
		public bool Contains_Prefabs;
		public bool Contains_PowerUps;
		public bool Contains_RiseCampaign;
		public List<GameObject> PrefabList = new List<GameObject>();
		public List<GameObject> PowerUpList = new List<GameObject>();
		public List<GameObject> RiseList = new List<GameObject>();
	}

public class TerrainModifier : MonoBehaviour {
	
	// References to objects in the scene
	public SkierController Player;
	
	// Modifier objects, place them in the level as prefabs as children to the Parent game object
	
		// Containers to place the prefabs in, makes the lists not as bloated when checking them and gives the overall lists a nice category!
		private List<int> PrefabRules = new List<int>();
		private List<int> PowerUpRules = new List<int>();
		private List<int> RiseRules = new List<int>();
	
		// Empty objects to hide prefab objects, minimize prefab production, and make the game look cleaner
	public List<ModifiedRule> ModifiedRuleList;
	private bool useRiseCampaign;
	private bool usePowerUp;
	private GameObject Empty;
	
		// Int to indicate the highest rule that's in the level
	public int MaxRules;
	
	// Use this for initialization
	private void Start () {
		// Load Empty prefab
		Empty = Resources.Load("Prefabs/Empty") as GameObject;
		
		// Add each rule in the containers, the importance of containers is to split up random gate numbers from rules that have a purpose
		foreach(ModifiedRule rule in ModifiedRuleList) {
			if(rule.Contains_Prefabs) {
				PrefabRules.Add(rule.RuleNumber);
			}
			
			if(rule.Contains_PowerUps) {
				PowerUpRules.Add(rule.RuleNumber);
			}
			
			if(rule.Contains_RiseCampaign) {
				RiseRules.Add(rule.RuleNumber);
			}
		}
	}
	
	// Generate a random rule for a new terrain piece
	private int Random_RiseRule() {
		int number = Random.Range(0, RiseRules.Count);
		
		// Indexing throws if no rule has Contains_RiseCampaign.
		return RiseRules[number];
	}

	// Generate a random rule for a new terrain piece
	private int Random_PowerUpRule() {
		int number = Random.Range(0, PowerUpRules.Count);
		
		// Indexing throws if no rule has Contains_PowerUps.
		return PowerUpRules[number];
	}
	
	// Checks if level Rise items are still available to see in random pickings
	public int PickRandomRule() {
		// Rise takes priority over power-ups, and a regular rule is picked only when neither flag
		// is set.
		if(useRiseCampaign) {
			return Random_RiseRule();
		}
		if(usePowerUp) {
			return Random_PowerUpRule();
		}
		
		// The upper bound is exclusive. MaxRules 10 gives rules 1 to 10, never 0.
		return Random.Range(1, MaxRules + 1);
	}
	
	// Follow up to PickRandomRule, see if the prefab is instead a Empty object
	private GameObject Random_Prefab(ModifiedRule rule) {
		
		int number = 0;
		if(useRiseCampaign) {
			// The rise flag is cleared only when the rule actually has a rise prefab. Otherwise a
			// regular prefab is returned and rise stays pending for the next piece.
			if(rule.RiseList.Count != 0) {
				useRiseCampaign = false;
				number = Random.Range(0, rule.RiseList.Count);
				return rule.RiseList[number];
			}
			number = Random.Range(0, rule.PrefabList.Count);
			return rule.PrefabList[number];
		}
		
		// Cleared unconditionally. The rule's PowerUpList must be non-empty.
		if(usePowerUp) {
			usePowerUp = false;
			number = Random.Range(0, rule.PowerUpList.Count);
			return rule.PowerUpList[number];
		}
		
		// Range(0, 2) yields 0 or 1, so half of the regular picks place the Empty prefab.
		int checkPrefab = Random.Range(0, 2);
		if(checkPrefab == 0) {
			return Empty;
		}
		
		// PrefabList must be non-empty here.
		number = Random.Range(0, rule.PrefabList.Count);
		return rule.PrefabList[number];
	}
	
	// This is where the level designer data interacts with the game, attach and instantiate a prefab if the ruleNumbers correspond with the type of prefab it is
	public void InstantiateModifier(int ruleNumber, Vector3 meshStartPoint, GameObject meshParent) {
		bool doesRuleExist = false;
		ModifiedRule currentRule = null;
		
		foreach(ModifiedRule rule in ModifiedRuleList) {
			if(rule.RuleNumber == ruleNumber) {
				currentRule = rule;
				doesRuleExist = true;
				break;
			}
		}
		
		if(!doesRuleExist) return;
		
		// By having the terrain parent air transform on top of the Modifier parent, it makes this line less bloated
		meshStartPoint.z = 0;
		
		if(currentRule == null) return;
		
		GameObject PickPrefab = Random_Prefab(currentRule);
		// Resources.Load returns null when Prefabs/Empty is not found. In that case nothing is
		// spawned.
		if(PickPrefab == null) return;
		
		GameObject temp_modify = Instantiate(PickPrefab, meshStartPoint, Quaternion.identity) as GameObject;
		// Parented to the mesh, so the prefab moves and recycles with its piece.
		temp_modify.transform.parent = meshParent.transform;
	}
}
}
