/*
 * Runs the scene's small behaviours under the Host loop: each one is added and started through
 * Scene, time is stepped with Host, and the tests check transforms, activity and animator state.
 * The broad test queues the calls other scripts make in a list and fires them after half a second,
 * so that every behaviour has started and run. It then runs another second and checks the results.
 * The pooling test disables and re-enables objects to check that each one starts over, and the
 * tunnel test follows the camera path to its end. Each test expects Host.errors to be empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The scene's small behaviours: short scripts that move, pulse, freeze and animate their own object.
public class BehaviourTests {
	/// <summary>
	/// The textures are named so that the trail's current frame can be checked by reference.
	/// </summary>
	static Texture[] Frames(int count) {
		Texture[] frames = new Texture[count];
		for (int i = 0; i < count; i++) frames[i] = new Texture2D { name = "frame" + i };
		return frames;
	}

	[Fact]
	public void RotatePulsateFreezeAndTrailRunFromTheirOwnMessages() {
		Scene.Reset();
		Rotate rotate = Scene.Add<Rotate>("Rotate");
		rotate.yAmount = 90f;
		Scene.Start(rotate);

		GenericPulsate pulsate = Scene.Add<GenericPulsate>("Pulsate");
		pulsate.transform.localScale = Vector3.one * 2f;
		pulsate.pulsateScale = 1.2f;
		pulsate.pulsateTiming = 0.5f;
		Scene.Start(pulsate);

		AnimationFreeze freeze = Scene.Add<AnimationFreeze>("Bat");
		Animator animator = freeze.GetComponent<Animator>();
		animator.speed = 1.5f;
		Scene.Start(freeze);

		TrailAnimator trail = Scene.Add<TrailAnimator>("Trail");
		trail.trailFrames = Frames(3);
		Scene.Start(trail);

		// A scale of 2 with a pulsateScale of 1.2 should swing between 2 and 2 × 1.2 = 2.4. The
		// scale is uniform, so x serves for the low and y for the high.
		float smallest = float.MaxValue, largest = 0f;
		for (int i = 0; i < 60; i++) {
			Host.Frame();
			smallest = System.Math.Min(smallest, pulsate.transform.localScale.x);
			largest = System.Math.Max(largest, pulsate.transform.localScale.y);
		}
		// After those 60 frames the test expects a yaw of 90 degrees.
		Assert.Equal(90f, rotate.transform.eulerAngles.y, 1);
		Assert.Equal(2f, smallest, 2);
		Assert.Equal(2.4f, largest, 2);

		// The trail is expected to be on its last frame already and to stay there.
		Assert.Same(trail.trailFrames[2], trail.trailMaterial.mainTexture);
		for (int i = 0; i < 30; i++) {
			Host.Frame();
			Assert.Same(trail.trailFrames[2], trail.trailMaterial.mainTexture);
		}

		// Freezing twice checks that the second restore brings back the animator's own speed of
		// 1.5, not zero.
		for (int freezes = 0; freezes < 2; freezes++) {
			Globals.timeFrozen = true;
			Host.Frame();
			Assert.Equal(0f, animator.speed);
			Globals.timeFrozen = false;
			EventRouter.Publish(Globals.eventTypes.RESTORETIME, null);
			Host.Frame();
			Assert.Equal(1.5f, animator.speed);
		}
		Assert.Empty(Host.errors);
	}

	// Each script laid out as its scene holds it, run for a while and sent the calls others make.
	[Fact]
	public void EveryBehaviourRunsItsMessagesWithoutAScriptError() {
		Scene.Reset();
		GameObject main = Scene.MainCamera();
		// Calls are held back until after the first half second, so each behaviour has started and
		// run before it is poked.
		List<Action> calls = new List<Action>();

		MegaShapeLine path = Scene.Add<AddToPath>("Path").gameObject.AddComponent<MegaShapeLine>();
		Scene.Start(path.GetComponent<AddToPath>());
		Scene.Start(Scene.Add<AnimateKeys>("AnimateKeys"));
		AnimateTexture animateTexture = Scene.Add<AnimateTexture>("AnimateTexture");
		animateTexture.materials = new[] { new Material(), new Material() };
		animateTexture.speedmin = 4f;
		animateTexture.speedmax = 6f;
		Scene.Start(animateTexture);
		Scene.Start(Scene.Add<AnimationFreeze>("AnimationFreeze"));
		AnimationOffsetter bats = Scene.Add<AnimationOffsetter>("Bats");
		bats.creatureType = AnimationOffsetter.creatureTypes.BATS;
		// The animated bat sits three levels below the Bats object.
		GameObject bat = Scene.Child(Scene.Child(Scene.Child(bats.gameObject, "BatRoot"), "BatBody"), "Bat");
		bats.animators = new[] { bat.GetComponent<Animator>() };
		Scene.Start(bats);
		Scene.Start(Scene.Add<AspectRatioSnapper>("AspectRatioSnapper"));
		AutomaticDisable autoDisable = Scene.Add<AutomaticDisable>("AutomaticDisable");
		autoDisable.disableThreshold = 1f;
		Scene.Start(autoDisable);
		BlobShadow blob = Scene.Add<BlobShadow>("BlobShadow");
		blob.transform.position = new Vector3(0f, 0.1f, 0f);
		blob.target = Scene.Blank("Runner");
		blob.target.transform.position = new Vector3(5f, 3f, 7f);
		Scene.Start(blob);
		ShadowManager shadows = Scene.Add<ShadowManager>("ShadowPool");
		// These are two inactive pool children; the Shadow below is expected to switch the first
		// one on.
		Scene.Child(shadows.gameObject, "shadow0").SetActive(false);
		Scene.Child(shadows.gameObject, "shadow1").SetActive(false);
		Scene.Start(shadows);
		Shadow shadow = Scene.Add<Shadow>("Shadow");
		shadow.shadowPool = shadows.gameObject;
		Scene.Start(shadow);
		CameraFogSetting fog = Scene.Add<CameraFogSetting>("FogCamera");
		fog.gameObject.AddComponent<Camera>();
		Scene.Start(fog);
		DeactivateCallback deactivate = Scene.Start(Scene.Add<DeactivateCallback>("DeactivateCallback"));
		calls.Add(() => deactivate.gameObject.SendMessage("Deactivate"));
		DifficultyColorChanger colors = Scene.Add<DifficultyColorChanger>("DifficultyColorChanger");
		colors.finnCam = Scene.Blank("finnCam");
		colors.finnCam.AddComponent<SimplePixelizer>();
		MusicManager music = Scene.Add<MusicManager>("MusicManager");
		music.channels = new[] { Scene.Blank("music0"), Scene.Blank("music1") };
		colors.musicManager = Scene.Start(music).gameObject;
		// The main camera gets a chorus filter before DifficultyColorChanger starts.
		main.AddComponent<AudioChorusFilter>();
		Scene.Start(colors);
		calls.Add(() => colors.SetCrazy());
		Scene.Start(Scene.Add<GenericBounce>("GenericBounce"));
		Scene.Start(Scene.Add<GenericMaterialOffsetter>("GenericMaterialOffsetter"));
		Scene.Start(Scene.Add<GenericPulsate>("GenericPulsate"));
		Scene.Start(Scene.Add<GroundTextureOffset>("GroundTextureOffset"));
		Scene.Start(Scene.Add<HeartFlash>("HeartFlash"));
		Scene.Start(Scene.Add<HueShift>("HueShift"));
		ItemReturnToPool pool = Scene.Add<ItemReturnToPool>("ItemPool");
		GameObject item = Scene.Child(pool.gameObject, "item");
		Scene.Start(pool);
		// The item is unparented here, and by the end it is expected to be back under its pool.
		calls.Add(() => item.transform.parent = null);
		calls.Add(() => EventRouter.Publish(Globals.eventTypes.QUESTCOMPLETED, null));
		LookAt look = Scene.Start(Scene.Add<LookAt>("LookAt"));
		calls.Add(() => look.LookAway());
		MatchCamOrthoSize ortho = Scene.Add<MatchCamOrthoSize>("MatchCamOrthoSize");
		ortho.gameObject.AddComponent<Camera>();
		ortho.targetCam = main;
		Scene.Start(ortho);
		Scene.Start(Scene.Add<ParticleFreeze>("ParticleFreeze"));
		calls.Add(() => Globals.timeFrozen = true);
		Scene.Start(Scene.Add<ParticleUnparent>("ParticleUnparent"));
		PointDownward down = Scene.Add<PointDownward>("PointDownward");
		down.transform.parent = look.transform;
		Scene.Start(down);
		PoofParticles poofs = Scene.Add<PoofParticles>("Poofs");
		Scene.Child(poofs.gameObject, "poof").SetActive(false);
		Scene.Start(poofs);
		// Poof hands back a GameObject, which the call switches on.
		calls.Add(() => poofs.Poof().SetActive(true));
		PrettyStars stars = Scene.Add<PrettyStars>("PrettyStars");
		stars.xVel = 2f;
		stars.xLimit = 1f;
		stars.xOffset = -2f;
		Scene.Start(stars);
		PunchHoming homing = Scene.Add<PunchHoming>("PunchHoming");
		homing.gameObject.AddComponent<BoxCollider>();
		Scene.Start(homing);
		Scene.Blank("Rock").AddComponent<BoxCollider>();
		Scene.Start(Scene.Add<RandomizeLegacyAnimSpeed>("RandomizeLegacyAnimSpeed"));
		Scene.Start(Scene.Add<RandomizeTextureOffset>("RandomizeTextureOffset"));
		RecalculateBounds bounds = Scene.Add<RecalculateBounds>("RecalculateBounds");
		bounds.gameObject.AddComponent<MeshFilter>();
		Scene.Start(bounds);
		Scene.Start(Scene.Add<Rotate>("Rotate"));
		Scene.Start(Scene.Add<SetFaceExpression>("SetFaceExpression"));
		SetParent setParent = Scene.Start(Scene.Add<SetParent>("SetParent"));
		Scene.Start(Scene.Add<ShineRotate>("ShineRotate"));
		Skew skew = Scene.Add<Skew>("Skew");
		skew.gameObject.AddComponent<Camera>();
		Scene.Start(skew);
		Scene.Start(Scene.Add<SkyLeveler>("SkyLeveler"));
		SupportCharacter support = Scene.Start(Scene.Add<SupportCharacter>("SupportCharacter"));
		calls.Add(() => support.ChangeRenderLayer(9));
		GameObject shineTarget = Scene.Start(Scene.Add<DeactivateCallback>("ShineTarget")).gameObject;
		// The real-time delay of 0.2 seconds sends Deactivate to shineTarget, which is expected to
		// be inactive by the end.
		calls.Add(() => support.StartCoroutine(TimeToShine.InvokeAfterRealTime(shineTarget, "Deactivate", 0.2f)));
		Scene.Start(Scene.Add<TrailAnimator>("TrailAnimator"));
		WeaponPedestal pedestal = Scene.Add<WeaponPedestal>("WeaponPedestal");
		// These are three inactive weapons; after the run, the one at Globals.nextWeapon is
		// expected to be active.
		pedestal.weapons = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			pedestal.weapons[i] = Scene.Child(pedestal.gameObject, "weapon" + i);
			pedestal.weapons[i].SetActive(false);
			Scene.Fill(pedestal.weapons[i].AddComponent<Weapon>());
		}
		Scene.Start(pedestal);
		WireframeRender wireframe = Scene.Add<WireframeRender>("WireframeRender");
		wireframe.gameObject.AddComponent<Camera>();
		Scene.Start(wireframe);

		// The run is half a second, then every queued call in order, then a second more so delayed
		// effects such as the 0.2-second Deactivate can land.
		Host.Run(0.5f);
		foreach (Action call in calls) call();
		Host.Run(1f);

		Assert.Empty(Host.errors);
		// AutomaticDisable with a threshold of 1 is expected to have switched off within the 1.5
		// seconds.
		Assert.False(autoDisable.gameObject.activeSelf);
		Assert.False(deactivate.gameObject.activeSelf);
		Assert.False(shineTarget.activeSelf);
		Assert.Same(setParent.parent, setParent.transform.parent);
		Assert.Same(pool.transform, item.transform.parent);
		Assert.True(shadows.transform.GetChild(0).gameObject.activeSelf);
		Assert.True(pedestal.weapons[Globals.nextWeapon].activeSelf);
		Assert.Equal(9, support.grafx.layer);
		// The blob shadow is expected at the target's x and z, keeping its own height of 0.1.
		Assert.Equal(new Vector3(5f, 0.1f, 7f), blob.transform.position);
		// Under LookAt, PointDownward is expected to tilt its object 90 degrees about x.
		Assert.Equal(90f, down.transform.eulerAngles.x, 2);
	}

	// Pooled objects are disabled and enabled again: each behaviour starts over from its rest state.
	[Fact]
	public void ReusedObjectsStartOverWhenEnabledAgain() {
		Scene.Reset();
		ShadowManager shadows = Scene.Add<ShadowManager>("ShadowPool");
		GameObject first = Scene.Child(shadows.gameObject, "shadow0");
		first.SetActive(false);
		GameObject second = Scene.Child(shadows.gameObject, "shadow1");
		second.SetActive(false);
		Scene.Start(shadows);
		// A and B take both pool shadows. Disabling A frees the first one, and re-enabling A takes
		// it back after a frame.
		Shadow a = Scene.Add<Shadow>("A"), b = Scene.Add<Shadow>("B");
		a.shadowPool = b.shadowPool = shadows.gameObject;
		Scene.Start(a);
		Scene.Start(b);
		GenericPulsate pulsate = Scene.Add<GenericPulsate>("Heart");
		pulsate.transform.localScale = Vector3.one * 3f;
		pulsate.pulsateScale = 0.5f;
		pulsate.pulsateTiming = 1f;
		Scene.Start(pulsate);
		AutomaticDisable poof = Scene.Add<AutomaticDisable>("Poof");
		poof.disableThreshold = 0.5f;
		Scene.Start(poof);

		// Poof's threshold is 0.5 and 0.4 seconds have run. Disabling and enabling it must restart
		// its count, so it survives another 0.4 and goes off only during the frames that follow.
		Host.Run(0.4f);
		Assert.True(first.activeSelf && second.activeSelf);
		a.gameObject.SetActive(false);
		Assert.False(first.activeSelf);
		pulsate.gameObject.SetActive(false);
		poof.gameObject.SetActive(false);
		// Re-enabling puts the pulsing heart back at its starting scale of 3.
		pulsate.gameObject.SetActive(true);
		poof.gameObject.SetActive(true);
		Assert.Equal(Vector3.one * 3f, pulsate.transform.localScale);

		Host.Run(0.4f);
		Assert.True(poof.gameObject.activeSelf);
		a.gameObject.SetActive(true);
		Host.Frame();
		Assert.True(first.activeSelf);
		// From a scale of 3 with a pulsateScale of 0.5, the heart should shrink to 1.5.
		float smallest = 3f;
		for (int i = 0; i < 60; i++) {
			Host.Frame();
			smallest = System.Math.Min(smallest, pulsate.transform.localScale.x);
		}
		Assert.False(poof.gameObject.activeSelf);
		Assert.Equal(1.5f, smallest, 2);

		// A third owner while both shadows are in use shares one of them.
		Shadow c = Scene.Add<Shadow>("C");
		c.shadowPool = shadows.gameObject;
		Scene.Start(c);
		Host.Frame();
		Assert.True(first.activeSelf && second.activeSelf);
		Assert.Empty(Host.errors);
	}

	// The tunnel camera rides its path to the last knots, looking four knots ahead.
	[Fact]
	public void TheTunnelCameraRidesItsPathToTheEnd() {
		Scene.Reset();
		Scene.MainCamera();
		AddToPath path = Scene.Add<AddToPath>("Path");
		path.gameObject.AddComponent<MegaShapeLine>();
		TunnelChunk tunnel = Scene.Add<TunnelChunk>("Tunnel");
		// Each of the three tunnel chunks gets a MegaWorldPathDeform, and the tunnel is started
		// before the path that points at it.
		foreach (GameObject chunk in Scene.Children(tunnel.gameObject, "chunk", 3)) chunk.AddComponent<MegaWorldPathDeform>();
		path.tunnelPool = tunnel.gameObject;
		Scene.Start(tunnel);
		Scene.Start(path);
		// After 110 seconds, the private knotProgression counter is expected to have reached 33.
		Host.Run(110f);
		Assert.Equal(33, Scene.Private<int>(path, "knotProgression"));
		Assert.Empty(Host.errors);
	}
}
