/*
 * Physics-driven weapon that a stickman picks up by touching it with a lower arm, then swings on a
 * hinge joint and uses to hurt other stickmen on collision. Awake maps the weapon type to the word
 * used in hit text and to whether it can be released. SetToStickMan parents it to a body part,
 * joints it and ignores collisions with the owner's body and other weapon. Release undoes this and
 * blocks pickup for 0.25 seconds through isReleasing. Pistols fire bullets on a repeating timer
 * while held, and bullets report hits back through DamagePartCollision.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseWeapon : MonoBehaviour
{
	public enum WeaponType
	{
		Unarmed = -1,
		Stick,
		Pistol,
		Sword,
		Baton,
		Dagger,
		Boxing,
		Axe,
		Hammer,
		Nunchuck,
		Scythe,
		Brick,
		Baseball
	}

	/// <summary>
	/// Every hit passes this amount to the struck stickman's Hit.
	/// </summary>
	private const int WEAPON_DAMAGE = 10;

	private StickMan stickman;

	private Rigidbody vrigidbody;

	public Collider vcollider;

	public Collider handle;

	private HingeJoint joint;

	public WeaponType type;

	private bool isReleasing;

	private bool isStucking;

	private string WeaponDamageName = "Weapon";

	private float WeaponDamage = 10f;

	public bool canRelease = true;

	/// <summary>
	/// Time of the last applied push; PushBack drops pushes that arrive too soon after it.
	/// </summary>
	private float timestartaddforce;

	private float pistolRechargeRate = 1f;

	/// <summary>
	/// Types not listed, such as Unarmed, keep the field defaults, "Weapon" and releasable; only
	/// Boxing sets canRelease to false.
	/// </summary>
	private void Awake()
	{
		timestartaddforce = Time.time;
		switch (type)
		{
		case WeaponType.Pistol:
			WeaponDamageName = "Shot";
			canRelease = true;
			break;
		case WeaponType.Stick:
			WeaponDamageName = "Hit";
			canRelease = true;
			break;
		case WeaponType.Sword:
			WeaponDamageName = "Slash";
			canRelease = true;
			break;
		case WeaponType.Baton:
			WeaponDamageName = "Bash";
			canRelease = true;
			break;
		case WeaponType.Dagger:
			WeaponDamageName = "Stab";
			canRelease = true;
			break;
		case WeaponType.Boxing:
			WeaponDamageName = "Boxing";
			canRelease = false;
			break;
		case WeaponType.Axe:
			WeaponDamageName = "Chop";
			canRelease = true;
			break;
		case WeaponType.Hammer:
			WeaponDamageName = "Pound";
			canRelease = true;
			break;
		case WeaponType.Nunchuck:
			WeaponDamageName = "Knock";
			canRelease = true;
			break;
		case WeaponType.Scythe:
			WeaponDamageName = "Slash";
			canRelease = true;
			break;
		case WeaponType.Baseball:
			WeaponDamageName = "Pound";
			canRelease = true;
			break;
		case WeaponType.Brick:
			WeaponDamageName = "Pound";
			canRelease = true;
			break;
		}
	}

	private void Start()
	{
	}

	

	/// <summary>
	/// Every child must have a Renderer; reading material gives each renderer its own material
	/// instance.
	/// </summary>
	public void SetColor(Color32 color)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			transform.GetChild(i).GetComponent<Renderer>().material.color = color;
		}
	}

	/// <summary>
	/// Does nothing for a null or dead stickman; the collider is off while the weapon is reparented
	/// and back on before collisions with the owner are ignored.
	/// </summary>
	public void SetToStickMan(StickMan stickman, StickManPart part)
	{
		if (stickman != null && !(stickman.currentHealth <= 0f))
		{
			vcollider.enabled = false;
			if (handle != null)
			{
				handle.enabled = false;
			}
			this.stickman = stickman;
			transform.parent = part.transform;
			transform.localEulerAngles = Vector3.zero;
			// Fixed offset along the part's local y axis puts the weapon at the hand.
			transform.localPosition = new Vector3(0f, -2.35f, 0f);
			joint = gameObject.AddComponent<HingeJoint>();
			joint.connectedBody = part.rigidbody;
			joint.anchor = Vector3.zero;
			joint.axis = Vector3.forward;
			joint.useLimits = true;
			// The swing is limited to ±5 degrees about the z axis, and the spring copies the
			// part's own hinge spring so the weapon follows the arm with the same stiffness.
			joint.limits = new JointLimits
			{
				min = -5f,
				max = 5f,
				bounciness = 0.5f,
				bounceMinVelocity = 0.2f
			};
			joint.useSpring = true;
			joint.spring = new JointSpring
			{
				spring = part.GetComponent<HingeJoint>().spring.spring,
				damper = part.GetComponent<HingeJoint>().spring.damper
			};
			joint.enablePreprocessing = false;
			vrigidbody = GetComponent<Rigidbody>();
			// Motion stays in the XY plane and rotation only about Z, matching the flat play area.
			vrigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
			vcollider.enabled = true;
			ExecuteIgnoreCollider(true);
			if (type == WeaponType.Pistol)
			{
				// First shot after pistolRechargeRate seconds (1), then one every
				// pistolRechargeRate seconds.
				InvokeRepeating("StartBullet", pistolRechargeRate, pistolRechargeRate);
			}
			// Takes effect only when both hands hold weapons, so the two weapons pass through each
			// other.
			IgnoreWeapon(true);
		}
	}

	/// <summary>
	/// IgnoreWeapon and ExecuteIgnoreCollider read stickman, so they must run before it is cleared.
	/// </summary>
	public void Release()
	{
		isReleasing = true;
		IgnoreWeapon(false);
		if (handle != null)
		{
			handle.enabled = true;
		}
		vcollider.enabled = true;
		vcollider.isTrigger = false;
		CancelInvoke("StartBullet");
		// Until Flying clears isReleasing after 0.25 seconds, OnCollisionEnter ignores lower-arm
		// contacts, so the dropped weapon is not grabbed straight back.
		Invoke("Flying", 0.25f);
		ExecuteIgnoreCollider(false);
		stickman = null;
		Destroy(joint);
		transform.parent = null;
	}

	private void Flying()
	{
		isReleasing = false;
	}

	/// <summary>
	/// Toggles collisions between the weapon and ten of the owner's part colliders; the lower arms
	/// are not in the list.
	/// </summary>
	private void ExecuteIgnoreCollider(bool state)
	{
		if (stickman != null)
		{
			Physics.IgnoreCollision(vcollider, stickman.head.collider, state);
			Physics.IgnoreCollision(vcollider, stickman.spine1.collider, state);
			Physics.IgnoreCollision(vcollider, stickman.spine2.collider, state);
			Physics.IgnoreCollision(vcollider, stickman.spine3.collider, state);
			Physics.IgnoreCollision(vcollider, stickman.upArmL.collider, state);
			Physics.IgnoreCollision(vcollider, stickman.upArmR.collider, state);
			Physics.IgnoreCollision(vcollider, stickman.upLegL.collider, state);
			Physics.IgnoreCollision(vcollider, stickman.upLegR.collider, state);
			Physics.IgnoreCollision(vcollider, stickman.downLegL.collider, state);
			Physics.IgnoreCollision(vcollider, stickman.downLegR.collider, state);
			// A weapon stuck in a "GameController"-tagged object becomes a trigger so it can slide
			// out; OnTriggerExit turns that off again.
			if (isStucking)
			{
				vcollider.isTrigger = true;
			}
		}
	}

	private void IgnoreWeapon(bool state)
	{
		if (stickman != null && stickman.leftWpn != null && stickman.rightWpn != null)
		{
			Physics.IgnoreCollision(stickman.leftWpn.vcollider, stickman.rightWpn.vcollider, state);
		}
	}

	/// <summary>
	/// Only objects tagged "StickMan" count; the part comes from StickManPart or, failing that,
	/// from DLCCharacterSpring's owner.
	/// </summary>
	private void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag != "StickMan")
		{
			return;
		}
		StickManPart part = other.gameObject.GetComponent<StickManPart>();
		if (part == null)
		{
			part = other.gameObject.GetComponent<DLCCharacterSpring>().getOwner();
		}
		if (part != null)
		{
			// An unowned weapon is picked up by a left or right lower arm; a Brick first loses its
			// Bricks component.
			if (stickman == null)
			{
				if (isReleasing)
				{
					return;
				}
				if (part.partName.Equals("DownArmL"))
				{
					if (type == WeaponType.Brick && gameObject.GetComponent<Bricks>() != null)
					{
						Destroy(gameObject.GetComponent<Bricks>());
					}
					part.stickman.setWeaponToLeft(this);
				}
				else if (part.partName.Equals("DownArmR"))
				{
					if (type == WeaponType.Brick && gameObject.GetComponent<Bricks>() != null)
					{
						Destroy(gameObject.GetComponent<Bricks>());
					}
					part.stickman.setWeaponToRight(this);
				}
			}
			else
			{
				// An owned weapon does nothing against its own body, when either side is dead, or
				// between two non-player stickmen, so one side must be the player.
				if (stickman == part.stickman || stickman.currentHealth <= 0f || part.stickman.currentHealth <= 0f || (!stickman.isPlayer && !part.stickman.isPlayer))
				{
					return;
				}
				Vector3 point = other.contacts[0].point;
				// Melee weapons push the wielder's head away from the contact point; the struck
				// part is always pushed away too.
				if (type != WeaponType.Pistol)
				{
					StartPush((stickman.head.transform.position - point).normalized, point, 0.25f);
				}
				part.StartPush((part.rigidbody.position - point).normalized, point, 0.25f);
				// A part that cannot be hit counts as a block, giving sound and smoke but no
				// damage; a successful ShieldHit also cancels the damage.
				if (part.canGetHit)
				{
					if (part.stickman.ShieldHit())
					{
						return;
					}
					part.stickman.Hit(WEAPON_DAMAGE, part);
					part.SlowTime();
					GameplayControl.instance.CreateParticle(GameplayControl.instance.bloodP, point, 3f, -1);
					if (type == WeaponType.Axe || type == WeaponType.Sword || type == WeaponType.Dagger)
					{
						GameplayControl.instance.PlaySwordSound();
					}
					else
					{
						GameplayControl.instance.PlayPunchSound();
					}
					string text = HitString(part.partName);
					// Integer Random.Range excludes its maximum, so the text is offset by x in
					// -10..9 and y in 5..9.
					Vector3 offset = new Vector3(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(5, 10), 0f);
					GameplayControl.instance.CreateText(text, Color.red, point + offset, 0, 0f, -1f, 0f, 0f);
				}
				else
				{
					GameplayControl.instance.PlayBlockSound();
					GameplayControl.instance.CreateParticle(GameplayControl.instance.smokeP, point, 0.5f, -2);
				}
			}
		}
	}

	private void OnCollisionStay(Collision other)
	{
		if (other.gameObject.tag == "GameController" && stickman != null)
		{
			isStucking = true;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		isStucking = false;
		vcollider.isTrigger = false;
	}

	/// <summary>
	/// Every running coroutine on this weapon is stopped before the new push starts.
	/// </summary>
	internal void StartPush(Vector3 direction, Vector3 point, float time)
	{
		StopAllCoroutines();
		StartCoroutine(PushBack(direction, point, time));
	}

	/// <summary>
	/// A push within time seconds of the previous one is dropped, so with 0.25 two hits 0.1 seconds
	/// apart push only once; otherwise the owner's velocity is zeroed and a 50000-times direction
	/// force hits the head at the contact point.
	/// </summary>
	private IEnumerator PushBack(Vector3 direction, Vector3 point, float time)
	{
		if (Time.time - timestartaddforce <= time)
		{
			yield break;
		}
		timestartaddforce = Time.time;
		if (stickman != null)
		{
			stickman.ZeroVelocity();
			stickman.head.rigidbody.AddForceAtPosition(direction * 50000f, point);
		}
		yield return new WaitForFixedUpdate();
	}

	/// <summary>
	/// Builds text such as "Arm Slash" for part "DownArmL" and a Sword; a name with none of the
	/// four keys yields the label with a leading space.
	/// </summary>
	private string HitString(string getHit)
	{
		string str = string.Empty;
		if (getHit.Contains("Head"))
		{
			str = "Head";
		}
		else if (getHit.Contains("Arm"))
		{
			str = "Arm";
		}
		else if (getHit.Contains("Leg"))
		{
			str = "Leg";
		}
		else if (getHit.Contains("Spine"))
		{
			str = "Body";
		}
		return str + " " + WeaponDamageName;
	}

	/// <summary>
	/// Child 2 is the bullet template, child 3 the muzzle point and flash, and child 1 the rear
	/// point; velocity is 50 times the vector from child 1 to child 3, so speed grows with their
	/// distance. Nothing fires while GameplayControl is waiting.
	/// </summary>
	private void StartBullet()
	{
		if (stickman != null && !GameplayControl.instance.isWaiting)
		{
			GameObject bullet = Instantiate(transform.GetChild(2).gameObject, transform.GetChild(3).position, transform.rotation);
			StartCoroutine(startMuzzle(0.05f));
			GameplayControl.instance.PlayShootSound();
			Vector3 direction = transform.GetChild(3).position - transform.GetChild(1).position;
			bullet.GetComponent<Rigidbody>().velocity = 50f * direction;
			bullet.SetActive(true);
		}
	}

	/// <summary>
	/// A bullet's collision runs the weapon's own hit handling as if the weapon had struck; pistol
	/// bullets are then destroyed.
	/// </summary>
	public void DamagePartCollision(ComplexPart part, Collision other)
	{
		OnCollisionEnter(other);
		if (type == WeaponType.Pistol)
		{
			Destroy(part.gameObject);
		}
	}

	private IEnumerator startMuzzle(float delayTime)
	{
		transform.GetChild(3).gameObject.SetActive(true);
		yield return new WaitForSeconds(delayTime);
		transform.GetChild(3).gameObject.SetActive(false);
	}
}
