// Stand-in for NGUI's TweenPosition: slides transform.localPosition between from and to over
// duration seconds, on unscaled time as NGUI does by default, and disables itself at the end.
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	float factor;
	float direction = 1f;

	public void PlayForward() { direction = 1f; enabled = true; }
	public void PlayReverse() { direction = -1f; enabled = true; }

	public void ResetToBeginning()
	{
		factor = direction > 0f ? 0f : 1f;
		transform.localPosition = from + (to - from) * factor;
	}

	void Update()
	{
		factor = System.Math.Clamp(factor + direction * Time.unscaledDeltaTime / duration, 0f, 1f);
		transform.localPosition = from + (to - from) * factor;
		if (factor == (direction > 0f ? 1f : 0f))
			enabled = false;
	}
}
