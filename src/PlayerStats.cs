/*
 * Holds the player's health, stamina, hunger and fullness. Each frame it derives body scale,
 * speed, animation speed and attack damage from fullness, clamps the four stats to 0–100, flags
 * death, digests and refreshes the HUD. Attack, Eat and Deficate change stats and rely on this
 * Update to clamp them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerStats : MonoBehaviour {
	
	public float health = 100;
	public float stamina = 100;
	public float hunger = 50;
	public float fullness = 0;
	
	public Image healthImage;
	public Image staminaImage;
	public Image hungerImage;
	public Image fullnessImage;
	
	public bool isDead;
	
	public Text damage;
	public Text speed;
	
	public float attackDamage = 0.5f;
	public float attackStamina = 2.0f;
	
	public float digestionRate = 0.01f;
	public float digestionStamina = -0.05f;
	public float digestionHealth = 0.01f;
	
	public float speedModifier = 1;
	
	void Update () 
	{
		// Fullness 0 to 100 fattens the body: x goes 0.25 to 0.9, y 0.25 to 0.275, z 0.25 to 0.5;
		// fullness 50 gives x 0.575.
		transform.localScale = new Vector3(Mathf.Lerp(0.25f, 0.9f, fullness/100.0f), Mathf.Lerp(0.25f, 0.275f, fullness/100.0f), Mathf.Lerp(0.25f, 0.5f, fullness/100.0f));
		speedModifier = Mathf.Lerp(1,0.1f, fullness/100.0f);
		GetComponentInChildren<AllCompy>().anim.speed = Mathf.Lerp(1, 0.1f, fullness/100.0f);
		// Damage peaks at half full, where sin(0.5π) = 1 gives 10; fullness 0 or 100 gives about
		// 1.
		attackDamage = Mathf.Lerp(1, 10, Mathf.Pow(Mathf.Clamp(Mathf.Sin(fullness/100.0f * Mathf.PI), 0, 1), 2.4f));
		
		health = Mathf.Clamp(health, 0, 100);
		hunger = Mathf.Clamp(hunger, 0, 100);
		stamina = Mathf.Clamp(stamina, 0, 100);
		fullness = Mathf.Clamp(fullness, 0, 100);
		
		// isDead is never cleared here, and Die is called every frame while health stays at 0.
		if(health <= 0)
		{
			GetComponent<AllCompy>().animations.Die();
			isDead = true;
		}
		
		Digest();	
		
		UI();
	}

	public void Deficate()
	{
		fullness -= 20f;
	}
	
	/// <summary>
	/// By default each frame turns 0.01 fullness into 0.05 lost stamina and 0.01 gained health.
	/// </summary>
	void Digest()
	{
		if(fullness > 0)
		{
			fullness -= digestionRate;
			stamina += digestionStamina;
			health += digestionHealth;
		}
	}
	
	public void Attack(BasicAI ai)
	{
		ai.health -= attackDamage;
		stamina -= attackStamina;
	}
	
	public void Eat(GameObject go)
	{
		fullness += 10;
		stamina -= 5;
	}
	
	void UI()
	{
		// The health bar spans 0.28 to 0.9 fill, while the other bars fill at most half.
		healthImage.fillAmount = Mathf.Lerp(0.28f, 0.9f, health/100.0f);
		hungerImage.fillAmount = hunger/100f/2f;
		staminaImage.fillAmount = stamina/100f/2f;
		fullnessImage.fillAmount = fullness/100f/2f;
		speed.text = speedModifier.ToString();
		damage.text = attackDamage.ToString();
	}
}
