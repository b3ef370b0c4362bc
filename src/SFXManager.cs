/*
 * Plays sound effects on request from the EventRouter by cycling through a fixed pool of channel
 * objects, each carrying an AudioSource. Awake subscribes four handlers and builds a table from
 * SFX values to the AudioClip fields set on the component. Each play handler looks up the clip,
 * places the next channel at the requested position and parent, sets volume and pitch, starts it,
 * and then advances a shared index that wraps around the pool. The most recently started channel
 * is remembered so a stop event can mute it; that event only works after at least one sound has
 * played.
 */
using UnityEngine;
using System.Collections.Generic;

public class SFXManager : MonoBehaviour
{
	/// <summary>
	/// Keys for the lookup table built in Awake. Callers name a sound with one of these values,
	/// never with a clip directly. A new value needs a matching AudioClip field and its own Add
	/// call in Awake, or the lookups in the play handlers throw KeyNotFoundException.
	/// </summary>
	public enum SFX
	{
		buttonPress, buttonRelease, camWoosh, bookOpen, pageForward, pageBackward, bookClose, buzzer, poke, intoportal, countup, finnJump, finnLand, finnLandHard, damaged, attackSwing, strongAttackSwing, bustObstacleStone, bustObstacleStone2, bustObstacleStone3, bustObstacleWood, bustObstacleWood2, punchCreature, punchCreature2, punchCreature3, punchCreature4, chargePunchContact, particlePoof, punchUnbreak, punchUnbreak2, punchUnbreak3, walkDirt, walkDirt2, walkDirt3, walkDirt4, walkGrass, walkGrass2, walkGrass3, walkGrass4, walkSolid, walkSolid2, walkSolid3, walkSolid4, getCollectable, clothesRip, collectSandwich, collectBacon, collectGunter, collectTart, collectPotion, fireball, gooTongue, gooTongue2, jellyPunch, jellyExplode, sloMoIn, sloMoOut, projectileBounce, fwStartCasting, fwCastSpell, fwThrowChicken, chickenCluck, lemonSoundSword, lemonSummon, majaShot, crabbitTransformStrong, crabbitTransformWeak, crabbitSwoop, crabbitSlam, crabbitChargeUp, chainsaw, gumballAura, gumballLaser, gumballExplosion, gumballCharge, gumballShoot, gumballDamaged, gumballShatter, juggleHit, juggleSucceed, juggleFail, getCoin, getHeart, getShard, jakeSuit, stemp, boostpad, boostpadder, stoptime, candycane, batsqueak, batflap, gooskulldrop, goathappy, goatsad, cantpunch, lemonpump, lemonsqueeze, lemonrain, gumballflamecharge, gumballflame, gumballpowerdown, gumballpowerup, instantdeath, crazySpawn, highFiveWind, highFiveWind2, highFiveExplosion, rainbow, camZoom, bossZip, finalPunch, punchLock, friendZip, fwintro, fwintro2, lemonintro, majaintro, groundPound, groundBreak, finnSkid, gumballIntro, suckedThroughPortal, cageOpen, portalOpen, portalCreate, fireScorch, munch, chestopen, powerupspin, slowfade, transitionshock, qgscreen, holdupsword, finnAttackShout, finnAttackShout2, finnAttackShout3, finnAttackShout4, finnAttackShout5, finnAttackShout6, finnAttackCharge, finnAttackCharge2, finnAttackCharge3, finnHurt, finnHurt2, finnHurt3, finnCheer, jamesBaxter, jamesBaxter2, jamesBaxter3, jamesBaxterwhinny, chooseGoose, chooseGoose2, lspawesome, lsppain, lspheygirl, lspmmmm, lspohglob, lspdinner, lspnomanimmune, lspjustwantlumps, lsposnap, fpblast, fpdistress, fpyeah, fprescue, fpconfused, ladyconfused, ladyrescue, ladydistress, ladyyeah, ladyability, jakeYeah, jakeYeahDude, jakeStretch, jakeStretch2, jakeStretchShrink
	}
	
