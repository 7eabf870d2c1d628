/*
 * Clears the engine's shared state, then creates the player with its animator, scripts, HUD images
 * and texts, a camera under a pivot child, and a spawner, setting each script field that the
 * scripts, Program and the tests read. The dropping and creature templates are made inactive. As a
 * result, Engine.Frame runs none of their scripts and FindObjectsOfType does not list them until a
 * copy is activated.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that Unity would load, and returns the player.
/// </summary>
public static class CompyScene {

	public static GameObject Build () {
		// Without this, each further Build, such as one per test instance, would add to the
		// objects left from the previous scene.
		Engine.Clear();
		GameObject player = new GameObject("Compy");
		// While the bool parameter Attack is true, the stub animator reports Comp|AttackA over any
		// cross-fade.
		player.AddComponent<Animator>().boolStates["Attack"] = "Comp|AttackA";
		player.AddComponent<AllCompy>();
		PlayerStats stats = player.AddComponent<PlayerStats>();
		stats.healthImage = Hud<Image>("Health");
		stats.staminaImage = Hud<Image>("Stamina");
		stats.hungerImage = Hud<Image>("Hunger");
		stats.fullnessImage = Hud<Image>("Fullness");
		stats.speed = Hud<Text>("Speed");
		stats.damage = Hud<Text>("Damage");
		player.AddComponent<FieldOfView>();
		PlayerInput_Compy input = player.AddComponent<PlayerInput_Compy>();
		input.biteRange = 2;
		input.poop = Prefab("Poop").AddComponent<Poop>();
		input.poop.duration = 1.5f;

		ThirdPersonCamera2 rig = player.AddComponent<ThirdPersonCamera2>();
		rig.pivot = new GameObject("Pivot");
		rig.pivot.transform.parent = player.transform;
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.transform.parent = rig.pivot.transform;
		cam.transform.localPosition = new Vector3(-4, 1, 0);
		cam.AddComponent<Camera>();
		cam.AddComponent<FaceTarget>().target = player.transform;

		GameObject spawner = new GameObject("Spawner");
		spawner.transform.position = new Vector3(0, 0, 1);
		spawner.AddComponent<CompySpawner>().compyPrefab = Prefab("Creature").AddComponent<BasicAI>();
		return player;
	}

	static T Hud<T> (string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Prefab (string name) {
		GameObject prefab = new GameObject(name);
		prefab.SetActive(false);
		return prefab;
	}
}
