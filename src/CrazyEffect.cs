using UnityEngine;

/// <summary>
/// Sits on a foe that can turn crazy on the crazy difficulty. SetCrazy gives its renderer the crazy
/// texture, shows the flame already parented to it (bosses' projectiles pass none) and plays the
/// gleam where it stands.
/// </summary>
public class CrazyEffect : MonoBehaviour {

	public void SetCrazy(Texture tex, GameObject flame, GameObject gleam)
	{
		renderer.material.mainTexture = tex;
		
		if(flame){
			flame.SetActive(true);
			flame.particleSystem.Play();
		}
		
		gleam.SetActive(false);
		gleam.SetActive(true);
		gleam.particleSystem.Clear();
		gleam.transform.position = transform.position;
		gleam.particleSystem.Play();
	}
}