	/// <summary>
	/// Pool of channel objects, each read through its legacy audio component. Sounds are handed out
	/// round-robin by activeChannel, so with N channels the (N+1)th request reuses the first one
	/// whether or not its clip has finished. The array must hold at least one element, or indexing
	/// at 0 throws.
	/// </summary>
	public GameObject[] channels;
	/// <summary>
	/// Channel that most recently started playing. It stays null until a play handler reaches its
	/// Play call, and it is not updated when PlaySFX returns early for an inactive parent.
	/// </summary>
	private	GameObject lastClip;
	/// <summary>
	/// Index of the next channel to use. It starts at 0 and is advanced and wrapped only after a
	/// sound actually starts.
	/// </summary>
	private int activeChannel;

	/// <summary>
	/// Clips assigned on the component, one per SFX value. Awake copies each field into sfxToAudio
	/// once, so changing a field at runtime does not change what is played.
	/// </summary>
	public AudioClip buttonPress, buttonRelease, camWoosh;
	public AudioClip bookOpen, pageForward, pageBackward, bookClose;
	public AudioClip buzzer;
	public AudioClip poke;
	public AudioClip intoportal;
	public AudioClip countup;
	public AudioClip finnJump;
	public AudioClip finnLand;
	public AudioClip finnLandHard;
	public AudioClip damaged;
	public AudioClip attackSwing;
	public AudioClip strongAttackSwing;
	public AudioClip bustObstacleStone;
	public AudioClip bustObstacleStone2;
	public AudioClip bustObstacleStone3;
	public AudioClip bustObstacleWood;
	public AudioClip bustObstacleWood2;
	public AudioClip punchCreature;
	public AudioClip punchCreature2;
	public AudioClip punchCreature3;
	public AudioClip punchCreature4;
	public AudioClip chargePunchContact;
	public AudioClip particlePoof;
	public AudioClip punchUnbreak;
	public AudioClip punchUnbreak2;
	public AudioClip punchUnbreak3;
	public AudioClip walkDirt;
	public AudioClip walkDirt2;
	public AudioClip walkDirt3;
	public AudioClip walkDirt4;
	public AudioClip walkGrass;
	public AudioClip walkGrass2;
	public AudioClip walkGrass3;
	public AudioClip walkGrass4;
	public AudioClip walkSolid;
	public AudioClip walkSolid2;
	public AudioClip walkSolid3;
	public AudioClip walkSolid4;
	public AudioClip getCollectable;
	public AudioClip clothesRip;
	public AudioClip collectSandwich, collectBacon, collectGunter, collectTart, collectPotion;
	public AudioClip fireball;
	public AudioClip gooTongue, gooTongue2;
	public AudioClip jellyPunch, jellyExplode;
	public AudioClip sloMoIn, sloMoOut;
	public AudioClip projectileBounce;
	public AudioClip fwStartCasting, fwCastSpell, fwThrowChicken, chickenCluck;
	public AudioClip lemonSoundSword, lemonSummon;
	public AudioClip majaShot;
	public AudioClip crabbitTransformStrong, crabbitTransformWeak, crabbitSwoop, crabbitSlam, crabbitChargeUp;
	public AudioClip chainsaw;
	public AudioClip gumballAura, gumballLaser, gumballExplosion, gumballCharge, gumballShoot, gumballDamaged, gumballShatter;
	public AudioClip juggleHit, juggleSucceed, juggleFail;
	public AudioClip getCoin, getHeart, getShard;
	public AudioClip jakeSuit;
	public AudioClip stemp;
	public AudioClip boostpad, boostpadder;
	public AudioClip stoptime;
	public AudioClip candycane;
	public AudioClip batsqueak, batflap;
	public AudioClip gooskulldrop;
	public AudioClip goathappy, goatsad, cantpunch;
	public AudioClip lemonpump, lemonsqueeze, lemonrain;
	public AudioClip gumballflamecharge, gumballflame, gumballpowerdown, gumballpowerup;
	public AudioClip instantdeath;
	public AudioClip crazySpawn;
	public AudioClip highFiveWind, highFiveWind2, highFiveExplosion;
	public AudioClip rainbow;
	public AudioClip camZoom, bossZip;
	public AudioClip finalPunch, punchLock, friendZip;
	public AudioClip fwintro, fwintro2;
	public AudioClip lemonintro;
	public AudioClip majaintro;
	public AudioClip groundPound, groundBreak;
	public AudioClip finnSkid;
	public AudioClip gumballIntro;
	public AudioClip suckedThroughPortal;
	
