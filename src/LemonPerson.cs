/*
 * Orbits this object around the ground position each frame until the animator reports a hit, then
 * stops it until it is re-enabled.
 */
using UnityEngine;
public class LemonPerson : MonoBehaviour {
  public GameObject ground;
  public Animator animator;
  public float movementSpeed = 10;
  private bool hit;
  void Start() {
  }
  void OnEnable() {
    hit = false;
  }
  void LateUpdate() {
    // The Hit flag is cleared here, so each hit is handled once.
    if(animator.GetBool("Hit")) {
      animator.SetBool("Hit", false);
      hit = true;
    }
    if(!hit)
      transform.RotateAround(ground.transform.position, Vector3.right, Time.deltaTime * movementSpeed * -1f * Globals.monsterMoveScalar);
  }
}
