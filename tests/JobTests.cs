/*
 * Drives a freshly built scene through Program.Run, one typed line at a time, and checks the
 * animator state, stats, transforms and objects found in the scene. Each test instance builds its
 * scene in a field initializer, and the constructor then picks out the stats and animator. After
 * runs one line and returns the state the stub animator took up at the end of its last frame.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {

	GameObject player = CompyScene.Build();
	PlayerStats stats;
	Animator anim;

	public JobTests () {
		stats = player.GetComponent<PlayerStats>();
		anim = player.GetComponent<Animator>();
	}

	string After (string line) {
		Program.Run(line);
		return anim.state;
	}

	static BasicAI[] Creatures () {
		return GameObject.FindObjectsOfType<BasicAI>();
	}

	static void Near (Vector3 expected, Vector3 actual) {
		// xUnit rounds both values to three decimals, so vectors less than about 0.0005 apart
		// pass.
		Assert.Equal(0, (expected - actual).magnitude, 3);
	}

	[Fact]
	public void MovingPicksOneAnimationAndStrafesBySpeed () {
		Assert.Equal("Comp|Jump", After("Jump Fire3 Vertical=1 Horizontal=1"));
		Assert.Equal("Comp|Run", After("Fire3 Vertical=1"));
		Assert.Equal("Comp|Walk", After("Vertical=1"));
		Assert.Equal("Comp|StepBack", After("Vertical=-1"));
		// At fullness 50, the left strafe is expected to take back 0.025 scaled by speedModifier,
		// so strafe speed follows fullness.
		Near(new Vector3(0.025f, 0, 0), player.transform.position);
		stats.fullness = 50;
		Assert.Equal("Comp|StrafeLeft", After("Horizontal=-1"));
		Assert.Equal(0.025f - 0.025f * stats.speedModifier, player.transform.position.x, 5);
		Assert.Equal("Comp|StrafeRight", After("Horizontal=1"));
		Assert.Equal("Comp|Idle", After(""));
	}

	[Fact]
	public void BitingHurtsACreatureInViewAndRangeOncePerAttackState () {
		Program.Run("2");
		BasicAI creature = Creatures()[0];
		Program.Run("5 Fire1");
		// Five frames holding Fire1 are expected to bite once: health drops by attackDamage a
		// single time and stamina reads 98.
		Assert.Equal(100 - stats.attackDamage, creature.health);
		Assert.Equal(98, stats.stamina);
		creature.transform.position = new Vector3(0, 0, 3);
		Program.Run("");
		Program.Run("3 Fire1");
		creature.transform.position = new Vector3(0, 0, 1);
		Program.Run("Mouse_X=120");
		Program.Run("3 Fire1");
		// Health still at 99, as the first bite left it, means neither later attempt landed. The
		// first was made with the creature at z=3, beyond biteRange 2, and the second after Mouse
		// X turned the player away from it.
		Assert.Equal(99, creature.health);
	}

	[Fact]
	public void EatingTakesADownedCreatureInRangeElseChirps () {
		Program.Run("2");
		BasicAI creature = Creatures()[0];
		Assert.Equal("Comp|Chirp", After("E"));
		creature.health = 0;
		creature.transform.position = new Vector3(0, 0, 3);
		Program.Run("");
		// A downed creature out of range still gives a chirp; only one at z=1 is eaten, raising
		// fullness to 10 and taking stamina from 50 to 45.
		Assert.Equal("Comp|Chirp", After("E"));
		creature.transform.position = new Vector3(0, 0, 1);
		Program.Run("");
		stats.stamina = 50;
		Assert.Equal("Comp|Eat", After("E"));
		Assert.Equal(10, stats.fullness);
		Assert.Equal(45, stats.stamina, 3);
		CompySpawner spawner = GameObject.FindObjectsOfType<CompySpawner>()[0];
		Assert.DoesNotContain(creature, spawner.compies);
		// Ninety-five frames, 1.9 s after eating, the creature is expected to still exist; by 105
		// frames, 2.1 s, it is destroyed, and the spawner holds one new creature.
		Program.Run("95");
		Assert.True(creature != null);
		Program.Run("10");
		Assert.True(creature == null);
		Assert.NotSame(creature, Assert.Single(spawner.compies));
	}

	[Fact]
	public void DroppingLeavesAGrowingDroppingThatVanishes () {
		Program.Run("4 Horizontal=-1");
		stats.fullness = 50;
		Assert.Equal("Comp|Duck", After("X"));
		// Fullness 50 is expected to fall by 20 for the dropping plus the 0.01 one frame costs, as
		// the stats test shows, giving 29.99.
		Assert.Equal(29.99f, stats.fullness, 3);
		Poop dropping = Assert.Single(GameObject.FindObjectsOfType<Poop>());
		Assert.Equal(player.transform.position, dropping.transform.position);
		Program.Run("");
		// One 0.02 s frame over the 1.5 s duration set in CompyScene gives 0.02/1.5 of full size,
		// so growth is linear over the duration.
		Near(Vector3.one * (0.02f / 1.5f), dropping.transform.localScale);
		Program.Run("80");
		// Eighty frames, 1.6 s, pass the 1.5 s duration, so the scale should have reached
		// targetScale.
		Near(dropping.targetScale, dropping.transform.localScale);
		Program.Run("1400");
		Assert.True(dropping != null);
		// The dropping still exists 1481 frames (29.62 s) after it was made and is gone by 1511
		// frames (30.22 s), a life of about 30 seconds.
		Program.Run("30");
		Assert.True(dropping == null);
	}

	[Fact]
	public void IdlePosesFollowTheKeysAndStaminaRegains () {
		foreach((string key, int idle) in new[] { ("Alpha1", 1), ("Alpha3", 3), ("Alpha6", 6), ("Alpha7", 7), ("Alpha8", -1), ("", 0) })
		{
			Program.Run(key);
			// Alpha8 is expected to set Idle to -1 and no key to set 0; the other keys set their
			// digit.
			Assert.Equal(idle, anim.parameters["Idle"]);
		}
		stats.stamina = 50;
		Program.Run("10");
		// Stamina rising from 50 to 51 in ten frames is 0.1 a frame, or 5 a second at 0.02 s a
		// frame.
		Assert.Equal(51, stats.stamina, 3);
		Program.Run("600");
		Assert.Equal(0.5f, stats.staminaImage.fillAmount);
	}

	[Fact]
	public void FullnessDrivesTheStatsAndDeathStopsInput () {
		(stats.fullness, stats.health, stats.stamina, stats.hunger) = (50, 50, 50, 150);
		// One frame at fullness 50 is expected to give speedModifier 0.55, also applied as the
		// animator's speed, and to move fullness by -0.01, health by +0.01 and stamina by +0.05,
		// while hunger 150 reads 100.
		Program.Run("");
		Assert.Equal(0.55f, stats.speedModifier, 4);
		Assert.Equal(0.55f, anim.speed, 4);
		Assert.Equal(10, stats.attackDamage, 4);
		Near(new Vector3(0.575f, 0.2625f, 0.375f), player.transform.localScale);
		Assert.Equal(49.99f, stats.fullness, 4);
		Assert.Equal(50.01f, stats.health, 4);
		Assert.Equal(50.05f, stats.stamina, 4);
		Assert.Equal(100, stats.hunger);
		Assert.Equal(0.59f, stats.healthImage.fillAmount, 3);
		Assert.Equal(0.24975f, stats.staminaImage.fillAmount, 5);
		Assert.Equal(0.5f, stats.hungerImage.fillAmount);
		Assert.Equal(0.24995f, stats.fullnessImage.fillAmount, 5);
		Assert.Equal(stats.speedModifier + " " + stats.attackDamage, stats.speed.text + " " + stats.damage.text);
		stats.fullness = 100;
		Program.Run("");
		// At fullness 100, attackDamage is expected to fall to 1, from 10 at fullness 50.
		Assert.Equal(1, stats.attackDamage, 3);
		(stats.fullness, stats.health) = (0, -5);
		// Health below zero is expected to give Comp|Die and isDead. On the next line, the jump,
		// strafe and X then change nothing, leaving the player at the origin with no dropping.
		Assert.Equal("Comp|Die", After(""));
		Assert.True(stats.isDead);
		Assert.Equal("Comp|Die", After("Jump Horizontal=1 X"));
		Assert.Equal(Vector3.zero, player.transform.position);
		Assert.Empty(GameObject.FindObjectsOfType<Poop>());
	}

	[Fact]
	public void SpawnerKeepsOneCreatureNearby () {
		Program.Run("");
		BasicAI first = Assert.Single(Creatures());
		// The first creature is expected at the spawner's position.
		Assert.Equal(new Vector3(0, 0, 1), first.transform.position);
		first.transform.position = new Vector3(0, 0, 20);
		// At z=20, five frames are expected to add no creature.
		Program.Run("5");
		Assert.Single(Creatures());
		GameObject.Destroy(first.gameObject);
		// After the destroy, two frames are expected to leave one new creature in the spawner's
		// list.
		Program.Run("2");
		Assert.NotSame(first, Assert.Single(GameObject.FindObjectsOfType<CompySpawner>()[0].compies));
		Creatures()[0].transform.position = new Vector3(0, 0, 22);
		Program.Run("");
		// Moved to z=22, one frame is expected to add a second creature, so the spawning distance
		// lies between those two positions.
		Assert.Equal(2, Creatures().Length);
	}

	[Fact]
	public void CameraTurnsTiltsScrollsAndFacesThePlayer () {
		Transform pivot = player.GetComponent<ThirdPersonCamera2>().pivot.transform, cam = Camera.main.transform;
		Program.Run("Mouse_X=60 Mouse_Y=10");
		Near(new Vector3(1, 0, 0), player.transform.forward);
		// Mouse X of 60 turns the player 90 degrees and Mouse Y of 10 tilts the pivot 15, so 1.5
		// degrees a unit. A further 100 would reach 165, and -200 from 75 would reach -225, so the
		// tilt is expected to be held between -45 and 75.
		Assert.Equal(Quaternion.Euler(0, -90, 15), pivot.localRotation);
		Program.Run("Mouse_Y=100");
		Assert.Equal(Quaternion.Euler(0, -90, 75), pivot.localRotation);
		Program.Run("Mouse_Y=-200");
		Assert.Equal(Quaternion.Euler(0, -90, -45), pivot.localRotation);
		Program.Run("Mouse_ScrollWheel=0.1 BackQuote");
		// A scroll of 0.1 moves the camera from x=-4 to -3, ten units per scroll unit.
		Assert.Equal(-3, cam.localPosition.x, 4);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		Program.Run("");
		// The cursor stays unlocked while BackQuote is held and is expected to lock on the next
		// line without it.
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Near((player.transform.position - cam.position).normalized, cam.forward);
		// With timeScale 0, the same Mouse X of 60 is expected to leave the facing unchanged.
		Time.timeScale = 0;
		Program.Run("Mouse_X=60");
		Near(new Vector3(1, 0, 0), player.transform.forward);
	}
}
