using UnityEngine;

public class FaceTarget : MonoBehaviour {

	public Transform target;
	
	// Update is called once per frame
	void Update () {
		// Re-aims every frame, so the facing follows a moving target.
		transform.LookAt(target);
	}
}
