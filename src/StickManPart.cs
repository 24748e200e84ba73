/*
 * One body part of a stick fighter. On Awake it caches its rigidbody and collider, then offers
 * three things: a rate-limited push that stops the whole fighter before one large force, a short
 * global slow motion, and the text naming a hit.
 */
using System.Collections;
using UnityEngine;

public class StickManPart : MonoBehaviour
{
	private const float SLOW_SCALE = 0.5f;

	private const float SLOW_TIME = 0.1f;

	public string partName;

	public StickMan stickman;

	public Rigidbody rigidbody;

	public Collider collider;

	public bool canGetHit = true;

	private float timestartaddforce;

	private void Awake()
	{
		rigidbody = GetComponent<Rigidbody>();
		collider = GetComponent<Collider>();
		// The window also counts from Awake. A part woken at 0 s drops a StartPush made at 0.3 s
		// with a time of 0.5, since 0.3 ≤ 0.5.
		timestartaddforce = Time.time;
	}

	public void StartPush(Vector3 direction, Vector3 point, float time)
	{
		StartCoroutine(PushBack(direction, point, time));
	}

	private IEnumerator PushBack(Vector3 direction, Vector3 point, float time)
	{
		// As BaseWeapon's push: any push within `time` seconds of the last accepted one is
		// dropped.
		if (Time.time - timestartaddforce <= time)
		{
			yield break;
		}
		timestartaddforce = Time.time;
		// Needs stickman assigned, with all twelve of its parts set.
		stickman.ZeroVelocity();
		rigidbody.AddForceAtPosition(direction * 50000f, point);
		yield return new WaitForFixedUpdate();
	}

	public void SlowTime()
	{
		StartCoroutine(SlowMotion());
	}

	private IEnumerator SlowMotion()
	{
		// timeScale is global, and WaitForSeconds counts scaled time, so the 0.1 s lasts 0.2 s of
		// real time. If two slowdowns overlap, the first to end sets the scale back to 1.
		Time.timeScale = SLOW_SCALE;
		yield return new WaitForSeconds(SLOW_TIME);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// For example, "Head" hit by "DownLegR" gives "Head Kick".
	/// </summary>
	public string HitString(string attackerPart, string hitPart)
	{
		string str = string.Empty;
		if (hitPart.Contains("Head"))
		{
			str = "Head";
		}
		else if (hitPart.Contains("Arm"))
		{
			str = "Arm";
		}
		else if (hitPart.Contains("Leg"))
		{
			str = "Leg";
		}
		else if (hitPart.Contains("Spine"))
		{
			str = "Body";
		}
		// Checks run in order, so a hit part matching none of the names gives " Hit" with a
		// leading space, and an attacker part holding both Leg and Arm counts as a kick.
		string attack = "Hit";
		if (attackerPart.Contains("Leg"))
		{
			attack = "Kick";
		}
		else if (attackerPart.Contains("Arm"))
		{
			attack = "Punch";
		}
		return str + " " + attack;
	}
}
