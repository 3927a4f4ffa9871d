// Stand-in for the NGUI widget kit: the widgets' fields that the game's scripts use, and nothing
// drawn. A UIButton also names the object and method that its click calls, as NGUI's onClick does
// in the scene.
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public float alpha = 1f;
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public float fillAmount = 1f;
}

public class UIButton : MonoBehaviour {
	public bool isEnabled = true;
	public GameObject target;
	public string functionName;

	/// <summary>
	/// A disabled button ignores the click.
	/// </summary>
	void OnClick()
	{
		if (isEnabled)
			target.SendMessage(functionName);
	}
}
