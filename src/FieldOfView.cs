using UnityEngine;
using System.Collections.Generic;

public class FieldOfView : MonoBehaviour {

	public float viewRadius = 10;
	[Range(0, 360)] public float viewAngle = 120;

	public List<GameObject> visibleTargets = new List<GameObject>();
	
	/// <summary>
	/// Fills visibleTargets with the creatures within viewRadius and inside viewAngle around forward.
	/// </summary>
	void Update () {
		visibleTargets.Clear();
		foreach(BasicAI target in FindObjectsOfType<BasicAI>())
		{
			Vector3 toTarget = target.transform.position - transform.position;
			if(toTarget.magnitude < viewRadius && Vector3.Angle(transform.forward, toTarget) < viewAngle / 2)
				visibleTargets.Add(target.gameObject);
		}
	}
}