	public AudioClip cageOpen;
	public AudioClip portalOpen, portalCreate;
	public AudioClip fireScorch;
	public AudioClip munch;
	public AudioClip chestopen;
	public AudioClip powerupspin;
	public AudioClip slowfade;
	public AudioClip transitionshock;
	public AudioClip qgscreen;
	public AudioClip holdupsword;
	public AudioClip finnAttackShout, finnAttackShout2, finnAttackShout3, finnAttackShout4, finnAttackShout5, finnAttackShout6;
	public AudioClip finnAttackCharge, finnAttackCharge2, finnAttackCharge3;
	public AudioClip finnHurt, finnHurt2, finnHurt3;
	public AudioClip finnCheer;
	public AudioClip jamesBaxter, jamesBaxter2, jamesBaxter3, jamesBaxterwhinny;
	public AudioClip chooseGoose, chooseGoose2;
	public AudioClip lspawesome, lsppain, lspheygirl, lspmmmm, lspohglob, lspdinner, lspnomanimmune,lspjustwantlumps;
	public AudioClip lsposnap;
	public AudioClip fpblast, fpdistress, fpyeah, fprescue, fpconfused;
	public AudioClip ladyconfused;
	public AudioClip ladyrescue;
	public AudioClip ladydistress;
	public AudioClip ladyyeah;
	public AudioClip ladyability;
	public AudioClip jakeYeah, jakeYeahDude;
	public AudioClip jakeStretch, jakeStretch2, jakeStretchShrink;

	/// <summary>
	/// Filled once in Awake. A field left unassigned goes in as a null entry, so the lookup
	/// succeeds but the channel gets no clip.
	/// </summary>
	private Dictionary<SFX, AudioClip> sfxToAudio;

