using UnityEngine;

public class AllCompy : MonoBehaviour {

	public Animator anim;
	public CompyAnimations animations;
	
	void Awake () {
		anim = GetComponent<Animator>();
		animations = new CompyAnimations(anim);
	}

	/// <summary>
	/// The first of stateNames that layer 0 is in, or null when it is in none of them.
	/// </summary>
	public string getCurrentAnimatorState0(string[] stateNames)
	{
		foreach(string stateName in stateNames)
		{
			if(anim.GetCurrentAnimatorStateInfo(0).IsName(stateName))
				return stateName;
		}
		return null;
	}
}
