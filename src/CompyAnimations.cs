/*
 * Each move asks for the Animator state "Comp|" plus the move's name, so Jump asks for Comp|Jump
 * with a 0.1-second cross-fade. The stub Animator takes it up at the end of the frame unless a
 * true bool listed in its boolStates wins.
 */
using UnityEngine;

/// <summary>
/// Each move cross-fades the Animator to a state of its own.
/// </summary>
public class CompyAnimations {

	public Animator anim;

	public CompyAnimations (Animator anim) {
		this.anim = anim;
	}

	public void Jump () { Play("Jump"); }
	public void Run () { Play("Run"); }
	public void Walk () { Play("Walk"); }
	public void StepBack () { Play("StepBack"); }
	public void StrafeLeft () { Play("StrafeLeft"); }
	public void StrafeRight () { Play("StrafeRight"); }
	public void Idle () { Play("Idle"); }
	public void Chirp () { Play("Chirp"); }
	public void Duck () { Play("Duck"); }
	public void Eat () { Play("Eat"); }
	public void Die () { Play("Die"); }

	void Play (string state) {
		anim.CrossFade("Comp|" + state, 0.1f);
	}
}
