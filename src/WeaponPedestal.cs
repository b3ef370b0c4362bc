/*
 * On enable, shows weapons[Globals.nextWeapon] on render layer 0; GetActiveWeapon returns that
 * same entry.
 */
using UnityEngine;

public class WeaponPedestal : MonoBehaviour {
	public GameObject[] weapons;

	// Use this for initialization
	void OnEnable () {
		weapons[Globals.nextWeapon].SetActive(true);
		weapons[Globals.nextWeapon].GetComponent<Weapon>().ChangeLayer(0);
	}
	
	public GameObject GetActiveWeapon(){
		return weapons[Globals.nextWeapon];
	}
}
