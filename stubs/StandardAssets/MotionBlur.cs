// Stand-in for Standard Assets' MotionBlur image effect, a renderer's part: an empty component.
using UnityEngine;

/// <summary>
/// Unlike the Standard Assets effect, this blurs nothing.
/// </summary>
public class MotionBlur : MonoBehaviour {
}
