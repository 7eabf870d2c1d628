/*
 * Turns player input into the compy's animation, sideways movement and actions each frame, unless
 * PlayerStats marks it dead. Movement input picks one animation in priority order. Fire1, E and X
 * then choose one action: biting visible BasicAI targets within biteRange, eating a dead one, or
 * pooping. CanEat and Eat scan fieldOfView.visibleTargets with the same range and health test, and
 * Eat is called only after CanEat has found a match.
 */
using UnityEngine;

public class PlayerInput_Compy : MonoBehaviour {

	public FieldOfView fieldOfView;
	public PlayerStats playerStats;
	public float biteRange;
	
	public Animator anim;
	public AllCompy allCompy;

	/// <summary>
	/// Holds the last attack state string that dealt damage; a bite lands only when the returned
	/// state differs, so holding Fire1 does not damage every frame.
	/// </summary>
	public string currentAnimation;
	public Poop poop;
	
	/// <summary>
	/// Overwrites any inspector-assigned references with components from this same GameObject.
	/// </summary>
	void Start () {
		allCompy = GetComponent<AllCompy>();
		anim = GetComponent<Animator>();
		playerStats = GetComponent<PlayerStats>();
		fieldOfView = GetComponent<FieldOfView>();
	}
	
	void Update () {
		if(playerStats.isDead)
			return;
		
		// Only the first matching branch plays: jump beats run, run needs Fire3 plus forward
		// input, and strafing animations show only with no vertical input.
		if(Input.GetButton("Jump"))
		{
			allCompy.animations.Jump();
		}
		
		else if(Input.GetButton("Fire3")
		        && Input.GetAxis("Vertical") > 0 )
		{
			allCompy.animations.Run();
		}
		
		else if(Input.GetAxis("Vertical") > 0 )
		{
			allCompy.animations.Walk();
		}
		
		else if(Input.GetAxis("Vertical") < 0 )
		{
			allCompy.animations.StepBack();
		}
		// strafe left
		else if(Input.GetAxis("Horizontal") < 0)
		{
			allCompy.animations.StrafeLeft();
		}
        // strafe right
		else if(Input.GetAxis("Horizontal") > 0)
		{
			allCompy.animations.StrafeRight();
		}
		
		else
		{
			allCompy.animations.Idle();
		}

		// Sideways motion is separate from the animation chain, so it applies even while jumping
		// or walking; the step is 0.025 times speedModifier, e.g. 0.025 at fullness 0 and 0.0025
		// at fullness 100.
		if (Input.GetAxis ("Horizontal") < 0) 
		{
			transform.Translate(Vector3.left * 0.025f * playerStats.speedModifier);
		}
		else if(Input.GetAxis("Horizontal") > 0)
		{
			transform.Translate(Vector3.right * 0.025f * playerStats.speedModifier);
		}
		
		// Reset each frame so the Idle and Attack parameters stay set only while their keys are
		// held.
		anim.SetInteger("Idle", 0);
		anim.SetBool("Attack", false);
		if(Input.GetButton("Fire1"))
		{
			anim.SetBool("Attack", true);
			// After the first successful bite, currentAnimation equals the state, so other targets
			// in the same frame are not damaged.
			foreach(GameObject go in fieldOfView.visibleTargets)
			{
				if(go == null)
					continue;
				
				if(Vector3.Distance(transform.position, go.transform.position) < biteRange)
				{
					var compy  = go.GetComponentInParent<BasicAI>();
					
					if(compy != null)
					{
						string state = allCompy.getCurrentAnimatorState0(new string[]{"Comp|AttackA","Comp|AttackB","Comp|GroundAttack","Comp|RunAttackA","Comp|RunAttackB","Comp|JumpAttack","Comp|RunAttackA","Comp|OnDinoAttack", "Comp|JumpLoopAttack"});
						if(currentAnimation != state)
						{
							currentAnimation = state;
							playerStats.Attack(compy);
						}
						
					}
						
				}
			}
		}
		else if(Input.GetKeyDown(KeyCode.E))
		{
			if(CanEat())
			{
				Eat ();
			}
			else
			{
				allCompy.animations.Chirp();
			}
		}
		else if(Input.GetKeyDown(KeyCode.X))
		{
			allCompy.animations.Duck();
			Instantiate(poop.gameObject).transform.position = transform.position;
			playerStats.Deficate();
		}
		else
		{
			// Stamina regenerates 0.1 per frame only when no attack, eat or poop input acts;
			// PlayerStats clamps it to 100.
			playerStats.stamina += .1f;
			if(Input.GetKey(KeyCode.Alpha1))
			{
				anim.SetInteger("Idle", 1);
			}
			else if(Input.GetKey(KeyCode.Alpha3))
			{
				anim.SetInteger("Idle", 3);
			}
			else if(Input.GetKey(KeyCode.Alpha6))
			{
				anim.SetInteger("Idle", 6);
			}
			else if(Input.GetKey(KeyCode.Alpha7))
			{
				anim.SetInteger("Idle", 7);
			}
			else if(Input.GetKey(KeyCode.Alpha8))
			{
				anim.SetInteger("Idle", -1);
			}
			else
			{
				anim.SetInteger("Idle", 0);
			}
		}
	}

	/// <summary>
	/// Returns true on the first non-null visible target within biteRange whose parent BasicAI has
	/// health at or below zero.
	/// </summary>
	bool CanEat()
	{
		foreach(GameObject go in fieldOfView.visibleTargets)
		{
			if(go == null)
				continue;
			
			if(Vector3.Distance(transform.position, go.transform.position) < biteRange)
			{
				var compy  = go.GetComponentInParent<BasicAI>();
				
				if(compy != null && compy.health <= 0)
				{
					Debug.Log(go);
					return true;
				}
				
			}
		}

		return false;
	}

	void Eat()
	{
		foreach(GameObject go in fieldOfView.visibleTargets)
		{
			if(go == null)
				continue;
			
			if(Vector3.Distance(transform.position, go.transform.position) < biteRange)
			{
				var compy  = go.GetComponentInParent<BasicAI>();
				
				if(compy != null && compy.health <= 0)
				{
					allCompy.animations.Eat();
					// Relies on spawner being set, as CompySpawner does; removing the carcass now
					// stops it blocking spawns during the two-second delayed destroy.
					compy.spawner.compies.Remove(compy);
					Destroy(compy.gameObject, 2);
					playerStats.Eat(go);
					// Stops after one carcass, so each press eats at most once.
					break;
				}
				
			}
		}

		
	}
}
