/*
 * Deactivates its own GameObject when the private Deactivate method is called by name.
 */
using UnityEngine;

public class DeactivateCallback : MonoBehaviour
{
	void Deactivate()
	{
		gameObject.SetActive(false);
	}
}
