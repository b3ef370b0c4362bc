/*
 * Plays one footstep sound chosen from the current environment and a random variant, at a quarter
 * of normal volume through the event router, then adds to the global step count. It does nothing
 * while Globals.disableFootsteps is set.
 */
using UnityEngine;

public class Footsteps : MonoBehaviour {
	void Footstep(){
		if(Globals.disableFootsteps)
			return;
		
		// decide what type of footstep
		int ranThing = Random.Range(0,5);
		
		SFXManager.SFX stepType = SFXManager.SFX.walkDirt;
		// Candy and guts share dirt steps; the forest is grass; every other environment is solid.
		if(Globals.environment == Globals.environments.CANDY || Globals.environment == Globals.environments.GUTS){
			stepType = SFXManager.SFX.walkDirt;
			if(ranThing == 1)
				stepType = SFXManager.SFX.walkDirt2;
			else if(ranThing == 2)
				stepType = SFXManager.SFX.walkDirt3;
			else if(ranThing == 3)
				stepType = SFXManager.SFX.walkDirt4;
		}
		else if(Globals.environment == Globals.environments.FOREST){
			stepType = SFXManager.SFX.walkGrass;
			if(ranThing == 1)
				stepType = SFXManager.SFX.walkGrass2;
			else if(ranThing == 2)
				stepType = SFXManager.SFX.walkGrass3;
			else if(ranThing == 3)
				stepType = SFXManager.SFX.walkGrass4;
		}
		else{
			stepType = SFXManager.SFX.walkSolid;
			if(ranThing == 1)
				stepType = SFXManager.SFX.walkSolid2;
			else if(ranThing == 2)
				stepType = SFXManager.SFX.walkSolid3;
			else if(ranThing == 3)
				stepType = SFXManager.SFX.walkSolid4;
		}
		
		// Because Publish takes params, this two-element array becomes the event's data: the sound
		// request and a volume of 0.25.
		object[] sfxEvent = new object[2] { new PlaySFXEvent(stepType, transform.position, null), 0.25f};
		EventRouter.Publish(Globals.eventTypes.PLAYSFXATVOLUME, this, sfxEvent);
		
		// Only counted when a step sound was published.
		Globals.totalStepsTaken ++;
	}
}
