using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using WeaponType = BaseWeapon.WeaponType;

/// <summary>The gameplay jobs on the stand-in engine, with objects laid out as the gameplay
/// prefabs would be, contacts delivered as the engine would, and the rules those jobs rest on.</summary>
public class GameplayTests
{
	/// <summary>
	/// Order matters: index i sets the part's height to 12 - i, so Head sits at 12 and DownLegR at
	/// 1, and each name with its first letter lowercased must match a public StickMan field (UpArmL
	/// gives upArmL).
	/// </summary>
	private static readonly string[] PartNames = { "Head", "Spine1", "Spine2", "Spine3", "UpArmL", "UpArmR", "DownArmL", "DownArmR", "UpLegL", "UpLegR", "DownLegL", "DownLegR" };
	private GameplayControl gc;
	private StickMan a, b;

	/// <summary>Sits on each effect prefab, so a test can count the copies made and alive.</summary>
	public class Copy : MonoBehaviour
	{
		/// <summary>
		/// Destroyed copies stay in the list; Count tells them apart with c != null, and Begin
		/// clears the list for each test.
		/// </summary>
		public static readonly List<Copy> made = new List<Copy>();
		private void Awake() { made.Add(this); }
	}

	/// <summary>
	/// Only copies made by Instantiate end in (Clone), so the prefab's own Copy is never counted;
	/// with alive false, destroyed copies count too, which lets the fireworks check total
	/// everything made.
	/// </summary>
	private static int Count(string prefab, bool alive = true) { return Copy.made.Count(c => (!alive || c != null) && c.name == prefab + "(Clone)"); }

	/// <summary>The gameplay scene: options, the control with its effect prefabs and sounds, the
	/// particle controller, a player fighter at x 0 and a computer fighter at x 10.</summary>
	private void Begin()
	{
		// A prefs file of its own, separate from the one MenuTests uses.
		EngineHost.PrefsPath = Path.Combine(Path.GetTempPath(), "gameplay-tests-prefs.json");
		EngineHost.Reset();
		Copy.made.Clear();
		new GameObject("GameOptions").AddComponent<GameOptions>();
		gc = new GameObject("GameplayControl").AddComponent<GameplayControl>();
		gc.bloodP = Prefab("Blood");
		gc.smokeP = Prefab("Smoke");
		gc.swordSound = Sound(gc.transform, "Sword");
		gc.punchSound = Sound(gc.transform, "Punch");
		gc.blockSound = Sound(gc.transform, "Block");
		gc.shootSound = Sound(gc.transform, "Shoot");
		gc.particleCtrller = new GameObject("Particles").AddComponent<ParticleController>();
		gc.particleCtrller.smokeParticle = Prefab("SmokeParticle");
		gc.particleCtrller.bombParticle = Prefab("BombParticle");
		gc.particleCtrller.fireWorks = Prefab("FireWorks");
		a = Object.Instantiate(FighterPrefab(true), Vector3.zero, Quaternion.identity);
		b = Object.Instantiate(FighterPrefab(false), new Vector3(10f, 0f, 0f), Quaternion.identity);
		// GameOptions.Start sets its instance; a part takes no push in its first 0.25 s.
		Run(0.3f);
	}

	private static void Run(float seconds)
	{
		// Steps are counted by rounding to the nearest whole number, halves to even: 0.3 s gives
		// 15 steps, 0.44 s gives 22, and 0.01 s gives 0.5, which rounds to 0, so nothing runs.
		for (int i = Mathf.RoundToInt(seconds / 0.02f); i > 0; i--) EngineHost.Step(0.02f);
	}

