// Stand-in for NGUI: the widgets that the scripts use, and UICamera, which hands the host's taps
// to the touched object as NGUI does (only an active object with an enabled collider is touched).
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public float fillAmount = 1;
}

public class UISpriteAnimation : MonoBehaviour {
}

public class UICamera : MonoBehaviour {
	static bool Touches(GameObject target) {
		return target != null && target.activeInHierarchy && target.collider != null && target.collider.enabled;
	}

	public static bool Press(GameObject target, bool pressed) {
		if (!Touches(target)) return false;
		target.SendMessage("OnPress", pressed);
		return true;
	}

	public static bool Tap(GameObject target) {
		if (!Press(target, true)) return false;
		Press(target, false);
		target.SendMessage("OnClick");
		return true;
	}
}
