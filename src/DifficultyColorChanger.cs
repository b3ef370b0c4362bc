/*
 * Swaps every referenced material's main texture to the normal, hard or crazy set chosen by
 * Globals.portalDifficulty, and records that choice in Globals.altEnvironment. In crazy mode it
 * keeps a shuffled queue of effects. SetCrazy first undoes everything through UnsetAllCrazyStuff,
 * then pops one effect and turns it on through a global flag, a texture scroll that LateUpdate
 * advances, an audio chorus filter or a screen wobble. NextQuestIsShort peeks at the same queue,
 * so it must be asked before SetCrazy consumes that entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class DifficultyColorChanger : MonoBehaviour
{
	public Material[] materialRefs;
	public Texture[] normalTextures;
	public Texture[] hardTextures;
	public Texture[] crazyTextures;
	
	enum crazyVisuals{ NONE, MATCYCLE, PIXELATE, SKYTEXTURE, UPSIDEDOWN};
	crazyVisuals crazyVisual = crazyVisuals.NONE;
	List <crazyVisuals> crazyVisualList;
	
	enum crazySounds{ NONE, OFFKEY, BACKWARDS, SLOW, RANDOMPITCHSFX};
	crazySounds crazySound = crazySounds.NONE;
	List <crazySounds> crazySoundList;
	
	enum crazyMechanics{ NONE, JUGGLY, SHORT, BIG, RANDOMBOSS, FIRSTPERSON};
	crazyMechanics crazyMechanic = crazyMechanics.NONE;
	List <crazyMechanics> crazyMechanicList;
	
	enum crazyEffects{ NONE, WAVY, MATCYCLE, AUDIOPITCH, AUDIODISTORT, JUGGLY, SHORT, MIXEDOBSTACLES};
	crazyEffects crazyEffect = crazyEffects.NONE;
	/// <summary>
	/// Queue of pending effects: SetCrazy removes from the front, NextQuestIsShort reads the front,
	/// and both refill it when it is empty.
	/// </summary>
	List <crazyEffects> crazyEffectList;
	
	
	public GameObject bgCam;
	public GameObject sky;
	public GameObject finnModel;
	public GameObject finnCam;
	public GameObject player;
	public GameObject musicManager;
	public GameObject[] juggleEnemies;
		
	public Material skyMaterial;
	public Material[] crazySkyMaterials;
	
	/// <summary>
	/// While either speed is nonzero, LateUpdate scrolls every material's texture offset. Zero on
	/// both axes stops the scrolling.
	/// </summary>
	private float offsetSpeedX = 0;
	private float offsetSpeedY = 0;

	private float offsetX;
	private float offsetY;
	
	private bool flipped;
	private bool scaledEnemies;
	
	private EchoPFX wigglyFX;
	private EchoPFX mildwigglyFX;
	
	void Awake()
	{	
		crazyVisualList = new List<crazyVisuals>();
		crazySoundList = new List<crazySounds>();
		crazyMechanicList = new List<crazyMechanics>();
		crazyEffectList = new List<crazyEffects>();
		
		// Both effects are built once here. MildWaves and CrazyWavy start them, and
		// UnsetAllCrazyStuff stops both.
		wigglyFX = new EchoPFX("RenderGroup:0", "SlowWiggly");
		mildwigglyFX = new EchoPFX("RenderGroup:0", "SmallWiggly");
		
	}
	void OnEnable()
	{
		// The texture arrays are indexed in step with materialRefs, so each must have at least as
		// many entries as materialRefs.
		if(Globals.portalDifficulty == 0)
		{
			for(int i=0;i<materialRefs.Length;i++)
			{
				materialRefs[i].mainTexture = normalTextures[i];
			}
			
			
			UnsetAllCrazyStuff();
			Globals.altEnvironment = 0;
		}
		else if(Globals.portalDifficulty == 1)
		{
			for(int i=0;i<materialRefs.Length;i++)
			{
				materialRefs[i].mainTexture = hardTextures[i];
			}
			
			UnsetAllCrazyStuff();
			Globals.altEnvironment = 1;
		}
		else if(Globals.portalDifficulty == 2)
		{
			for(int i=0;i<materialRefs.Length;i++)
			{
				materialRefs[i].mainTexture = crazyTextures[i];
			}
			Globals.altEnvironment = 2;
			// The queues are filled before UnsetAllCrazyStuff runs. That method leaves the lists
			// alone, so the fresh order survives.
			PopulateCrazyList();
			PopulateCrazySounds();
			UnsetAllCrazyStuff();
		}
		
		// Level type 3 refills both queues at any difficulty, discarding whatever order they had.
		if(Globals.levelType == 3)
		{
			PopulateCrazyList();
			PopulateCrazySounds();
		}
	}
	void OnDisable()
	{
		// Disabling puts the normal textures back on every referenced material, whatever
		// difficulty was active.
		if(gameObject)
		{
			for(int i=0;i<materialRefs.Length;i++)
			{
				materialRefs[i].mainTexture = normalTextures[i];
			}
		}
	}
	
	/// <summary>
	/// Applies the same textures and altEnvironment as OnEnable, but leaves the effect queues as
	/// they are.
	/// </summary>
	public void AlterDifficultyEffects()
	{
		if(Globals.portalDifficulty == 0)
		{
			for(int i=0;i<materialRefs.Length;i++)
			{
				materialRefs[i].mainTexture = normalTextures[i];
			}
			
			
			UnsetAllCrazyStuff();
			Globals.altEnvironment = 0;
		}
		else if(Globals.portalDifficulty == 1)
		{
			for(int i=0;i<materialRefs.Length;i++)
			{
				materialRefs[i].mainTexture = hardTextures[i];
			}
			
			UnsetAllCrazyStuff();
			Globals.altEnvironment = 1;
		}
		else if(Globals.portalDifficulty == 2)
		{
			for(int i=0;i<materialRefs.Length;i++)
			{
				materialRefs[i].mainTexture = crazyTextures[i];
			}
			UnsetAllCrazyStuff();
			Globals.altEnvironment = 2;
		}
	}
	
	void LateUpdate()
	{
		if(offsetSpeedX != 0 || offsetSpeedY != 0)
		{
			// The offsets accumulate without wrapping; at speed 0.2, offsetX reaches 1.0 after 5
			// seconds.
			offsetX += Time.deltaTime * offsetSpeedX;
			offsetY += Time.deltaTime * offsetSpeedY;
		
			foreach(Material mat in materialRefs)
			{
				mat.mainTextureOffset = new Vector2(offsetX, offsetY);
			}
		}
	}
	
	public void UnsetAllCrazyStuff()
	{
		crazyVisual = crazyVisuals.NONE;
		crazySound = crazySounds.NONE;
		crazyMechanic = crazyMechanics.NONE;
		crazyEffect = crazyEffects.NONE;
		
		offsetSpeedX = 0;
		offsetSpeedY = 0;	
		
		offsetX = 0;
		offsetY = 0;
		
		foreach(Material mat in materialRefs)
		{
			mat.mainTextureOffset = Vector2.zero;
		}
		
		finnCam.GetComponent<SimplePixelizer>().enabled = false;
		
		// Any enemy left with a negative y scale is flipped back to positive.
		foreach(GameObject g in juggleEnemies) // UPSIDEDOWN
		{
			if(g.transform.localScale.y < 0)
			{
				g.transform.localScale = new Vector3(g.transform.localScale.x, g.transform.localScale.y * -1, g.transform.localScale.z);
			}
		}
		
		if(flipped)
		{
			flipped = false;
			finnModel.transform.localPosition = Vector3.zero;
			finnModel.transform.localEulerAngles = Vector3.zero;			
			finnModel.transform.localScale = Vector3.one;
		}
		
		
		Globals.crazyEnemies = false;
		if(scaledEnemies)
		{
			scaledEnemies = false;
			foreach(GameObject g in juggleEnemies) // SMALL/BIG
			{
				// Uniform scale is rebuilt from the z component, so a scale of (2, 2, 1) becomes
				// (1, 1, 1).
				g.transform.localScale = new Vector3(g.transform.localScale.z, g.transform.localScale.z, g.transform.localScale.z);
			}
		}		
		Globals.randomBoss = false;
		
		// The flag is cleared and REVERSEMUSIC is published only when reversed music was on.
		if(Globals.reversedMusic)
		{
			Globals.reversedMusic = false;
			EventRouter.Publish(Globals.eventTypes.REVERSEMUSIC, this);
		}
		// Camera.main is null when no camera is tagged MainCamera, so the filter is touched only
		// when one exists.
		if(Camera.main)
		{
			Camera.main.gameObject.GetComponent<AudioChorusFilter>().enabled = false;
		}
		
		musicManager.GetComponent<MusicManager>().PlayMusicAtWorkingPitch();
		
		Globals.crazySFXPitch = false;
		
		wigglyFX.Stop();
		mildwigglyFX.Stop();
		
		Globals.firstPerson = false;
		
		Globals.altEnvObstacles = false;
	}
	
	public void CrazyAudioDistort()
	{
		Camera.main.gameObject.GetComponent<AudioChorusFilter>().enabled = true;
		Camera.main.gameObject.GetComponent<AudioChorusFilter>().delay = Random.Range(2.5f, 3.5f);
		Camera.main.gameObject.GetComponent<AudioChorusFilter>().rate = Random.Range(5.5f, 6.5f);
	}
	void CrazyAudioPitch()
	{
		Globals.crazySFXPitch = true;
	}
		
	void CrazyJuggly()
	{
		Globals.crazyEnemies = true;
	}
	
	
	public void CrazyMatcycle()
	{
		float i = 1;
		// The sign sets the scroll direction for both axes; for i = -1 the offset moves by (-0.2,
		// -0.18) per second.
		if(Random.Range(0,2) == 0)
		{
			i = -1;
		}
		
		
		offsetSpeedX = 0.2f * i;
		offsetSpeedY = 0.18f * i;
		
	}
	
	public void CrazyWavy()
	{
		wigglyFX.Start();
	}
	
	void CrazyObstacles()
	{
		Globals.altEnvObstacles = true;
	}
	
	void MildWaves()
	{
		mildwigglyFX.Start();
	}
	
	
	public void SetCrazy()
	{
		UnsetAllCrazyStuff();
		// Both branches return, so while forceBossBattle is set no effect is applied and the queue
		// is not consumed.
		if(Globals.forceBossBattle && Globals.questPhase > 1)
		{
			return;
		}
		else if(Globals.forceBossBattle && Globals.questPhase <= 1)
		{
			return;
		}
		if(crazyEffectList.Count == 0)
		{
			PopulateCrazyList();
		}
		
		// SHORT has no branch below, so taking it turns nothing on here. WAVY calls MildWaves
		// rather than CrazyWavy.
		crazyEffect = crazyEffectList[0];
		crazyEffectList.RemoveAt(0);
		
		if(crazyEffect == crazyEffects.AUDIODISTORT)
		{
			CrazyAudioDistort();
		}
		else if(crazyEffect == crazyEffects.AUDIOPITCH)
		{
			CrazyAudioPitch();
		}
		else if(crazyEffect == crazyEffects.JUGGLY)
		{
			CrazyJuggly();
		}
		else if(crazyEffect == crazyEffects.MATCYCLE)
		{
			CrazyMatcycle();			
		}
		else if(crazyEffect == crazyEffects.WAVY)
		{
			MildWaves();
		}
		else if(crazyEffect == crazyEffects.MIXEDOBSTACLES)
		{
			CrazyObstacles();
		}
	}
	
	/// <summary>
	/// Each insert goes at a random index from 0 to Count, which shuffles the five effects into a
	/// random order. JUGGLY and MATCYCLE are not among them.
	/// </summary>
	void PopulateCrazyList()
	{
		crazyEffectList.Clear();
		crazyEffectList.Add(crazyEffects.AUDIODISTORT);
		crazyEffectList.Insert(Random.Range(0,crazyEffectList.Count+1), crazyEffects.AUDIOPITCH);
		crazyEffectList.Insert(Random.Range(0,crazyEffectList.Count+1), crazyEffects.SHORT);

		crazyEffectList.Insert(Random.Range(0,crazyEffectList.Count+1), crazyEffects.WAVY);
		
		crazyEffectList.Insert(Random.Range(0,crazyEffectList.Count+1), crazyEffects.MIXEDOBSTACLES);
	}
	
	void PopulateCrazySounds()
	{
		crazySoundList.Clear();
		crazySoundList.Add(crazySounds.NONE);
		
		crazySoundList.Insert(Random.Range(0,crazySoundList.Count+1), crazySounds.OFFKEY);
		crazySoundList.Insert(Random.Range(0,crazySoundList.Count+1), crazySounds.RANDOMPITCHSFX);
		crazySoundList.Insert(Random.Range(0,crazySoundList.Count+1), crazySounds.SLOW);
	}
	
	/// <summary>
	/// Reads the front without removing it, so the following SetCrazy pops the same entry.
	/// Refilling an empty queue first keeps the two calls in agreement.
	/// </summary>
	public bool NextQuestIsShort()
	{
		if(Globals.forceBossBattle)
		{
			return false;
		}
		if(crazyEffectList.Count == 0)
		{
			PopulateCrazyList();
		}
		if(crazyEffectList[0] == crazyEffects.SHORT)
		{
			return true;
		}
		return false;
	}
	
}
