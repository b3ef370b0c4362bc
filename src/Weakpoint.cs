/*
 * Forwards damage and anger from a weak point to its boss, chosen by matching the boss object's
 * name against three boss types. For any other name, Damage returns false and MakeAngry does
 * nothing.
 */
using UnityEngine;
public class Weakpoint : MonoBehaviour {
	public GameObject boss;
	public bool Damage () {
		string bossName = boss.name;
		switch (bossName) {
			case "giant goo skull":
				return boss.GetComponent<GiantGooSkull>().TakeDamage();
			case "gumball guardian":
				return boss.GetComponent<GumballGuardian>().TakeDamage();
			case "beast":
				return boss.GetComponent<Beast>().TakeDamage();
			default:
				return false;
		}
	}

	public void MakeAngry () {
		string bossName = boss.name;
		switch (bossName) {
			case "giant goo skull":
			// All three bosses get the same anger counter value, 2.
			boss.GetComponent<GiantGooSkull>().SetAngerCounter(2f);
				break;
			case "gumball guardian":
				boss.GetComponent<GumballGuardian>().SetAngerCounter(2f);
				break;
			case "beast":
				boss.GetComponent<Beast>().SetAngerCounter(2f);
				break;
		}
	}
}
