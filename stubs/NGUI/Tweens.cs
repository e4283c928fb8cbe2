// Stand-in for NGUI's tweens: while enabled they take a value from `from` to `to` over `duration`
// seconds, then disable themselves.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float duration = 1;
	float elapsed;

	void Update() {
		elapsed += Time.deltaTime;
		float factor = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
		Sample(factor);
		if (factor >= 1) {
			elapsed = 0;
			enabled = false;
		}
	}

	protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void Sample(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}

public class TweenScale : UITweener {
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float factor) { transform.localScale = Vector3.Lerp(from, to, factor); }
}

public class TweenColor : UITweener {
	public Color from = Color.white, to = Color.white, value = Color.white;
	protected override void Sample(float factor) { value = Color.Lerp(from, to, factor); }
}
