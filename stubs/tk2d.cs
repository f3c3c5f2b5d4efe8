// Stand-in for the 2D Toolkit sprite kit: sprites with ids from a collection of names and a size
// that the host gives, animators playing named clips of a given length, and the zoomable camera.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = Color.white;
	public int spriteId;
	// The sprite collection's names and the sprite's size, as the host gives them.
	public string[] spriteNames = new string[0];
	public Vector3 size = Vector3.one;

	public int GetSpriteIdByName(string name) { return System.Array.IndexOf(spriteNames, name); }
	public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }
	public Bounds GetBounds() { return new Bounds(Vector3.zero, size); }
}

public class tk2dSpriteAnimationClip
{
	public string name;
	public float duration;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	// The animation library's clips, as the host gives them.
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	public tk2dSpriteAnimationClip CurrentClip;
	public bool Paused;

	public float ClipTimeSeconds { get { return CurrentClip == null ? 0f : CurrentClip.duration; } }

	public void Play(string name)
	{
		CurrentClip = System.Array.Find(clips, c => c.name == name);
		Paused = false;
	}

	public void Pause() { Paused = true; }
}

public class tk2dCamera : MonoBehaviour
{
	public float ZoomFactor = 1f;
}