	/// <summary>
	/// Subscribes the handlers and then fills the lookup table. Dictionary.Add throws on a repeated
	/// key, so each SFX value may be added only once.
	/// </summary>
	void Awake()
	{
		// Each handler receives the event and reads its payload from evt.Data. Index 0 holds a
		// PlaySFXEvent. The pitch and volume variants also read a float at index 1.
		EventRouter.Subscribe(Globals.eventTypes.PLAYSFX, PlaySFX);
		EventRouter.Subscribe(Globals.eventTypes.STOPSFX, SilenceLastClip);
		EventRouter.Subscribe(Globals.eventTypes.PLAYSFXATPITCH, PlaySFXAtPitch);
		EventRouter.Subscribe(Globals.eventTypes.PLAYSFXATVOLUME, PlaySFXAtVolume);

		// Built after the subscriptions but within the same Awake call, so it exists before any
		// handler can run from a later frame.
		sfxToAudio = new Dictionary<SFX, AudioClip>();

		sfxToAudio.Add(SFX.buttonPress, buttonPress);
		sfxToAudio.Add(SFX.buttonRelease, buttonRelease);
		sfxToAudio.Add(SFX.camWoosh, camWoosh);
		sfxToAudio.Add(SFX.bookOpen, bookOpen);
		sfxToAudio.Add(SFX.pageForward, pageForward);
		sfxToAudio.Add(SFX.pageBackward, pageBackward);
		sfxToAudio.Add(SFX.bookClose, bookClose);
		sfxToAudio.Add(SFX.buzzer, buzzer);
		sfxToAudio.Add(SFX.poke, poke);
		sfxToAudio.Add(SFX.intoportal, intoportal);
		sfxToAudio.Add(SFX.countup, countup);
		sfxToAudio.Add(SFX.finnJump, finnJump);
		sfxToAudio.Add(SFX.finnLand, finnLand);
		sfxToAudio.Add(SFX.finnLandHard, finnLandHard);
		sfxToAudio.Add(SFX.damaged, damaged);
		sfxToAudio.Add(SFX.attackSwing, attackSwing);
		sfxToAudio.Add(SFX.strongAttackSwing, strongAttackSwing);
		sfxToAudio.Add(SFX.bustObstacleStone, bustObstacleStone);
		sfxToAudio.Add(SFX.bustObstacleStone2, bustObstacleStone2);
		sfxToAudio.Add(SFX.bustObstacleStone3, bustObstacleStone3);
		sfxToAudio.Add(SFX.bustObstacleWood, bustObstacleWood);
		sfxToAudio.Add(SFX.bustObstacleWood2, bustObstacleWood2);
		sfxToAudio.Add(SFX.punchCreature, punchCreature);
		sfxToAudio.Add(SFX.punchCreature2, punchCreature2);
		sfxToAudio.Add(SFX.punchCreature3, punchCreature3);
		sfxToAudio.Add(SFX.punchCreature4, punchCreature4);
		sfxToAudio.Add(SFX.chargePunchContact, chargePunchContact);
		sfxToAudio.Add(SFX.particlePoof, particlePoof);
		sfxToAudio.Add(SFX.punchUnbreak, punchUnbreak);
		sfxToAudio.Add(SFX.punchUnbreak2, punchUnbreak2);
		sfxToAudio.Add(SFX.punchUnbreak3, punchUnbreak3);
		sfxToAudio.Add(SFX.walkDirt, walkDirt);
		sfxToAudio.Add(SFX.walkDirt2, walkDirt2);
		sfxToAudio.Add(SFX.walkDirt3, walkDirt3);
		sfxToAudio.Add(SFX.walkDirt4, walkDirt4);
		sfxToAudio.Add(SFX.walkGrass, walkGrass);
		sfxToAudio.Add(SFX.walkGrass2, walkGrass2);
		sfxToAudio.Add(SFX.walkGrass3, walkGrass3);
		sfxToAudio.Add(SFX.walkGrass4, walkGrass4);
		sfxToAudio.Add(SFX.walkSolid, walkSolid);
		sfxToAudio.Add(SFX.walkSolid2, walkSolid2);
		sfxToAudio.Add(SFX.walkSolid3, walkSolid3);
		sfxToAudio.Add(SFX.walkSolid4, walkSolid4);
		sfxToAudio.Add(SFX.getCollectable, getCollectable);
		sfxToAudio.Add(SFX.clothesRip, clothesRip);
		sfxToAudio.Add(SFX.collectSandwich, collectSandwich);
		sfxToAudio.Add(SFX.collectBacon, collectBacon);
		sfxToAudio.Add(SFX.collectGunter, collectGunter);
		sfxToAudio.Add(SFX.collectTart, collectTart);
		sfxToAudio.Add(SFX.collectPotion, collectPotion);
		sfxToAudio.Add(SFX.fireball, fireball);
		sfxToAudio.Add(SFX.gooTongue, gooTongue);
		sfxToAudio.Add(SFX.gooTongue2, gooTongue2);
		sfxToAudio.Add(SFX.jellyPunch, jellyPunch);
		sfxToAudio.Add(SFX.jellyExplode, jellyExplode);
		sfxToAudio.Add(SFX.sloMoIn, sloMoIn);
		sfxToAudio.Add(SFX.sloMoOut, sloMoOut);
		sfxToAudio.Add(SFX.projectileBounce, projectileBounce);
		sfxToAudio.Add(SFX.fwStartCasting, fwStartCasting);
		sfxToAudio.Add(SFX.fwCastSpell, fwCastSpell);
		sfxToAudio.Add(SFX.fwThrowChicken, fwThrowChicken);
		sfxToAudio.Add(SFX.chickenCluck, chickenCluck);
		sfxToAudio.Add(SFX.lemonSoundSword, lemonSoundSword);
		sfxToAudio.Add(SFX.lemonSummon, lemonSummon);
		sfxToAudio.Add(SFX.majaShot, majaShot);
		sfxToAudio.Add(SFX.crabbitTransformStrong, crabbitTransformStrong);
		sfxToAudio.Add(SFX.crabbitTransformWeak, crabbitTransformWeak);
		sfxToAudio.Add(SFX.crabbitSwoop, crabbitSwoop);
		sfxToAudio.Add(SFX.crabbitSlam, crabbitSlam);
		sfxToAudio.Add(SFX.crabbitChargeUp, crabbitChargeUp);
		sfxToAudio.Add(SFX.chainsaw, chainsaw);
		sfxToAudio.Add(SFX.gumballAura, gumballAura);
		sfxToAudio.Add(SFX.gumballLaser, gumballLaser);
		sfxToAudio.Add(SFX.gumballExplosion, gumballExplosion);
		sfxToAudio.Add(SFX.gumballCharge, gumballCharge);
		sfxToAudio.Add(SFX.gumballShoot, gumballShoot);
		sfxToAudio.Add(SFX.gumballDamaged, gumballDamaged);
		sfxToAudio.Add(SFX.gumballShatter, gumballShatter);
		sfxToAudio.Add(SFX.juggleHit, juggleHit);
		sfxToAudio.Add(SFX.juggleSucceed, juggleSucceed);
		sfxToAudio.Add(SFX.juggleFail, juggleFail);
		sfxToAudio.Add(SFX.getCoin, getCoin);
		sfxToAudio.Add(SFX.getHeart, getHeart);
		sfxToAudio.Add(SFX.getShard, getShard);
		sfxToAudio.Add(SFX.jakeSuit, jakeSuit);
		sfxToAudio.Add(SFX.stemp, stemp);
		sfxToAudio.Add(SFX.boostpad, boostpad);
		sfxToAudio.Add(SFX.boostpadder, boostpadder);
		sfxToAudio.Add(SFX.stoptime, stoptime);
		sfxToAudio.Add(SFX.candycane, candycane);
		sfxToAudio.Add(SFX.batsqueak, batsqueak);
		sfxToAudio.Add(SFX.batflap, batflap);
		sfxToAudio.Add(SFX.gooskulldrop, gooskulldrop);
		sfxToAudio.Add(SFX.goathappy, goathappy);
		sfxToAudio.Add(SFX.goatsad, goatsad);
		sfxToAudio.Add(SFX.cantpunch, cantpunch);
		sfxToAudio.Add(SFX.lemonpump, lemonpump);
		sfxToAudio.Add(SFX.lemonsqueeze, lemonsqueeze);
		sfxToAudio.Add(SFX.lemonrain, lemonrain);
		sfxToAudio.Add(SFX.gumballflamecharge, gumballflamecharge);
		sfxToAudio.Add(SFX.gumballflame, gumballflame);
		sfxToAudio.Add(SFX.gumballpowerdown, gumballpowerdown);
		sfxToAudio.Add(SFX.gumballpowerup, gumballpowerup);
		sfxToAudio.Add(SFX.instantdeath, instantdeath);
		sfxToAudio.Add(SFX.crazySpawn, crazySpawn);
		sfxToAudio.Add(SFX.highFiveWind, highFiveWind);
		sfxToAudio.Add(SFX.highFiveWind2, highFiveWind2);
		sfxToAudio.Add(SFX.highFiveExplosion, highFiveExplosion);
		sfxToAudio.Add(SFX.rainbow, rainbow);
		sfxToAudio.Add(SFX.camZoom, camZoom);
		sfxToAudio.Add(SFX.bossZip, bossZip);
		sfxToAudio.Add(SFX.finalPunch, finalPunch);
		sfxToAudio.Add(SFX.punchLock, punchLock);
		sfxToAudio.Add(SFX.friendZip, friendZip);
		sfxToAudio.Add(SFX.fwintro, fwintro);
		sfxToAudio.Add(SFX.fwintro2, fwintro2);
		sfxToAudio.Add(SFX.lemonintro, lemonintro);
		sfxToAudio.Add(SFX.majaintro, majaintro);
		sfxToAudio.Add(SFX.groundPound, groundPound);
		sfxToAudio.Add(SFX.groundBreak, groundBreak);
		sfxToAudio.Add(SFX.finnSkid, finnSkid);
		sfxToAudio.Add(SFX.gumballIntro, gumballIntro);
		sfxToAudio.Add(SFX.suckedThroughPortal, suckedThroughPortal);
		sfxToAudio.Add(SFX.cageOpen, cageOpen);
		sfxToAudio.Add(SFX.portalOpen, portalOpen);
		sfxToAudio.Add(SFX.portalCreate, portalCreate);
		sfxToAudio.Add(SFX.fireScorch, fireScorch);
		sfxToAudio.Add(SFX.munch, munch);
		sfxToAudio.Add(SFX.chestopen, chestopen);
		sfxToAudio.Add(SFX.powerupspin, powerupspin);
		sfxToAudio.Add(SFX.slowfade, slowfade);
		sfxToAudio.Add(SFX.transitionshock, transitionshock);
		sfxToAudio.Add(SFX.qgscreen, qgscreen);
		sfxToAudio.Add(SFX.holdupsword, holdupsword);
		sfxToAudio.Add(SFX.finnAttackShout, finnAttackShout);
		sfxToAudio.Add(SFX.finnAttackShout2, finnAttackShout2);
		sfxToAudio.Add(SFX.finnAttackShout3, finnAttackShout3);
		sfxToAudio.Add(SFX.finnAttackShout4, finnAttackShout4);
		sfxToAudio.Add(SFX.finnAttackShout5, finnAttackShout5);
		sfxToAudio.Add(SFX.finnAttackShout6, finnAttackShout6);
		sfxToAudio.Add(SFX.finnAttackCharge, finnAttackCharge);
		sfxToAudio.Add(SFX.finnAttackCharge2, finnAttackCharge2);
		sfxToAudio.Add(SFX.finnAttackCharge3, finnAttackCharge3);
		sfxToAudio.Add(SFX.finnHurt, finnHurt);
		sfxToAudio.Add(SFX.finnHurt2, finnHurt2);
		sfxToAudio.Add(SFX.finnHurt3, finnHurt3);
		sfxToAudio.Add(SFX.finnCheer, finnCheer);
		sfxToAudio.Add(SFX.jamesBaxter, jamesBaxter);
		sfxToAudio.Add(SFX.jamesBaxter2, jamesBaxter2);
		sfxToAudio.Add(SFX.jamesBaxter3, jamesBaxter3);
		sfxToAudio.Add(SFX.jamesBaxterwhinny, jamesBaxterwhinny);
		sfxToAudio.Add(SFX.chooseGoose, chooseGoose);
		sfxToAudio.Add(SFX.chooseGoose2, chooseGoose2);
		sfxToAudio.Add(SFX.lspawesome, lspawesome);
		sfxToAudio.Add(SFX.lsppain, lsppain);
		sfxToAudio.Add(SFX.lspheygirl, lspheygirl);
		sfxToAudio.Add(SFX.lspmmmm, lspmmmm);
		sfxToAudio.Add(SFX.lspohglob, lspohglob);
		sfxToAudio.Add(SFX.lspdinner, lspdinner);
		sfxToAudio.Add(SFX.lspnomanimmune, lspnomanimmune);
		sfxToAudio.Add(SFX.lspjustwantlumps, lspjustwantlumps);
		sfxToAudio.Add(SFX.lsposnap, lsposnap);
		sfxToAudio.Add(SFX.fpblast, fpblast);
		sfxToAudio.Add(SFX.fpdistress, fpdistress);
		sfxToAudio.Add(SFX.fpyeah, fpyeah);
		sfxToAudio.Add(SFX.fprescue, fprescue);
		sfxToAudio.Add(SFX.fpconfused, fpconfused);
		sfxToAudio.Add(SFX.ladyconfused, ladyconfused);
		sfxToAudio.Add(SFX.ladyrescue, ladyrescue);
		sfxToAudio.Add(SFX.ladydistress, ladydistress);
		sfxToAudio.Add(SFX.ladyyeah, ladyyeah);
		sfxToAudio.Add(SFX.ladyability, ladyability);
		sfxToAudio.Add(SFX.jakeYeah, jakeYeah);
		sfxToAudio.Add(SFX.jakeYeahDude, jakeYeahDude);
		sfxToAudio.Add(SFX.jakeStretch, jakeStretch);
		sfxToAudio.Add(SFX.jakeStretch2, jakeStretch2);
		sfxToAudio.Add(SFX.jakeStretchShrink, jakeStretchShrink);
	}

