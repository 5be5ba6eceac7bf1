/*
 * Base for burnable items; burn adds their fuel to a Fire and destroys them.
 */
using UnityEngine;

public abstract class FlammableItem : Item {
	
	public float fuelUnits = 180;
	
	public void burn(Transform fire) {
		fire.GetComponent<Fire>().addFuel(fuelUnits);
		Destroy(gameObject);
	}
	
	public void setBurnt() {
		fuelUnits = 0;
	}
	
	public float fuel() {
		return fuelUnits;
	}
	
}
