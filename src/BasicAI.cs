/*
 * Holds a creature's health, starting at 100, and its spawner.
 */
using UnityEngine;

public class BasicAI : MonoBehaviour {

	public float health = 100;
	public CompySpawner spawner;
}
