// Stand-in for the NGUI user-interface kit: widgets with a colour and pivot, labels, sprites,
// buttons and toggles, holding only what the game's scripts use. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { Left, Center }

	public Color color = Color.white;
	public Pivot pivot = Pivot.Center;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UIButton : MonoBehaviour
{
	// A disabled button also disables its collider, so touches and clicks no longer reach it.
	public bool isEnabled
	{
		get { return collider == null || collider.enabled; }
		set { if (collider != null) collider.enabled = value; }
	}
}

public class UIToggle : MonoBehaviour
{
	public bool startsActive;
	public bool value;

	void Start()
	{
		value = startsActive;
	}
}
