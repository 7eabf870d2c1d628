/*
 * Grows a dropped object from originalScale to targetScale over duration seconds, stays there once
 * Lerp clamps t at zero, and destroys it after 30 seconds.
 */
using UnityEngine;

public class Poop : MonoBehaviour {

	public float duration;
	public float remaining;
	
	public Vector3 targetScale = Vector3.one;
	public Vector3 originalScale = Vector3.zero;
	
	void Start () 
	{
		transform.localScale = originalScale;
		Destroy(gameObject, 30);
		remaining = duration;
	}
	
	void FixedUpdate () 
	{
		remaining -= Time.deltaTime;
		transform.localScale = Vector3.Lerp(targetScale, originalScale, remaining /duration);
	}
}
