/*
 * Hands out gate prefabs in alternating colours, starting with blue, so gates spawned one after
 * another differ.
 */
using UnityEngine;

public class SkiGates : MonoBehaviour {
	
	private enum GateType {
		Red,
		Blue
	}
	
	[SerializeField]
	private GameObject BlueGate;
	
	[SerializeField]
	private GameObject RedGate;

	private GateType GateColor;

	// Use this for initialization
	private void Start () {
		GateColor = GateType.Red;
	}
	
	public GameObject Add_NewGate() {
		// The state holds the last colour handed out. For example, state Red returns BlueGate and
		// sets the state to Blue.
		if(GateColor == GateType.Red) {
			GateColor = GateType.Blue;
			return BlueGate;
		}
		else if(GateColor == GateType.Blue) {
			GateColor = GateType.Red;
			return RedGate;
		}
		GateColor = GateType.Red;
		return RedGate;
	}
}
