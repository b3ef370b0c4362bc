/*
 * Plays a spawn particle and, after a delay, pops the given obstacle out of the ground beside the
 * spawner with a scale-up tween. PrepareObstacle stores the obstacle in activeObstacle and
 * schedules the later steps with Invoke, so a second call before they run makes them act on the
 * newer obstacle. The particle is stopped 0.4 s after the spawn time even when no obstacle is
 * given.
 */
using UnityEngine;

public class GroundObstacleSpawner : MonoBehaviour {

    public GameObject ground;
    public GameObject particle;

    GameObject activeObstacle;

	void Start () {
	
	}
	
	void LateUpdate () {
	
	}

    public void PrepareObstacle(GameObject obstacle,float timeTilSpawn, bool followGround)
    {
        particle.SetActive(false);
        particle.SetActive(true);
        particle.particleSystem.Simulate(0f);
        activeObstacle = obstacle;
        particle.particleSystem.Play();
        if (obstacle)
        {
            Invoke("CreateObstacle", timeTilSpawn);

            if (followGround)
            {
                // The obstacle is parented to the ground only after the 0.5 s scale tween is well
                // under way.
                Invoke("AttachObstacleToGround", timeTilSpawn + .3f);
            }
        }
        Invoke("YouCompleteMe", timeTilSpawn + .4f);
    }

    void CreateObstacle()
    {
        particle.particleSystem.Stop();
        activeObstacle.SetActive(false);
        // Placed 0.1 below the spawner and unparented, facing 180 degrees about the vertical axis.
        activeObstacle.transform.position = this.transform.position + Vector3.up * -.1f;
        activeObstacle.SetActive(true);
        activeObstacle.transform.parent = null;
        activeObstacle.transform.eulerAngles = new Vector3(0f, 180f, 0f);
        iTween.ScaleFrom(activeObstacle, iTween.Hash("scale", Vector3.zero, "time", .5f, "easetype", iTween.EaseType.easeOutBack));
        if (Globals.nextMobileBoss == 0)
        {
            EventRouter.Publish(Globals.eventTypes.PLAYSFX, this, new object[] { new PlaySFXEvent(SFXManager.SFX.fwCastSpell, this.transform.position) });
        }
    }

    void AttachObstacleToGround()
    {
        activeObstacle.transform.parent = ground.transform;
    }

    void YouCompleteMe()
    {
        particle.particleSystem.Stop();
    }
}