	/// <summary>
	/// Sets the pitch of the current channel. It runs before Play in PlaySFX and PlaySFXAtVolume.
	/// The reset to 1 is what clears a pitch left on a reused channel by PlaySFXAtPitch.
	/// </summary>
	void ProcessPitch()
	{
		if (Globals.crazySFXPitch)
		{
			// Float Random.Range includes both ends, so the pitch can be anything from half speed
			// (0.5) to one and a half times speed (1.5).
			channels[activeChannel].audio.pitch = Random.Range(0.5f, 1.5f);
		}
		else
		{
			channels[activeChannel].audio.pitch = 1;
		}
	}

	/// <summary>
	/// Plays the requested clip at the global effects volume on the current channel. The pitch
	/// comes from ProcessPitch, so it is random while crazySFXPitch is set and 1 otherwise.
	/// </summary>
	void PlaySFX(EventRouter.Event evt)
	{
		// The cast throws InvalidCastException if Data[0] is not a PlaySFXEvent.
		PlaySFXEvent e = (PlaySFXEvent)evt.Data[0];
		channels[activeChannel].audio.clip = sfxToAudio[e.Clip];
		// The position is set before the parent is assigned. Assigning Transform.parent keeps the
		// world position, so e.Position acts as a world-space point and the channel then follows
		// the parent.
		channels[activeChannel].transform.position = e.Position;
		// A null parent puts the channel back at the scene root.
		channels[activeChannel].transform.parent = e.Parent;
		channels[activeChannel].audio.volume = Globals.sfxVolume;

		// Unity's bool conversion treats a null or destroyed parent as false, so a sound without a
		// parent always plays. If the parent is inactive, the handler returns after the clip,
		// position, parent and volume are already set. The index is not advanced, so the next
		// request overwrites this same channel.
		if (e.Parent && !e.Parent.gameObject.activeInHierarchy)
			return;

		ProcessPitch();
		channels[activeChannel].audio.Play();

		// Recorded only after Play, so SilenceLastClip mutes the most recent sound that actually
		// started.
		lastClip = channels[activeChannel];

		// Wraps the index. With 4 channels, index 3 becomes 4, which is at least the length, so it
		// resets to 0 and the oldest channel is reused next.
		++activeChannel;
		if (activeChannel >= channels.Length)
			activeChannel = 0;
	}

