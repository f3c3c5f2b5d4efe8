using UnityEngine;

/// <summary>
/// Anything on the slope that the skier reacts to when it runs into it; Skier asks for the kind.
/// </summary>
public class ObjectToHit : MonoBehaviour {
}
