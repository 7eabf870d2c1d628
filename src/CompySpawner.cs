/*
 * Keeps compies near this spawner: each frame, if no tracked compy is within 20 units, it spawns
 * one here and tracks it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompySpawner : MonoBehaviour {
	public BasicAI compyPrefab;
	
	public List<BasicAI> compies = new List<BasicAI>();
	
	void Update () {
		bool spawn = true;
		// Loops over a copy so destroyed entries can be removed from the list mid-loop.
		foreach(BasicAI compy in compies.ToArray())
		{
			if(compy == null)
			{
				compies.Remove(compy);
				continue;
			}
			if(Vector3.Distance(compy.transform.position, transform.position) < 20)
			{
				spawn = false;
				break;
			}
		}
		if(spawn)
		{
			BasicAI newCompy = Instantiate(compyPrefab);
			newCompy.spawner = this;
			newCompy.transform.position = transform.position;
			compies.Add(newCompy);
		}
	}
}