	/// <summary>
	/// Same as PlaySFX, but uses the caller's pitch instead of ProcessPitch and ignores
	/// crazySFXPitch. It skips the inactive-parent check, so it starts the channel regardless of
	/// the parent's state.
	/// </summary>
	void PlaySFXAtPitch(EventRouter.Event evt)
	{
		PlaySFXEvent e = (PlaySFXEvent)evt.Data[0];
		// This is an unboxing cast, so Data[1] must be a boxed float. A boxed int or double throws
		// InvalidCastException even when its value is numeric.
		float pitch = (float)evt.Data[1];

		channels[activeChannel].audio.clip = sfxToAudio[e.Clip];
		channels[activeChannel].transform.position = e.Position;
		channels[activeChannel].transform.parent = e.Parent;
		channels[activeChannel].audio.volume = Globals.sfxVolume;
		// This pitch stays on the channel until PlaySFX or PlaySFXAtVolume resets it through
		// ProcessPitch.
		channels[activeChannel].audio.pitch = pitch;
		channels[activeChannel].audio.Play();

		// Like every play handler, this overwrites lastClip, so only the newest sound across all
		// three handlers can be muted.
		lastClip = channels[activeChannel];

		++activeChannel;
		if (activeChannel >= channels.Length)
			activeChannel = 0;
	}

