/*
 * Runs a timed rain attack: Rain starts the rain particles, one second later CreateObstacle moves
 * the obstacle and attack effects to this object, and 0.1 seconds after that DeactivateObstacle
 * hides the obstacle and stops the effects.
 */
using UnityEngine;
public class LemonRain : MonoBehaviour {
  public GameObject obstacle;
  public GameObject rainParticles;
  public GameObject attackParticles;
  public GameObject attackParticlesStreamDown;
  public void Rain() {
    // Start emitting the rain particles
    rainParticles.SetActive(false);
    // Switching the object off before on makes each call to Rain re-enable it afresh.
    rainParticles.SetActive(true);
    rainParticles.particleSystem.Play();
    Invoke("CreateObstacle", 1f);
  }
  void CreateObstacle() {
    // Stop emitting the rain particles
    rainParticles.particleSystem.Stop();
    obstacle.transform.position = transform.position;
    obstacle.SetActive(true);
    attackParticles.transform.position = transform.position + Vector3.up * -0.4f;
    attackParticles.SetActive(true);
    attackParticles.SetActive(false);
    attackParticles.SetActive(true);
    attackParticles.particleSystem.Play();
    attackParticlesStreamDown.SetActive(false);
    attackParticlesStreamDown.SetActive(true);
    attackParticlesStreamDown.particleSystem.Play();
    // Invoke finds the method by its name string, so renaming that method breaks this chain.
    Invoke("DeactivateObstacle", 0.1f);
  }
  void DeactivateObstacle() {
    obstacle.SetActive(false);
    rainParticles.particleSystem.Stop();
    attackParticlesStreamDown.particleSystem.Stop();
  }
}
