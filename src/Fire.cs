/*
 * Burning fire that uses up fuel over time, sizes its child flame emitters and lights to the fuel
 * left, and destroys itself when empty. Trigger enter and exit keep a list of overlapping objects,
 * so any player still inside when it dies gets a Cold message. Items resting near its centre are
 * burned for more fuel.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fire : MonoBehaviour {
	
	
	public float fuel;
	private List<GameObject> warmObjects;
	public bool lit;
	private float burnSpeed = .5f;
	private float sizemax = 1.2f;
	private float rangeMax = 4;
	private float intMax = 2;
	
	public Fire() {
		warmObjects = new List<GameObject>();
	}
	
	public void addFuel(float newFuel) {
		fuel += newFuel;
		ParticleEmitter[] flames = GetComponentsInChildren<ParticleEmitter>();
		foreach (ParticleEmitter flame in flames) {
			flame.maxSize = sizemax * 2;
			flame.minSize = sizemax * 2;
		}
		
	}
	
	void Update () {
		if(fuel > 0) {
			lit = true;
			// Burns 0.5 fuel per second, so the 180 fuel from one flammable item lasts 360
			// seconds.
			fuel -= Time.deltaTime*burnSpeed;
			
			ParticleEmitter[] flames = GetComponentsInChildren<ParticleEmitter>();
			Light[] light = GetComponentsInChildren<Light>();
			
			// Below 60 fuel, size and intensity shrink linearly; for example, 30 fuel gives size
			// 0.6 and intensity 1.
			if(fuel < 60f) {
				foreach (ParticleEmitter flame in flames) {
					flame.maxSize = sizemax * fuel/60;
					flame.minSize = sizemax * fuel/60;
				}
				
				foreach (Light l in light) {
					l.intensity = intMax * fuel/60;
				}
			}
			else { 
				foreach (ParticleEmitter flame in flames) {
					flame.maxSize = sizemax;
					flame.minSize = sizemax;
				}
				
				foreach (Light l in light) {
					l.range = rangeMax;
					l.intensity = intMax;
				}
			}
		}
		else {
			lit = false;
			foreach(GameObject g in warmObjects) {
				if(g && g.tag == "Player") {
					g.SendMessage("Cold");
				}
			}
			Destroy(gameObject);
			
		}
	}
	
	void OnTriggerEnter(Collider other) {
		warmObjects.Add(other.gameObject);
	}
	
	void OnTriggerStay(Collider other) {
		if(other.tag == "Item" && Vector3.Distance(this.transform.position, other.transform.position) < .5 ) {
			other.SendMessageUpwards("burn", this.transform);
		}
	}
	
	void OnTriggerExit(Collider other) {
		warmObjects.Remove(other.gameObject);
	}
	
	
}
