using UnityEngine;
using System.Collections;

public class Soccer_PowerUpBar : MonoBehaviour {

	#region Variables
	[SerializeField] private Transform Bar;
	private float fillTime = 1f;

	[HideInInspector] public float Power = 0f;
	[HideInInspector] public bool SelectedPower = false;
	#endregion

	#region Power Methods
	//Runs the power up and down between 0 and 1 until the shot is taken
	public void StartPowerFill() {
		StartCoroutine(PowerFill());
	}

	private IEnumerator PowerFill() {
		float direction = 1f;

		while (!SelectedPower) {
			Power += direction * Time.deltaTime / fillTime;

			//Turning back at either end of the bar
			if (Power >= 1f) {
				Power = 1f;
				direction = -1f;
			} else if (Power <= 0f) {
				Power = 0f;
				direction = 1f;
			}

			ShowPower();
			yield return null;
		}
	}

	//The bar's width shows the power
	private void ShowPower() {
		Bar.localScale = new Vector3(Power, 1f, 1f);
	}
	#endregion

	#region Reset Methods
	public void Reset() {
		SelectedPower = false;
		Power = 0f;
		ShowPower();
	}
	#endregion
}
