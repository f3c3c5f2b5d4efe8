/*
 * Keeps the tk2d camera at a fixed offset from the player every frame. It eases the zoom factor
 * toward a value mapped from the player's height, which a CharacterHeight component reports. Both
 * targets are found by tag in Start.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
	private CharacterHeight		sc_CharacterHeight;
	private Transform			player;
	private Transform			mTransform;
	private float				zoomRange;
	
	private tk2dCamera 			mCamera;
	
	private float zoomTimer = 0.1f;

	private float zoomMin = -2f;
	private float zoomMax = -0.5f;
	
	public Vector3 Offset;

	private Vector3 new_pos;

	void Start ()
	{
		sc_CharacterHeight 	= GameObject.FindGameObjectWithTag("Player Height").GetComponent<CharacterHeight>();
		player 				= GameObject.FindGameObjectWithTag("Player").transform;

		mTransform = gameObject.transform;
		if (mCamera == null) { mCamera = mTransform.GetComponent<tk2dCamera>(); }
		
		zoomRange = zoomMax - zoomMin;
	}

	void Update ()
	{
		if (player == null) { return; }

		CameraUpdate();
		CameraZoomUpdate();
	}

	private void CameraZoomUpdate ()
	{
		float playerHeight = sc_CharacterHeight.Height;
		if (playerHeight > sc_CharacterHeight.HeightMax)
		{
			playerHeight = sc_CharacterHeight.HeightMax;
		}
		// Height maps linearly onto zoomMin..zoomMax: HeightMin gives -2, HeightMax gives -0.5 and
		// halfway gives -1.25. Abs turns these into factors of 2, 0.5 and 1.25, so climbing lowers
		// the factor. Heights below HeightMin are not clamped and give factors above 2.
		float newZoom = ((playerHeight - sc_CharacterHeight.HeightMin) * zoomRange / sc_CharacterHeight.HeightRange) + zoomMin;
		// SmoothStep with t fixed at 0.1 uses an eased fraction of 0.1²×(3−0.2)=0.028, so each
		// frame closes about 2.8% of the gap and the easing speed depends on frame rate.
		mCamera.ZoomFactor = Mathf.SmoothStep(mCamera.ZoomFactor, Mathf.Abs(newZoom), zoomTimer);

		if (mCamera.ZoomFactor < zoomMax)
		{
			Debug.LogError(string.Empty);
		}
	}

	private void CameraUpdate ()
	{
		Vector3 playerPos = player.position;
		new_pos = new Vector3(playerPos.x + Offset.x, playerPos.y + Offset.y, playerPos.z + Offset.z);

		mTransform.position = new_pos;
	}
}