	/// <summary>
	/// Plays the requested clip with the global effects volume scaled by a caller factor. Pitch is
	/// handled by ProcessPitch as in PlaySFX. Like PlaySFXAtPitch, it has no inactive-parent check.
	/// </summary>
	void PlaySFXAtVolume(EventRouter.Event evt)
	{
		PlaySFXEvent e = (PlaySFXEvent)evt.Data[0];
		// Must be a boxed float for the same unboxing reason as in PlaySFXAtPitch.
		float volume = (float)evt.Data[1];

		channels[activeChannel].audio.clip = sfxToAudio[e.Clip];
		channels[activeChannel].transform.position = e.Position;
		channels[activeChannel].transform.parent = e.Parent;
		// The factor multiplies the global setting rather than replacing it. For example,
		// sfxVolume 0.8 with a factor of 0.5 gives 0.4, and a factor of 0 gives silence.
		channels[activeChannel].audio.volume = Globals.sfxVolume * volume;
		ProcessPitch();
		channels[activeChannel].audio.Play();

		lastClip = channels[activeChannel];

		++activeChannel;
		if (activeChannel >= channels.Length)
			activeChannel = 0;
	}

	/// <summary>
	/// Mutes the most recently started channel by zeroing its volume rather than stopping it, so
	/// the clip keeps running silently to its end. Earlier sounds still playing on other channels
	/// are not touched. The mute lasts only until that channel is reused, because every play
	/// handler assigns a fresh volume. lastClip must be set by a prior play, or the lastClip.audio
	/// access throws NullReferenceException.
	/// </summary>
	void SilenceLastClip(EventRouter.Event evt)
	{
		lastClip.audio.volume = 0;
	}
}