	private static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		EngineHost.MarkPrefab(go);
		go.AddComponent<Copy>();
		return go;
	}

	private static RandomAudio Sound(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.AddComponent<AudioSource>();
		RandomAudio audio = go.AddComponent<RandomAudio>();
		// One clip named after the sound; Played counts what the AudioSource records in played, so
		// tests can expect exact play counts.
		audio.Clips = new[] { new AudioClip { name = name } };
		return audio;
	}

	private static int Played(RandomAudio audio) { return audio.AudioSource.played.Count; }

	private static GameObject Child(Transform parent, string name)
	{
		GameObject go = new GameObject(name);
		// Every child gets a BoxCollider; a null parent leaves it at the scene root, as Trap and
		// MakeBomb use.
		go.AddComponent<BoxCollider>();
		go.transform.parent = parent;
		return go;
	}

	/// <summary>The fighter prefab: twelve parts stacked from the head down, each jointed.</summary>
	private static StickMan FighterPrefab(bool player)
	{
		GameObject root = new GameObject("StickMan");
		EngineHost.MarkPrefab(root);
		StickMan man = root.AddComponent<StickMan>();
		man.isPlayer = player;
		for (int i = 0; i < PartNames.Length; i++)
		{
			GameObject go = new GameObject(PartNames[i]);
			go.tag = "StickMan";
			go.transform.parent = root.transform;
			go.transform.localPosition = new Vector3(0f, 12 - i, 0f);
			go.AddComponent<Rigidbody>();
			go.AddComponent<BoxCollider>();
			go.AddComponent<HingeJoint>().spring = new JointSpring { spring = 100f, damper = 5f };
			StickManPart part = go.AddComponent<StickManPart>();
			part.partName = PartNames[i];
			part.stickman = man;
			// Reflection fills the StickMan field named like the part; if no such field exists
			// GetField returns null and SetValue throws.
			typeof(StickMan).GetField(char.ToLower(PartNames[i][0]) + PartNames[i].Substring(1)).SetValue(man, part);
		}
		return man;
	}

	/// <summary>A loose weapon; a pistol's children are its grip end (1), bullet (2, hidden) and
	/// muzzle flash (3, hidden).</summary>
	private static BaseWeapon Weapon(WeaponType type)
	{
		GameObject go = new GameObject(type.ToString());
		EngineHost.MarkPrefab(go);
		go.AddComponent<Rigidbody>();
		BaseWeapon weapon = go.AddComponent<BaseWeapon>();
		weapon.type = type;
		weapon.vcollider = go.AddComponent<BoxCollider>();
		if (type == WeaponType.Pistol)
		{
			for (int i = 0; i < 4; i++) Child(go.transform, "Pistol" + i).transform.localPosition = new Vector3(0f, i * 0.5f, 0f);
			GameObject bullet = go.transform.GetChild(2).gameObject;
			bullet.AddComponent<Rigidbody>();
			// While the bullet is hidden, FindObjectOfType<ComplexPart> does not find it, which
			// the Pistol test uses to tell when a shot has been fired.
			bullet.AddComponent<ComplexPart>().baseWeapon = weapon;
			bullet.SetActive(false);
			go.transform.GetChild(3).gameObject.SetActive(false);
		}
		return Object.Instantiate(weapon);
	}

	private BaseWeapon Held(WeaponType type)
	{
		BaseWeapon weapon = Weapon(type);
		a.setWeaponToRight(weapon);
		Run(0.3f);
		return weapon;
	}

	/// <summary>A trap under `holders` nested holders, the innermost holding a base as child 0.</summary>
	private static T Trap<T>(int holders) where T : Component
	{
		Transform parent = null;
		// Each Holder is made under the one before, so Trap<DLCBall>(3) gives Holder > Holder >
		// Holder > {Base, DLCBall}; with 0 holders no base is made and the trap is a root object.
		for (int i = 0; i < holders; i++) parent = Child(parent, "Holder").transform;
		if (parent != null) Child(parent, "Base");
		return Child(parent, typeof(T).Name).AddComponent<T>();
	}

	private static Bomb MakeBomb()
	{
		GameObject go = Child(null, "Bomb");
		go.AddComponent<Rigidbody>();
		go.AddComponent<SpriteRenderer>();
		Child(go.transform, "Sound").AddComponent<AudioSource>().clip = new AudioClip();
		return go.AddComponent<Bomb>();
	}

	/// <summary>A contact on the receiver from the other's left side, at the given speed.</summary>
	private static void Touch(Component receiver, Component other, float speed = 0f)
	{
		// The contact point lies one unit left of the other object, and the relative velocity is
		// speed along x; the bomb checks use it, 10 blowing the bomb and 9.9 not.
		Vector3 point = other.transform.position + new Vector3(-1f, 0f, 0f);
		receiver.gameObject.SendMessage("OnCollisionEnter", new Collision(other.gameObject, point, new Vector3(speed, 0f, 0f)));
	}

	[Fact]
	public void WeaponPickup()
	{
		Begin();
		BaseWeapon sword = Weapon(WeaponType.Sword);
		BaseWeapon brick = Weapon(WeaponType.Brick);
		brick.gameObject.AddComponent<Bricks>().brickSound = Sound(null, "Brick");
		// A hand part touching a loose weapon takes it into that hand, the left lower arm filling
		// leftWpn and the right rightWpn; the weapon then ignores collisions with the holder's
		// parts and the other held weapon.
		Touch(sword, a.downArmL);
		Touch(brick, a.downArmR);
		Assert.Same(sword, a.leftWpn);
		Assert.Same(brick, a.rightWpn);
		Assert.Same(a.downArmL.transform, sword.transform.parent);
		Assert.Same(a.downArmL.rigidbody, sword.GetComponent<HingeJoint>().connectedBody);
		Assert.True(Physics.GetIgnoreCollision(sword.vcollider, a.head.collider));
		Assert.True(Physics.GetIgnoreCollision(sword.vcollider, a.downLegR.collider));
		Assert.True(Physics.GetIgnoreCollision(sword.vcollider, brick.vcollider));
		Assert.Null(brick.GetComponent<Bricks>());
	}

	[Fact]
	public void WeaponHits()
	{
		Begin();
		BaseWeapon sword = Held(WeaponType.Sword);
		// A held sword on an arm costs 10 (100 to 90), pushes the struck part away (+x) and the
		// holder back (-x) and halves time; the hammer on the head later costs another 10, with
		// the punch sound instead.
		Touch(sword, b.downArmL);
		Assert.Equal(90f, b.currentHealth);
		Assert.True(b.downArmL.rigidbody.velocity.x > 0f);
		Assert.True(a.head.rigidbody.velocity.x < 0f);
		Assert.Equal(1, Count("Blood"));
		Assert.Equal(1, Played(gc.swordSound));
		UILabel label = Object.FindObjectOfType<UILabel>();
		Assert.Equal("Arm Slash", label.text);
		Assert.Equal(Color.red, label.color);
		Assert.Equal(0.5f, Time.timeScale);
		BaseWeapon hammer = Weapon(WeaponType.Hammer);
		a.setWeaponToLeft(hammer);
		Touch(hammer, b.head);
		Assert.Equal(80f, b.currentHealth);
		Assert.Equal(1, Played(gc.punchSound));
		Run(0.3f);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Pistol()
	{
		Begin();
		BaseWeapon pistol = Weapon(WeaponType.Pistol);
		a.setWeaponToRight(pistol);
		// No shot after 48 steps (0.96 s); the next three steps bring one, so the pistol first
		// fires between 0.98 and 1.02 s after being taken.
		Run(0.96f);
		Assert.Null(Object.FindObjectOfType<ComplexPart>());
		Run(0.06f);
		ComplexPart bullet = Object.FindObjectOfType<ComplexPart>();
		Assert.Equal(new Vector3(0f, 50f, 0f), bullet.GetComponent<Rigidbody>().velocity);
		Assert.Equal(1, Played(gc.shootSound));
		// A bullet hit costs 10, is labelled a body shot, does not push the shooter and destroys
		// the bullet.
		Touch(bullet, b.spine2);
		Assert.Equal(90f, b.currentHealth);
		Assert.Equal("Body Shot", Object.FindObjectOfType<UILabel>().text);
		Assert.Equal(Vector3.zero, a.head.rigidbody.velocity);
		Assert.True(bullet == null);
		// While isWaiting is set the pistol makes no shot for 2 s; after waiting ends a shot comes
		// within 1 s, and a bullet moved to y -501 is gone after one step.
		gc.isWaiting = true;
		Run(2f);
		Assert.Equal(1, Played(gc.shootSound));
		gc.isWaiting = false;
		Run(1f);
		bullet = Object.FindObjectOfType<ComplexPart>();
		bullet.transform.position = new Vector3(0f, -501f, 0f);
		Run(0.02f);
		Assert.True(bullet == null);
	}

	[Fact]
	public void Traps()
	{
		Begin();
		// Health trace: spike 5 (to 95), saw 10 even on a part that cannot get hit (85), ball
		// blocked on that guarded part (still 85, block sound and smoke), ball 10 elsewhere (75),
		// bomb at speed 10 another 10 (65), two glove touches 10 in all (55).
		Touch(Trap<Spike>(0), b.head);
		Assert.Equal(95f, b.currentHealth);
		DLCSaw saw = Trap<DLCSaw>(1);
		b.spine1.canGetHit = false;
		Touch(saw, b.spine1);
		Assert.Equal(85f, b.currentHealth);
		DLCBall ball = Trap<DLCBall>(3);
		Touch(ball, b.spine1);
		Assert.Equal(85f, b.currentHealth);
		Assert.Equal(1, Played(gc.blockSound));
		Assert.Equal(1, Count("Smoke"));
		Touch(ball, b.spine2);
		Assert.Equal(75f, b.currentHealth);
		Assert.Equal(1, Played(gc.punchSound));
		Bomb bomb = MakeBomb();
		Touch(bomb, b.spine3, 10f);
		Assert.Equal(65f, b.currentHealth);
		Assert.True(bomb.transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, Count("BombParticle"));
		Assert.False(bomb.GetComponent<Collider>().enabled);
		bomb.gameObject.SetActive(false);
		bomb.gameObject.SetActive(true);
		Assert.True(bomb.GetComponent<Collider>().enabled);
		Boxing glove = Object.Instantiate(Prefab("Glove").AddComponent<Boxing>(), new Vector3(20f, 5f, 0f), Quaternion.identity);
		Touch(glove, b.upLegL);
		Touch(glove, b.upLegL);
		Assert.Equal(55f, b.currentHealth);
		Wind wind = Trap<Wind>(0);
		wind.transform.position = new Vector3(10f, -1f, 0f);
		// Wind works from OnTriggerStay, sent here by hand, and lifts the leg.
		wind.gameObject.SendMessage("OnTriggerStay", b.downLegR.collider);
		Assert.True(b.downLegR.rigidbody.velocity.y > 0f);
		// Nothing has stepped since the saw was made, so 0.6 s of turning gives 60 degrees, 100
		// per second; the glove started at x 20 and ends near -3.67.
		Run(0.6f);
		Assert.Equal(60f, saw.transform.localEulerAngles.z, 3);
		Assert.Equal(-3.67f, glove.transform.position.x, 3);
		Assert.Equal(4, Count("Blood"));
	}

	[Fact]
	public void Springs()
	{
		Begin();
		GameObject go = Child(a.downLegR.transform, "Spring");
		go.tag = "StickMan";
		go.transform.localPosition = new Vector3(1f, 0f, 0f);
		DLCCharacterSpring spring = go.AddComponent<DLCCharacterSpring>();
		// The spring kicks: 10 off b's head with the punch sound and a Head Kick label, and a's
		// leg is pushed back (-x).
		Touch(spring, b.head);
		Assert.Equal(90f, b.currentHealth);
		Assert.Equal("Head Kick", Object.FindObjectOfType<UILabel>().text);
		Assert.Equal(1, Played(gc.punchSound));
		Assert.True(a.downLegR.rigidbody.velocity.x < 0f);
		Run(0.1f);
		Assert.InRange(spring.transform.localScale.y, -0.8f, -0.5f);
		Run(0.5f);
		Assert.Equal(-1f, spring.transform.localScale.y);
		DLCSpringPad pad = Trap<DLCSpringPad>(1);
		pad.transform.parent.position = new Vector3(10f, -1f, 0f);
		// At a local height of 1.715 the pad leaves the leg alone for 0.3 s; lowered to 1 it
		// throws the leg up within one step, and the base (child 0 of the holder) ends with y
		// scale 0.2 / 0.915, about 0.219.
		pad.transform.localPosition = new Vector3(0f, 1.715f, 0f);
		Touch(pad, b.downLegL);
		Run(0.3f);
		Assert.Equal(Vector3.zero, b.downLegL.rigidbody.velocity);
		pad.transform.localPosition = new Vector3(0f, 1f, 0f);
		Run(0.02f);
		Assert.True(b.downLegL.rigidbody.velocity.y > 0f);
		Assert.Equal(0.2f / 0.915f, pad.transform.parent.GetChild(0).localScale.y, 3);
	}

	[Fact]
	public void MovingHazards()
	{
		Begin();
		Fan fan = new GameObject("Fan").AddComponent<Fan>();
		Pendulum pendulum = Object.Instantiate(Prefab("Pendulum").AddComponent<Pendulum>(), new Vector3(5f, 5f, 0f), Quaternion.identity);
		Piston piston = new GameObject("Piston").AddComponent<Piston>();
		WreckingBallControl ball = new GameObject("Ball").AddComponent<WreckingBallControl>();
		// Times add up from creation: the piston is checked at 0.44 s, the fan at 1 s (200
		// degrees), the pendulum at 2 s (30) and 4 s (-30).
		Run(0.44f);
		Assert.Equal(0.5f, piston.transform.localScale.y, 2);
		Run(0.56f);
		Assert.Equal(200f, fan.transform.localEulerAngles.z, 1);
		Run(1f);
		Assert.Equal(30f, pendulum.transform.localEulerAngles.z, 1);
		Run(2f);
		Assert.Equal(-30f, pendulum.transform.localEulerAngles.z, 1);
		// The ball rests 5 s, then travels left, centre, right and centre, resting 5 s at each.
		float[] wait = { 1f, 5f, 3f, 5f, 3f, 5f, 4f, 5f, 3f };
		// Since 4 s have already passed, the samples fall 5, 10, 13, 18, 21, 26, 30, 35 and 38 s
		// after the ball was made, each paired with the x expected then.
		float[] expected = { 0f, -0.3f, -0.3f, 0f, 0f, 0.3f, 0.3f, 0f, 0f };
		for (int i = 0; i < wait.Length; i++)
		{
			Run(wait[i]);
			Assert.Equal(expected[i], ball.transform.localPosition.x, 1);
		}
		Assert.True(piston.transform.localPosition.x != 0f);
	}

	[Fact]
	public void EffectsAndSound()
	{
		Begin();
		// A blood effect asked for 3 s is gone by 3.1 s, and none is made while particles are off.
		gc.CreateParticle(gc.bloodP, new Vector3(1f, 2f, 0f), 3f, -1);
		Assert.Equal(1, Count("Blood"));
		Run(3.1f);
		Assert.Equal(0, Count("Blood"));
		GameOptions.instance.isOnParticle = false;
		gc.CreateParticle(gc.bloodP, Vector3.zero, 3f, -1);
		Assert.Equal(0, Count("Blood"));
		GameOptions.instance.isOnParticle = true;
		ParticleController particles = gc.particleCtrller;
		particles.EmitSmokeParticle(null, Vector3.zero);
		particles.Clear();
		Assert.Equal(0, Count("SmokeParticle"));
		// Fireworks: about 150 are made in 29.9 s (149 to 151 allowed), and none are added between
		// 30.9 s and 31.9 s.
		particles.StartInitFireWorks();
		Run(29.9f);
		Assert.InRange(Count("FireWorks", false), 149, 151);
		Run(1f);
		int fireworks = Count("FireWorks", false);
		Run(1f);
		Assert.Equal(fireworks, Count("FireWorks", false));
		GameObject box = new GameObject("Music");
		AudioSource source = box.AddComponent<AudioSource>();
		MusicBox music = box.AddComponent<MusicBox>();
		music.track = new[] { new AudioClip { name = "One" }, new AudioClip { name = "Two" } };
		// The music box starts on the first track; while the game waits it stays there, and one
		// step after waiting ends it moves to the second.
		Run(0.02f);
		Assert.Equal("One", source.clip.name);
		gc.isWaiting = true;
		Run(1.1f);
		Assert.Equal("One", source.clip.name);
		gc.isWaiting = false;
		Run(0.02f);
		Assert.Equal("Two", source.clip.name);
		GameOptions.instance.isOnSound = false;
		gc.PlaySwordSound();
		Assert.Equal(0, Played(gc.swordSound));
		GameOptions.instance.isOnSound = true;
		gc.PlaySwordSound();
		Assert.Equal(1, Played(gc.swordSound));
		Time.timeScale = 0.5f;
		Run(0.02f);
		Assert.Equal(0.5f, gc.swordSound.AudioSource.pitch);
		Time.timeScale = 1f;
		Bricks brick = Child(null, "Brick").AddComponent<Bricks>();
		brick.brickSound = Sound(null, "Knock");
		Touch(brick, Child(null, "Other").AddComponent<Bricks>());
		Assert.Equal(0, Played(brick.brickSound));
		Touch(brick, b.head);
		Assert.Equal(1, Played(brick.brickSound));
		GameObject camera = new GameObject("Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<DrawGridLine>();
		Run(0.02f);
		Assert.Equal(121 + 81, GL.lines.Count);
		FPSComponent fps = camera.AddComponent<FPSComponent>();
		for (int i = 0; i < 40; i++) EngineHost.Step(1f / 35f);
		Assert.Equal(2, fps.FramesPerSec);
	}

	[Fact]
	public void Shield_TakesWeaponSawAndSpikeHits()
	{
		Begin();
		// A shielded fighter takes no damage from sword, saw or spike, yet is still pushed, with
		// no blood or hit sounds.
		b.isShield = true;
		Touch(Held(WeaponType.Sword), b.head);
		Touch(Trap<DLCSaw>(1), b.spine1);
		Touch(Trap<Spike>(0), b.upLegL);
		Assert.Equal(100f, b.currentHealth);
		Assert.True(b.head.rigidbody.velocity.x > 0f);
		Assert.Equal(0, Count("Blood") + Played(gc.swordSound) + Played(gc.punchSound));
	}

	[Fact]
	public void GuardedPart_GivesBlockSoundAndSmoke()
	{
		Begin();
		b.head.canGetHit = false;
		Touch(Held(WeaponType.Sword), b.head);
		Assert.Equal(100f, b.currentHealth);
		Assert.Equal(1, Played(gc.blockSound));
		Assert.Equal(1, Count("Smoke"));
		Assert.Equal(0, Count("Blood") + Played(gc.swordSound));
	}

	[Fact]
	public void NoEffect_OnHoldersBody_OnTheDead_OrBetweenComputers()
	{
		Begin();
		BaseWeapon sword = Held(WeaponType.Sword);
		// A sword touching its own holder does nothing; b.Hit for 100 kills b, after which sword
		// and spike leave it untouched; and once a is a computer, its sword does nothing to the
		// computer fighter c.
		Touch(sword, a.head);
		b.Hit(100f, b.head);
		Assert.False(b.isAlive);
		Touch(sword, b.head);
		Touch(Trap<Spike>(0), b.spine1);
		StickMan c = Object.Instantiate(FighterPrefab(false), new Vector3(20f, 0f, 0f), Quaternion.identity);
		a.isPlayer = false;
		Touch(sword, c.head);
		Assert.Equal(100f, a.currentHealth);
		Assert.Equal(100f, c.currentHealth);
		Assert.Equal(Vector3.zero, a.head.rigidbody.velocity);
		Assert.Equal(Vector3.zero, b.spine1.rigidbody.velocity);
		Assert.Equal(0, Count("Blood") + Played(gc.swordSound));
	}

	[Fact]
	public void FullHand_OrDeadFighter_LeavesTheWeaponLoose()
	{
		Begin();
		BaseWeapon sword = Held(WeaponType.Sword);
		BaseWeapon axe = Weapon(WeaponType.Axe);
		// The right hand already holds the sword, so the axe stays loose; a dead fighter does not
		// take it either.
		Touch(axe, a.downArmR);
		Assert.Same(sword, a.rightWpn);
		Assert.Null(axe.transform.parent);
		b.Hit(100f, b.head);
		Touch(axe, b.downArmL);
		Assert.Null(b.leftWpn);
		Assert.Null(axe.transform.parent);
	}

	[Fact]
	public void Bomb_BelowSpeed10_DoesNotBlow()
	{
		Begin();
		Bomb bomb = MakeBomb();
		Touch(bomb, b.head, 9.9f);
		Assert.Equal(100f, b.currentHealth);
		Assert.True(bomb.GetComponent<Collider>().enabled);
		Assert.Equal(0, Count("BombParticle"));
	}

	[Fact]
	public void Release_BlocksPickupFor025s()
	{
		Begin();
		BaseWeapon sword = Held(WeaponType.Sword);
		// Release drops the weapon and ends its collision ignoring; 0.2 s later a hand still
		// cannot take it, 0.3 s later it can.
		sword.Release();
		Assert.Null(sword.transform.parent);
		Assert.False(Physics.GetIgnoreCollision(sword.vcollider, a.head.collider));
		Run(0.2f);
		Touch(sword, b.downArmR);
		Assert.Null(sword.transform.parent);
		Run(0.1f);
		Touch(sword, b.downArmR);
		Assert.Same(b.downArmR.transform, sword.transform.parent);
	}

	[Fact]
	public void Spike_HarmlessAtEndOfGame()
	{
		Begin();
		gc.isEndGame = true;
		Touch(Trap<Spike>(0), b.head);
		Assert.Equal(100f, b.currentHealth);
		Assert.Equal(Vector3.zero, b.head.rigidbody.velocity);
		Assert.Equal(0, Played(gc.swordSound));
	}

	[Fact]
	public void Push_WithinItsTimeOfTheLastOne_IsDropped()
	{
		Begin();
		// The second push, opposite and at once, is dropped and the first stands; after 0.3 s a
		// new push is taken, and spine1's set velocity reads zero afterwards.
		b.head.StartPush(new Vector3(1f, 0f, 0f), b.head.transform.position, 0.25f);
		b.head.StartPush(new Vector3(-1f, 0f, 0f), b.head.transform.position, 0.25f);
		Assert.True(b.head.rigidbody.velocity.x > 0f);
		b.spine1.rigidbody.velocity = new Vector3(0f, 5f, 0f);
		Run(0.3f);
		b.head.StartPush(new Vector3(-1f, 0f, 0f), b.head.transform.position, 0.25f);
		Assert.True(b.head.rigidbody.velocity.x < 0f);
		Assert.Equal(Vector3.zero, b.spine1.rigidbody.velocity);
	}
}
